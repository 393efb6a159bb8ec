/*
 * Moves the zombie by the shared input axes. It drains health by decayRatePerS each second and
 * sends the lost share of health to the shadow material. At zero health the zombie goes to
 * GameManager.Kill.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieScript : MonoBehaviour
{
    public GameObject healthShadow;
    public float maxHealth;
    public float health;
    public float speed;
    public float decayRatePerS;

    public Vector3 movement;
    Vector3 velocity;

    private float speedModifier;
    public float animationSpeed = 0.5f;
    


    public bool stunned = false;


    // Start is called before the first frame update  
    void Start()
    {
        GetComponent<Animator>().SetFloat("speed", animationSpeed);
        // A random 0.8 to 1.2 factor lets zombies driven by the same input spread apart.
        speedModifier = Random.Range(0.8f, 1.2f);

    }

    // Update is called once per frame
    void Update()
    {
        movement.x = Input.GetAxis("Horizontal");
        movement.y = Input.GetAxis("Vertical");

        if (stunned)
        {
            // A stunned zombie stops moving but keeps decaying.
            movement = Vector3.zero;
        }

        velocity = movement * (speed * speedModifier);

        gameObject.transform.Translate(velocity * Time.deltaTime);

        Decay();
        // Parsed as 1 - (health / maxHealth), so 30 of 120 health gives 0.75.
        healthShadow.GetComponent<MeshRenderer>().material.SetFloat("_RemainingTime", 1-health / maxHealth);
    }

    void Decay()
    {
        health -= decayRatePerS * Time.deltaTime;

        if(health <= 0)
        {
            GameManager.Kill(gameObject);
        }
    }
}
