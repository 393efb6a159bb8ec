/*
 * A human chases its target zombie over the navmesh. Once it is in range and its cooldown has run
 * out, it stops, strikes, and then waits waitTime seconds before chasing again. A melee strike
 * takes damage from the target's ZombieScript health and hands the target to GameManager.Kill at
 * zero or below. A ranged strike does nothing.
 */
using UnityEngine;
using UnityEngine.AI;

public class Human : MonoBehaviour
{
    public float attackRange;
    private float attackTimer;
    public float attackTime;
    public float waitTimer = 0f;
    public float waitTime;
    private NavMeshAgent navMeshAgent;
    public GameObject target;

    private bool follow = false;

    public float health;
    public int index = 0;
    public enum HumanType {melee, ranged};
    public HumanType currentHuman = HumanType.melee;
    public float damage;
    public Animator anim;
    public float animationSpeed = 1f;


    // Start is called before the first frame update
    void Start()
    {
        anim.SetFloat("speed", animationSpeed);
        navMeshAgent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        attackTimer += Time.deltaTime;
        // waitTimer keeps falling below zero between attacks, so the chase resumes on the first
        // frame after the wait.
        waitTimer -= Time.deltaTime;
        //make sure game object actually HAS a target
        if (target != null && waitTimer <= 0)
        {
            //set our navMeshAgent destination
            navMeshAgent.isStopped = false;
            navMeshAgent.SetDestination(target.transform.position); //wow i literally forgot about this bit

            // attackTimer must strictly exceed attackTime, so with an attackTime of 1 the human
            // lands at most one hit per second.
            if(Vector3.Distance(transform.position, target.transform.position) < attackRange && attackTimer > attackTime)
            {
                attackTimer = 0;
                waitTimer = waitTime;
                // The agent stays stopped until waitTimer runs out, when the next chase frame
                // restarts it.
                navMeshAgent.isStopped = true;

                Attack();
            }
        }
    }

    /// <summary>
    /// Returns true once health is at or below zero. For example, 10 health minus 10 damage gives
    /// 0, which returns true; the caller then removes the human.
    /// </summary>
    public bool Damage(float damage)
    {
        health = health - damage;

        if(health <= 0f)
        {
            return true;
        }

        return false;

    }

    void Attack()
    {
        if (currentHuman == HumanType.melee)
        {
            target.GetComponent<ZombieScript>().health -= damage;
            if(target.GetComponent<ZombieScript>().health <= 0)
            {
                GameManager.Kill(target);
            }
        }

        else if (currentHuman == HumanType.ranged)
        {

        }
    }
}
