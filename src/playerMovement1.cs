/*
 * Controls a side-scrolling player. Each frame it sets horizontal velocity from the Horizontal
 * axis, and on Jump sets vertical velocity to jumpStrenght if a downward box cast finds ground. It
 * then picks an animation state, plays a step sound while running on ground, and writes the state
 * to the animator.
 */
using UnityEngine;

public class playerMovement1 : MonoBehaviour
{
    [SerializeField] private float jumpStrenght = 1f;
    [SerializeField] private float moveSpeed = 7f;

    /// <summary>
    /// Assigned in the Inspector; the other components come from GetComponent in Start.
    /// </summary>
    public Rigidbody2D rigidBody;
    private Animator animator;
    private float dirX;
    private SpriteRenderer spriteRend;
    private BoxCollider2D boxCollider;

    [SerializeField]
    private AudioSource stepSound;

    [SerializeField] private LayerMask jumpableGround;

    private enum MovementState { idle, running, jumping, falling }

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        spriteRend = GetComponent<SpriteRenderer>();
        boxCollider = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        dirX = Input.GetAxisRaw("Horizontal");

        rigidBody.velocity = new Vector2(dirX * moveSpeed, rigidBody.velocity.y);

        if (Input.GetButtonDown("Jump") && OnTheGround())
        {
            rigidBody.velocity = new Vector2(rigidBody.velocity.x, jumpStrenght);
        }

        UpdateAnimationState();
    }
    //State machine ami leirja hogy a player hogyan mozog
    private void UpdateAnimationState()
    {
        MovementState movementState=MovementState.idle;
        if (dirX > 0f)
        {
            // The step sound starts only when the player is moving, grounded and the sound is not
            // already playing. It is never stopped here, so the clip finishes after the player
            // halts.
            if (!stepSound.isPlaying && OnTheGround())
            {
                stepSound.Play();
            }
            movementState =MovementState.running;
            spriteRend.flipX = true;
        }
        else if (dirX < 0f)
        {
            if (!stepSound.isPlaying && OnTheGround())
            {
                stepSound.Play();
            }
            movementState =MovementState.running;
            spriteRend.flipX = false;
        }
        else
        {
            movementState =MovementState.idle;
        }
        
        // Vertical speed overrides running. With dirX -1 and velocity.y 2 the state is jumping;
        // within ±0.1 it stays running.
        if(rigidBody.velocity.y > .1f)
        {
            movementState =MovementState.jumping;
        }
        else if(rigidBody.velocity.y < -.1f)
        {
            movementState =MovementState.falling;
        }
        // The value follows the enum order: idle 0, running 1, jumping 2, falling 3.
        animator.SetInteger("movementState",(int)movementState);
    }
    private bool OnTheGround()
    {
        // Sweeps the collider's box 0.1 units down; only colliders on jumpableGround layers count.
        return Physics2D.BoxCast(boxCollider.bounds.center, boxCollider.bounds.size, 0f, Vector2.down, .1f, jumpableGround);
    }

}
