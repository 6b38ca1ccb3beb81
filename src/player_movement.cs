/*
 * Moves a top-down player with four keys. It builds a direction from A/D and W/S, normalises it,
 * and each frame sets the body's velocity to speed times that direction. While any key is held, it
 * also sets the animator's Direction to 1 and keeps a step sound playing.
 */
using UnityEngine;

public class player_movement : MonoBehaviour
{
    public float speed;
    Rigidbody2D rb;
    SpriteRenderer rbSprite;
    Animator animator;

    [SerializeField]
    private AudioSource stepSound;

    // Start is called before the first frame update
    void Start()
    {
        animator= GetComponent<Animator>();
        rbSprite= GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        int movementState=0;
        Vector2 velocity = Vector2.zero;
        // When both keys of a pair are held, A wins over D and W wins over S.
        if (Input.GetKey(KeyCode.A))
        {
            velocity.x = -1;
            rbSprite.flipX = false;
            movementState=1;
            if (!stepSound.isPlaying)
            {
                stepSound.Play();
            }

        }
        else if (Input.GetKey(KeyCode.D))
        {
            velocity.x = 1;
            rbSprite.flipX = true;
            movementState=1;
            if(!stepSound.isPlaying)
            {
                stepSound.Play();
            }
        }
        if (Input.GetKey(KeyCode.W))
        {
            velocity.y = 1;
            movementState = 1;
            if (!stepSound.isPlaying)
            {
                stepSound.Play();
            }
        }
        else if (Input.GetKey(KeyCode.S)) { 
            velocity.y = -1;
            movementState = 1;
            if (!stepSound.isPlaying)
            {
                stepSound.Play();
            }
        }
        // Normalising keeps diagonal speed equal to straight speed: (1, 1) becomes about (0.707,
        // 0.707). With no key held, the zero vector stays zero.
        velocity.Normalize();
        animator.SetInteger("Direction", movementState);
        GetComponent<Rigidbody2D>().velocity = speed*velocity;
    }
}
