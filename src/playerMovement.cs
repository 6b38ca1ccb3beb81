/*
 * Controls a side-scrolling player. Each frame it sets horizontal velocity from the Horizontal
 * axis. On Jump, it sets vertical velocity to jumpStrenght if a downward box cast finds ground. It
 * then passes the movement state to the animator.
 */
using UnityEngine;

public class playerMovement : MonoBehaviour
{
    [SerializeField] private float jumpStrenght = 1f;
    [SerializeField] private float moveSpeed = 7f;

    private float dirX;
    /// <summary>
    /// Assigned in the Inspector; the other components come from GetComponent in Start.
    /// </summary>
    public Rigidbody2D rigidBody;
    private Animator animator;
    private SpriteRenderer spriteRend;
    private BoxCollider2D boxCollider;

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

        // Vertical velocity is kept as is, so gravity and jumps are not cancelled.
        rigidBody.velocity = new Vector2(dirX * moveSpeed, rigidBody.velocity.y);

        if (Input.GetButtonDown("Jump") && OnTheGround())
        {
            rigidBody.velocity = new Vector2(rigidBody.velocity.x, jumpStrenght);
        }

        UpdateAnimationState();
    }

    private void UpdateAnimationState()
    {
        MovementState state;
        if (dirX > 0f)
        {
            state = MovementState.running;
            spriteRend.flipX = true;
        }
        else if (dirX < 0f)
        {
            state = MovementState.running;
            spriteRend.flipX = false;
        }
        else
        {
            state = MovementState.idle;
        }

        // Vertical speed overrides running. With dirX 1 and velocity.y -3 the state is falling;
        // within ±0.1 it stays running.
        if (rigidBody.velocity.y > .1f)
        {
            state = MovementState.jumping;
        }
        else if (rigidBody.velocity.y < -.1f)
        {
            state = MovementState.falling;
        }
        // The animator receives the enum position: idle 0, running 1, jumping 2, falling 3.
        animator.SetInteger("movedirection", (int)state);
    }

    private bool OnTheGround()
    {
        // Sweeps the collider's box 0.1 units down; only colliders on jumpableGround layers count.
        return Physics2D.BoxCast(boxCollider.bounds.center, boxCollider.bounds.size, 0f, Vector2.down, .1f, jumpableGround);
    }
}
