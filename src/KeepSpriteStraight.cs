/*
 * Keeps the sprite at a fixed 90° x tilt. It flips the sprite by the sign of this frame's x
 * movement and sets VerticalSpeed to 1 or -1 by the sign of its z movement. Standing still counts
 * as moving left and down, because only a strictly positive change selects right or up.
 */
using UnityEngine;

public class KeepSpriteStraight : MonoBehaviour
{
    SpriteRenderer sprite;
    Animator animator;

    Vector3 oldPosition;


    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        oldPosition = transform.position;
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));

        if (transform.position.x - oldPosition.x > 0)
        {
            sprite.flipX = false;
        }

        else
        {
            sprite.flipX= true;
        }

        if (transform.position.z - oldPosition.z > 0)
        {
            animator.SetInteger("VerticalSpeed", 1);
        }

        else
        {
            animator.SetInteger("VerticalSpeed", -1);
        }

        // Stored after the checks, so each frame compares against the previous frame's position.
        oldPosition = transform.position;
     
    }
}
