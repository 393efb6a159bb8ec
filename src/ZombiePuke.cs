using UnityEngine;

public class ZombiePuke : MonoBehaviour
{
    public GameObject head;
    public GameObject pukeGO;
    public float pukeForce;
    public GameObject pivotedArrow;

    Vector3 pukeDirection;
    int step = 0;




    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        step++;

        pukeDirection.x = Input.GetAxis("HorizontalPuke");
        pukeDirection.z = Input.GetAxis("VerticalPuke");

        // step is at least one after the first increment, so this holds in every frame; the space
        // key fires a puke every frame it is held.
        if (Input.GetKey(KeyCode.Space) && step >= 1)//condition here for when player wants to puke
        {
            Puke();
        }

        // With no aim input this is a zero vector and the arrow direction is left undefined.
        pivotedArrow.transform.up = pukeDirection;

    }

    void Puke()
    {
        Vector3 randomVector = Random.insideUnitSphere;

        Vector3 startPos = head.transform.position;

        //spawn the puke game object
        GameObject puke = Instantiate(pukeGO, startPos, head.transform.rotation);

        // The random unit-sphere offset spreads the stream, so even with no aim input the puke
        // still flies out in a random direction.
        Vector3 force = (randomVector + pukeDirection) * pukeForce;

        //give it rigidbody physics to shoot in the puke direction
        puke.GetComponent<Rigidbody>().AddForce(force, ForceMode.Impulse);
      

        //destroy the puke game object after a few seconds
        Destroy(puke, 2);
    }
}
