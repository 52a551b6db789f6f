/*
 * Moves an auto-running tutorial character through Controller2D. Each visible LateUpdate applies
 * gravity, wall-slide limits and a fixed horizontal speed, and turns a click queued by JumpClick
 * into a wall jump or a normal jump. It then moves, settles vertical speed on collisions and picks
 * an animation trigger. Turn and TurnHeroInStart flip the sprite and directionalInput.x together;
 * PlayerTutorialControllerAI drives all three.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


[RequireComponent(typeof(Controller2D))]
public class PlayerTutorial : MonoBehaviour
{


    public float maxJumpHeight = 4;
    public float minJumpHeight = 1;
    public float timeToJumpApex = .4f;
    float accelerationTimeAirborne = .2f;
    float accelerationTimeGrounded = .1f;
    public float moveSpeed = 7;
    /// <summary>
    /// For the three wall-jump vectors, x is the horizontal speed away from the wall and y is the
    /// vertical speed.
    /// </summary>
    public Vector2 wallJumpClimb;
    public Vector2 wallJumpOff;
    public Vector2 wallLeap;
    public float wallSlideSpeedMax = 3;
    public float wallStickTime = .25f;
    float timeToWallUnstick;
    

    float gravity;
    float maxJumpVelocity;
    float minJumpVelocity;
    private Vector3 velocity;
    float velocityXSmoothing;

    Controller2D controller;

    Vector2 directionalInput;
    /// <summary>
    /// Starting facing set in the Inspector: a negative value faces -1, while zero or positive
    /// faces +1.
    /// </summary>
    public float directionalXInput;
    bool wallSliding;
    int wallDirX;
    float distance = 0.3f;


    SpriteRenderer mySpriteRenderer;
    Animator animator;
    bool clicked;
    private bool IsVisible;


    void Start()
    {
        velocity.x = moveSpeed;
        controller = GetComponent<Controller2D>();
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        if (directionalXInput < 0)
        {
            mySpriteRenderer.flipX = false;
            directionalInput.x = -1f;
        }
        else
        {
            mySpriteRenderer.flipX = true;
            directionalInput.x = 1f;
        }

        // Derived from jump height h and apex time t: g = -2h/t², v = |g|·t, vmin =
        // sqrt(2|g|·hmin). The defaults 4, 0.4 and 1 give -50, 20 and 10.
        gravity = -(2 * maxJumpHeight) / Mathf.Pow(timeToJumpApex, 2);
        maxJumpVelocity = Mathf.Abs(gravity) * timeToJumpApex;
        minJumpVelocity = Mathf.Sqrt(2 * Mathf.Abs(gravity) * minJumpHeight);

    }

    public void TurnHeroInStart()
    {
        if (directionalXInput < 0)
        {
            mySpriteRenderer.flipX = false;
            directionalInput.x = -1f;
        }
        else
        {
            mySpriteRenderer.flipX = true;
            directionalInput.x = 1f;
        }
    }



    void LateUpdate()
    {
        if (IsVisible)
        {
            CalculateVelocity();
            HandleWallSliding();
            // Replaces the smoothed x speed with a fixed moveSpeed whose sign is opposite to
            // directionalInput.x; velocityXSmoothing still advances.
            if (directionalInput.x>0)
            {
                velocity.x = -moveSpeed;
            }
            else
            {
                velocity.x = moveSpeed;
            }

            if(clicked)
            {
                // When airborne against a wall, the direction is set to the touched side and a
                // slide jump runs; with contact on one side only, wallDirX matches it, so the
                // climb branch is taken.
                if (!controller.collisions.below)
                {
                    if (controller.collisions.left || controller.collisions.right)
                    {

                    clicked = false;
                    if (controller.collisions.right )
                    {
                        directionalInput.x = 1f;
                        mySpriteRenderer.flipX = true;
                        OnJumpInputDownDuringSlide();

                    }
                    else if (controller.collisions.left)
                    {
                        directionalInput.x = -1f;
                        mySpriteRenderer.flipX = false;
                        OnJumpInputDownDuringSlide();

                    }
                    }
                }

                // Still clicked here only when grounded or off any wall, so this ends in
                // OnJumpInputDown, which does nothing in open air.
                DefaultInputReaction();
                clicked = false;
            }

            // A jump's x speed applies only to this Move, because the next LateUpdate overwrites
            // velocity.x.
            controller.Move(velocity * Time.deltaTime, directionalInput);

            // A ceiling or floor stops vertical motion, except on a too-steep slope, where adding
            // normal.y·|g|·dt cancels part of gravity while sliding.
            if (controller.collisions.above || controller.collisions.below)
            {
                if (controller.collisions.slidingDownMaxSlope)
                {
                    velocity.y += controller.collisions.slopeNormal.y * -gravity * Time.deltaTime;
                }
                else
                {
                    velocity.y = 0;
                }
            }
            // Trigger priority: Jump when rising in open air, Fall when falling in open air, Idle
            // on any wall contact, otherwise Run while controller.xAmount is non-zero.
            if (!controller.collisions.below && !controller.collisions.left && !controller.collisions.right && velocity.y > 0)
            {
                animator.SetTrigger("Jump");
            }
            else if (!controller.collisions.below && !controller.collisions.left && !controller.collisions.right && velocity.y < 0)
            {
                animator.SetTrigger("Fall");
            }
            else if (controller.collisions.left || controller.collisions.right)
            {
                animator.SetTrigger("Idle");
            }
            else if (controller.xAmount != 0)
            {
                animator.SetTrigger("Run");
            }
        }


    }

    public void SetDirectionalInput(Vector2 input)
    {
        directionalInput = input;
    }

    /// <summary>
    /// The wall branch chooses by input relative to the wall: toward it climbs, none hops off, away
    /// leaps, and each pushes away via -wallDirX. A grounded call sets full jump speed.
    /// </summary>
    public void OnJumpInputDown()
    {
        if (wallSliding)
        {
            if (wallDirX == directionalInput.x)
            {
                velocity.x = -wallDirX * wallJumpClimb.x;
                velocity.y = wallJumpClimb.y;
            }
            else if (directionalInput.x == 0)
            {
                velocity.x = -wallDirX * wallJumpOff.x;
                velocity.y = wallJumpOff.y;
            }
            else
            {
                velocity.x = -wallDirX * wallLeap.x;
                velocity.y = wallLeap.y;
            }
        }
        if (controller.collisions.below)
        {
                velocity.y = maxJumpVelocity;

        }
    }

    /// <summary>
    /// Like OnJumpInputDown, but it also fires on any airborne wall contact, not only a falling
    /// slide, and the climb uses maxJumpVelocity for height.
    /// </summary>
    public void OnJumpInputDownDuringSlide()
    {
        if (wallSliding||((controller.collisions.left||controller.collisions.right)&&!controller.collisions.below))
        {
            if (wallDirX == directionalInput.x)
            {
                velocity.x = -wallDirX * wallJumpClimb.x;
                velocity.y = maxJumpVelocity;
            }
            else if (directionalInput.x == 0)
            {
                velocity.x = -wallDirX * wallJumpOff.x;
                velocity.y = wallJumpOff.y;
            }
            else
            {
                velocity.x = -wallDirX * wallLeap.x;
                velocity.y = wallLeap.y;
            }
        }
        if (controller.collisions.below)
        {
                if (controller.collisions.slidingDownMaxSlope)
                {
                    // On a too-steep slope the jump follows the normal. For example, normal (0.6,
                    // 0.8) with 20 gives (12, 16); pushing into the slope gives no jump.
                    if (directionalInput.x != -Mathf.Sign(controller.collisions.slopeNormal.x))
                    { // not jumping against max slope
                        velocity.y = maxJumpVelocity*controller.collisions.slopeNormal.y;
                        velocity.x = maxJumpVelocity * controller.collisions.slopeNormal.x;
                }
                }
                else
                {
                    velocity.y = maxJumpVelocity;
                }    
        }
    }

    /// <summary>
    /// Cuts a rising jump to minJumpVelocity, so 18 becomes 10; slower or falling speeds are left
    /// alone.
    /// </summary>
    public void OnJumpInputUp()
    {
        if (velocity.y > minJumpVelocity)
        {
            velocity.y = minJumpVelocity;
        }
    }

    void HandleWallSliding()
    {
        // -1 for a left contact, otherwise 1, even when touching nothing.
        wallDirX = (controller.collisions.left) ? -1 : 1;
        wallSliding = false;
        // Only falling against a wall counts as sliding; fall speed is capped, at -3 with the
        // default.
        if ((controller.collisions.left || controller.collisions.right) && !controller.collisions.below && velocity.y < 0)
        {
            wallSliding = true;

            if (velocity.y < -wallSlideSpeedMax)
            {
                velocity.y = -wallSlideSpeedMax;
            }

            // Counts down only while input is nonzero and points away from the wall; other input,
            // or an expired timer, resets it to wallStickTime.
            if (timeToWallUnstick > 0)
            {
                if (directionalInput.x != wallDirX && directionalInput.x != 0)
                {
                    timeToWallUnstick -= Time.deltaTime;
                }
                else
                {
                    timeToWallUnstick = wallStickTime;
                }
            }
            else
            {
                timeToWallUnstick = wallStickTime;
            }
        }


    }

    void CalculateVelocity()
    {
        float targetVelocityX = directionalInput.x * moveSpeed;
        // Eases x toward input·moveSpeed over 0.1 s grounded or 0.2 s airborne, and adds gravity
        // to y.
        velocity.x = Mathf.SmoothDamp(velocity.x, targetVelocityX, ref velocityXSmoothing, (controller.collisions.below) ? accelerationTimeGrounded : accelerationTimeAirborne);
        velocity.y += gravity * Time.deltaTime;
    }
    void DefaultInputReaction()
    {
        if (clicked&&wallSliding)
        {
            clicked = false;
            if (controller.collisions.right)
            {
                directionalInput.x = 1f;
                mySpriteRenderer.flipX = true;
                OnJumpInputDownDuringSlide();

            }
            else if (controller.collisions.left)
            {
                directionalInput.x = -1f;
                mySpriteRenderer.flipX = false;
                OnJumpInputDownDuringSlide();

            }
        }

       if(clicked)
        {
            OnJumpInputDown();
            clicked = false;
        }
    }

    public void JumpClick()
    {
        clicked = true;
    }

    public void Turn()
    {
        // Any value other than -1, including 0, turns to face -1.
        if (directionalInput.x == -1)
        {
            directionalInput.x = 1;
            mySpriteRenderer.flipX = true;
        }
        else
        {
            directionalInput.x = -1;
            mySpriteRenderer.flipX = false;
        }
    }

    /// <summary>
    /// Unity calls this when the renderer enters the view of any camera, and OnBecameInvisible when
    /// it leaves; this gates LateUpdate.
    /// </summary>
    private void OnBecameVisible()
    {
        IsVisible = true;

    }

    private void OnBecameInvisible()
    {
        IsVisible = false;
    }
}
