/*
 * Sets the zombie's animator from ZombieScript.movement each frame. The sign of x fires the Right
 * or Left trigger, and the sign of y switches the Up and Down bools. A zero axis leaves the
 * animator as it was, so the last vertical state persists. Up is set at start, so a resting zombie
 * begins facing up.
 */
using UnityEngine;

public class ZombieAnim : MonoBehaviour
{
    Animator animator;
    ZombieScript zScript;

    // Start is called before the first frame update
    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
        animator.SetBool("Up", true);

        zScript = gameObject.GetComponent<ZombieScript>();
    }

    // Update is called once per frame
    void Update()
    {
        SetAnimTriggers();
    }

    /// <summary>
    /// The triggers fire again on every frame that the x input stays non-zero.
    /// </summary>
    void SetAnimTriggers()
    {
        // zombey animations
        if (zScript.movement.x > 0)
        {
            animator.SetTrigger("Right");
        }
        if (zScript.movement.x < 0)
        {
            animator.SetTrigger("Left");
        }
        if (zScript.movement.y > 0)
        {
            animator.SetBool("Up", true);
            animator.SetBool("Down", false);
        }
        if (zScript.movement.y < 0)
        {
            animator.SetBool("Down", true);
            animator.SetBool("Up", false);
        }
    }
}
