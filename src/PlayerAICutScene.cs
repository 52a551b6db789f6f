/*
 * Drives a cutscene character with the same platformer physics as PlayerCutScene but with no input
 * reading. Start sets the facing and derives gravity and jump speeds from the jump settings. Each
 * LateUpdate then integrates velocity and passes it to Controller2D.Move. Other scripts steer it
 * through Turn, SetDirectionalInput, Stop/Run and the jump methods. Shoot, Idle and LaunchArrow
 * drive the animator and the arrow object.
 */
using UnityEngine;

public class PlayerAICutScene : MonoBehaviour {

  public float PosX;
  float distance = .3f;
  public float maxJumpHeight = 4f;
  public float minJumpHeight = 1f;
  public float timeToJumpApex = .4f;
  float accelerationTimeAirborne = .2f;
  float accelerationTimeGrounded = .1f;
  public float moveSpeed = 7f;
  public Vector2 wallJumpClimb;
  public Vector2 wallJumpOff;
  public Vector2 wallLeap;

  public float wallSlideSpeedMax = 3f;
  public float wallStickTime = 0.25f;
  float timeToWallUnstick;

  float gravity;
  float maxJumpVelocity;
  float minJumpVelocity;
  Vector3 velocity;
  float velocityXSmoothing;

  Controller2D controller;

  Vector2 directionalInput;
  public float directionalXInput;
  bool wallSliding;
  int wallDirX;
  
  public GameObject Arrow;

  SpriteRenderer mySpriteRenderer;
  Animator animator;

  bool clicked;
  bool stopped;
  public bool isWife;
  
  void Start() {

    velocity.x = moveSpeed;
    controller = GetComponent<Controller2D>();
    mySpriteRenderer = GetComponent<SpriteRenderer>();
    animator = GetComponent<Animator>();

    if (directionalXInput < 0) {
      mySpriteRenderer.flipX = false;

      directionalInput.x = -1;
    } else {
      mySpriteRenderer.flipX = true;
      directionalInput.x = 1;

    }
    animator.SetTrigger("Fall");
    // With the defaults maxJumpHeight 4 and timeToJumpApex 0.4, gravity is -8/0.16 = -50,
    // maxJumpVelocity is 50*0.4 = 20, and minJumpVelocity is sqrt(2*50*1) = 10.
    gravity = -(2 * maxJumpHeight) / Mathf.Pow(timeToJumpApex, 2);
    maxJumpVelocity = Mathf.Abs(gravity) * timeToJumpApex;
    minJumpVelocity = Mathf.Sqrt(2 * Mathf.Abs(gravity) * minJumpHeight);
  }

  /// <summary>
  /// Reapplies Start's facing rule for the current directionalXInput. It uses mySpriteRenderer, so
  /// Start must have run first.
  /// </summary>
  public void TurnHeroInStart() {
    if (directionalXInput < 0) {
      mySpriteRenderer.flipX = false;

      directionalInput.x = -1;
    } else {
      mySpriteRenderer.flipX = true;
      directionalInput.x = 1;

    }
  }
  public void Stop() {
    stopped = true;
  }

  public void Run() {
    stopped = false;
  }

  public void Shoot()
  {
    animator.SetTrigger("Shoot");
  }
  public void Idle() {
    animator.SetTrigger("Idle");
  }

  /// <summary>
  /// The arrow is activated before its Arrow component is called, so that component runs on an
  /// active object; isWife chooses KillWife over KillWitch.
  /// </summary>
  public void LaunchArrow()
  {
        if (isWife)
        {
            this.Arrow.SetActive(true);
            this.Arrow.GetComponent<Arrow>().KillWife();
        }
        else
        {
            this.Arrow.SetActive(true);
            this.Arrow.GetComponent<Arrow>().KillWitch();
        }
  }

  void LateUpdate() {
    CalculateVelocity();
    HandleWallSliding();
    // This replaces the smoothed x from CalculateVelocity with a constant: input above 0 gives
    // -moveSpeed, and anything else gives +moveSpeed.
    if (directionalInput.x > 0) {
        velocity.x = -moveSpeed;
    } else {
        velocity.x = moveSpeed;
    }

    // Stop only takes effect on the ground, so a stopped character still finishes its fall; Idle
    // is re-triggered every frame while stopped.
    if (stopped && controller.collisions.below) {
      animator.SetTrigger("Idle");
      velocity.x = 0;
    }

    controller.Move(velocity * Time.deltaTime, directionalInput, false);

    // On a too-steep slope y is not zeroed. It gains slopeNormal.y * -gravity * dt instead, for
    // example 0.8 * 50 * 0.02 = 0.8 against gravity's 1.0 per frame.
    if (controller.collisions.above || controller.collisions.below) {
      if (controller.collisions.slidingDownMaxSlope) {
        velocity.y += controller.collisions.slopeNormal.y * -gravity * Time.deltaTime;
      } else {
        velocity.y = 0;
      }
    }
  }

