using UnityEngine;

public class ArenaScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Zombies leaving the arena trigger volume are stunned, play the electrocute animation and are
    /// removed from the horde one second later.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            other.gameObject.GetComponent<ZombieScript>().stunned = true;
            other.gameObject.GetComponent<Animator>().SetTrigger("Electrocute");
            Destroy(other.gameObject, 1f); //note only works if trigger is big enough...
            // Removal happens at once so the count and spawn logic stop seeing this zombie before
            // it is destroyed.
            GameManager.zombieList.Remove(other.gameObject);
        }
    }
}
