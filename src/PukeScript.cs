using System.Collections.Generic;
using UnityEngine;

public class PukeScript : MonoBehaviour
{
    public GameObject[] contactSprites;
    public float dmg;

    // Start is called before the first frame update
    void Start()
    {
        //keeps the puke straight onto the surface using a rigidbody constraint. prevents issues
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.tag == "Human")
        {
            Human script = collider.gameObject.GetComponent<Human>();
            // A hit that kills the human queues a zombie spawn at its position, using the human's
            // index as the prefab slot.
            if (script.Damage(dmg))
            {
                GameManager.spawnNewZ = true;
                // The globals are overwritten, so two kills in one frame leave only the last
                // position and index.
                GameManager.index = script.index;
                GameManager.newSpawnZ = script.transform.position;
                GameManager.humans.Remove(script);
                Destroy(script.gameObject);
            }
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Any collision, including with the ground, leaves a splat raised slightly to 0.5 so it
        // draws above the floor.
        ContactPoint contact = collision.contacts[0]; //takes in the point of collision
        Vector3 point = contact.point; 

        point.y = 0.5f; //gets the new point y up just a bit so that it appears above the ground

        GameObject dripType = contactSprites[Random.Range(0, contactSprites.Length)]; 
        GameObject drip = Instantiate(dripType, point, dripType.transform.rotation); //sprite splatter object

        Destroy(drip, 10); //destroy both the sprite and the pukeGO
        // The puke object lives half a second after the impact, then is removed.
        Destroy(gameObject, 0.5f);
    }
}