  public void SetDirectionalInput(Vector2 input) {
    directionalInput = input;
  }

  /// <summary>
  /// Wall jumps are chosen by input: toward the wall climbs, no input hops off, and away leaps. The
  /// grounded check is a separate if, so when both hold, the ground jump's vertical speed wins.
  /// </summary>
  public void OnJumpInputDown() {
    if (wallSliding) {
      if (wallDirX == directionalInput.x) {
        velocity.x = -wallDirX * wallJumpClimb.x;
        velocity.y = wallJumpClimb.y;
      } else if (directionalInput.x == 0) {
        velocity.x = -wallDirX * wallJumpOff.x;
        velocity.y = wallJumpOff.y;
      } else {
        velocity.x = -wallDirX * wallLeap.x;
        velocity.y = wallLeap.y;
      }
    } if (controller.collisions.below) {
      velocity.y = maxJumpVelocity;
    }
  }

  /// <summary>
  /// Unlike OnJumpInputDown, this accepts any airborne wall contact, and its climb uses
  /// maxJumpVelocity instead of wallJumpClimb.y.
  /// </summary>
  public void OnJumpInputDownDuringSlide() {
    if (wallSliding || ((controller.collisions.left || controller.collisions.right) && !controller.collisions.below)) {
      if (wallDirX == directionalInput.x) {
        velocity.x = -wallDirX * wallJumpClimb.x;
        velocity.y = maxJumpVelocity;
      } else if (directionalInput.x == 0) {
        velocity.x = -wallDirX * wallJumpOff.x;
        velocity.y = wallJumpOff.y;
      } else {
        velocity.x = -wallDirX * wallLeap.x;
        velocity.y = wallLeap.y;
      }
    } if (controller.collisions.below) {
      // On a too-steep slope the jump follows the slope normal: a normal of (0.6, 0.8) with
      // maxJumpVelocity 20 gives a velocity of (12, 16).
      if (controller.collisions.slidingDownMaxSlope) {
        if (directionalInput.x != -Mathf.Sign(controller.collisions.slopeNormal.x)) { // not jumping against max slope
          velocity.y = maxJumpVelocity * controller.collisions.slopeNormal.y;
          velocity.x = maxJumpVelocity * controller.collisions.slopeNormal.x;
        }
      } else {
        velocity.y = maxJumpVelocity;
      }
    }
  }

  public void OnJumpInputUp() {
    if (velocity.y > minJumpVelocity) {
      velocity.y = minJumpVelocity;
    }
  }


  void HandleWallSliding() {
    // wallDirX is -1 for a left wall and 1 otherwise, including when no wall is touched.
    wallDirX = (controller.collisions.left) ? -1 : 1;
    wallSliding = false;
    if ((controller.collisions.left || controller.collisions.right) && !controller.collisions.below && velocity.y < 0) {
      wallSliding = true;

      if (velocity.y < -wallSlideSpeedMax) {
        velocity.y = -wallSlideSpeedMax;
      }

      // The countdown only runs while input points away from the wall. Otherwise, and once it has
      // run out, it resets to wallStickTime.
      if (timeToWallUnstick > 0) {
        if (directionalInput.x != wallDirX && directionalInput.x != 0) {
          timeToWallUnstick -= Time.deltaTime;
        }
        else {
          timeToWallUnstick = wallStickTime;
        }
      }
      else {
        timeToWallUnstick = wallStickTime;
      }
    }

  }

  void CalculateVelocity() {
    float targetVelocityX = directionalInput.x * moveSpeed;
      velocity.x = Mathf.SmoothDamp(velocity.x, targetVelocityX, ref velocityXSmoothing, (controller.collisions.below)?accelerationTimeGrounded:accelerationTimeAirborne);
    velocity.y += gravity * Time.deltaTime;
  }

  void DefaultInputReaction() {
    if (clicked) {
        if (wallSliding) {
          clicked = false;
          if (controller.collisions.right) {
            directionalInput.x = 1;
            mySpriteRenderer.flipX = true;
            OnJumpInputDownDuringSlide();
          } else if (controller.collisions.left) {
            directionalInput.x = -1;
            mySpriteRenderer.flipX = false;
            OnJumpInputDownDuringSlide();
          }
        }
      }
  }

  public void JumpClick() {
    clicked = true;
  }

  /// <summary>
  /// Toggles between -1 and 1; any value other than -1, including 0, becomes -1.
  /// </summary>
  public void Turn() {
    if (directionalInput.x == -1) {
      directionalInput.x = 1;
      mySpriteRenderer.flipX = true;
    } else {
      directionalInput.x = -1;
      mySpriteRenderer.flipX = false;
    }
  }
}
