using UnityEngine;

/// <summary>
/// Destroys its object after a random lifetime chosen at start.
/// </summary>
public class Decay : MonoBehaviour
{
    public float decayTime;
    private float decayTimer;

    private Vector3 startScale;

    // Start is called before the first frame update
    void Start()
    {
        startScale = transform.localScale;

        // Any inspector value is overwritten with a random 10 to 15 seconds.
        decayTime = Random.Range(10f, 15f);
    }

    // Update is called once per frame
    void Update()
    {
        decayTimer += Time.deltaTime;
       
    

        if (decayTimer >= decayTime)
            Destroy(gameObject); //actual time it will stay on
    }
}
