/*
 * Runs a tap-to-start hero. Nothing moves until the first mouse press. After that, Update
 * integrates gravity, handles wall slides and uses up the public clicked flag as a spring, wall or
 * ground jump, then passes velocity to Controller2D.Move. Trigger and collision callbacks remember
 * the spring being touched and report enemy and bullet hits to LevelController, after which a
 * half-transparent grace period follows. The animator trigger is picked every frame from collision
 * flags and vertical speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only Controller2D and SpriteRenderer are required, but Start also fetches an Animator, which
/// Update uses every frame.
/// </summary>
[RequireComponent(typeof(Controller2D))]
[RequireComponent(typeof(SpriteRenderer))]
public class PlayerCutScene : MonoBehaviour {
  /// <summary>
  /// Holds the spring trigger currently overlapped; it is set on enter and cleared on exit or when
  /// used.
  /// </summary>
  Collider2D spring;
  [HideInInspector]
  public bool restBetweenDeath;
  [HideInInspector]
  public bool invulnerable;
  [HideInInspector]
  public bool destroyEnemy;
  [HideInInspector]
  public float pauseBetweenDeath;
  [HideInInspector]
  public bool clicked;
  public Vector2 wallJumpClimb;
  public Vector2 wallJumpOff;
  public Vector2 wallLeap;

  float distance = .3f;
  public float maxJumpHeight = 4f;
  public float minJumpHeight = 1f;
  public float timeToJumpApex = .4f;
  float accelerationTimeAirborne = .2f;
  float accelerationTimeGrounded = .1f;
  public float moveSpeed = 7f;
  public float wallSlideSpeedMax = 3f;
  public float wallStickTime = 0.25f;
  float timeToWallUnstick;

  float gravity;
  float maxJumpVelocity;
  float minJumpVelocity;
  Vector3 velocity;
  float velocityXSmoothing;

  WaitForSeconds betweenDeathWait;

  public bool isStarted;

  [HideInInspector]
  public SpriteRenderer mySpriteRenderer;
  Controller2D controller;

  Vector2 directionalInput;
  bool wallSliding;
  int wallDirX;

  Color32 fullColor;
  Color32 halfColor;

  public static PlayerCutScene current;
  private Animator animator;
  private Transform mypos;
  /// <summary>
  /// current points to the last instance whose Start ran. betweenDeathWait is built once here, so
  /// later changes to pauseBetweenDeath do not change the grace period.
  /// </summary>
  protected virtual void Start() {
    current = this;
    betweenDeathWait = new WaitForSeconds(pauseBetweenDeath);
    // halfColor keeps white RGB at alpha 127 of 255, about half opacity.
    fullColor = new Color32(255, 255, 255, 255);
    halfColor = new Color32(255, 255, 255, 127);

    controller = GetComponent<Controller2D>();
    mySpriteRenderer = GetComponent<SpriteRenderer>();
    animator = GetComponent<Animator>();
    mySpriteRenderer.flipX = false;

    gravity = -(2 * maxJumpHeight) / Mathf.Pow(timeToJumpApex, 2);
    maxJumpVelocity = Mathf.Abs(gravity) * timeToJumpApex;
    minJumpVelocity = Mathf.Sqrt(2 * Mathf.Abs(gravity) * minJumpHeight);
    mypos = transform;
  }

  protected virtual void Update() {
    if (isStarted) {
      CalculateVelocity();
      HandleWallSliding();
      // The smoothed x is overwritten here: positive input moves at -moveSpeed, and anything else
      // at +moveSpeed.
      if (directionalInput.x > 0) {
          velocity.x = -moveSpeed;
      } else {
          velocity.x = moveSpeed;
      }

      // A spring jump needs ground contact, a pending click and a remembered Spring collider.
      // Clearing spring means it fires once until the hero re-enters it. With the defaults,
      // SuperJumpFromSpring gives 1.5 * 20 = 30 upward.
      if (controller.collisions.below && clicked && spring
          && spring.gameObject.CompareTag("Spring")) {
        spring.gameObject.GetComponent<Animator>().SetTrigger("Jump");
        if (MusicController.IsSoundOn()) {
        spring.gameObject.GetComponent<AudioSource>().Play();
        }
        spring = null;

        SuperJumpFromSpring();
      } else if (clicked) {
        // When airborne against a wall, input is pointed at that wall, so wallDirX equals it and
        // the climb branch runs: a right wall gives x = -wallJumpClimb.x and y = maxJumpVelocity.
        // clicked is cleared first, so DefaultInputReaction then does nothing.
        if (!controller.collisions.below) {
            if (controller.collisions.left || controller.collisions.right) {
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
        // Otherwise DefaultInputReaction still sees clicked and, when not wall sliding, falls
        // through to OnJumpInputDown. clicked is cleared either way, so one click is used in
        // exactly one frame.
        DefaultInputReaction();
        clicked = false;
      }

      controller.Move(velocity * Time.deltaTime, directionalInput, false);

      // Hitting the ground or ceiling zeroes vertical speed after Move, except on a too-steep
      // slope, where part of gravity is cancelled instead.
      if (controller.collisions.above || controller.collisions.below) {
        if (controller.collisions.slidingDownMaxSlope) {
          velocity.y += controller.collisions.slopeNormal.y * -gravity * Time.deltaTime;
        } else {
          velocity.y = 0;
        }
      }
    } else if (!isStarted && Input.GetMouseButton(0)) {
      isStarted = true;
      velocity.x = moveSpeed;
    }

    // This runs even before the start. Airborne and off walls, rising gives Jump and falling gives
    // Fall. Grounded against a wall gives Idle, a wall slide gives Slide, and any horizontal
    // movement reported by the controller gives Run.
    if (!controller.collisions.below && !controller.collisions.left && !controller.collisions.right && velocity.y > 0) {
      animator.SetTrigger("Jump");
    } else if (!controller.collisions.below && !controller.collisions.left && !controller.collisions.right && velocity.y < 0) {
      animator.SetTrigger("Fall");
    } else {
      if (controller.collisions.below && (controller.collisions.left || controller.collisions.right)) {
        animator.SetTrigger("Idle");
      } else if ((controller.collisions.left || controller.collisions.right) && wallSliding && !controller.collisions.below) {
        animator.SetTrigger("Slide");
      } else if (controller.xAmount != 0) {
        animator.SetTrigger("Run");
      }
    }
  }

  public void SetDirectionalInput(Vector2 input) {
    directionalInput = input;
  }

  /// <summary>
  /// The jump sound plays when a wall or ground jump fires and sound is on. The ground check is a
  /// separate if, so its speed replaces a wall jump's when both hold.
  /// </summary>
  public void OnJumpInputDown() {
    if (wallSliding) {
      if (MusicController.IsSoundOn()) {
        PlayerSound.current.PlayJump();
      }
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
      if (MusicController.IsSoundOn()) {
        PlayerSound.current.PlayJump();
      }
      velocity.y = maxJumpVelocity;
    }
  }

  public void OnJumpInputDownDuringSlide() {
    if (wallSliding || ((controller.collisions.left || controller.collisions.right) && !controller.collisions.below)) {
      if (MusicController.IsSoundOn()) {
        PlayerSound.current.PlayJump();
      }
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
      // The slope-normal jump and its sound are skipped when input points into the slope.
      if (controller.collisions.slidingDownMaxSlope) {
        if (directionalInput.x != -Mathf.Sign(controller.collisions.slopeNormal.x)) { // not jumping against max slope
          if (MusicController.IsSoundOn()) {
            PlayerSound.current.PlayJump();
          }
          velocity.y = maxJumpVelocity * controller.collisions.slopeNormal.y;
          velocity.x = maxJumpVelocity * controller.collisions.slopeNormal.x;
        }
      } else {
        velocity.y = maxJumpVelocity;
      }
    }
  }

  /// <summary>
  /// Cuts rising speed above minJumpVelocity (10 by default) down to it, and plays the jump sound
  /// when it does.
  /// </summary>
  public void OnJumpInputUp() {
    if (velocity.y > minJumpVelocity) {
      if (MusicController.IsSoundOn()) {
        PlayerSound.current.PlayJump();
      }
      velocity.y = minJumpVelocity;
    }
  }


  void HandleWallSliding() {
    // wallDirX is -1 for a left wall and 1 otherwise. A slide needs wall contact, no ground and a
    // fall, and it caps fall speed at wallSlideSpeedMax.
    wallDirX = (controller.collisions.left) ? -1 : 1;
    wallSliding = false;
    if ((controller.collisions.left || controller.collisions.right) && !controller.collisions.below && velocity.y < 0) {
      wallSliding = true;

      if (velocity.y < -wallSlideSpeedMax) {
        velocity.y = -wallSlideSpeedMax;
      }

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
      if (clicked) {
        OnJumpInputDown();
        clicked = false;
      }
  }

  void SuperJumpFromSpring() {
    velocity.y = 1.5f * maxJumpVelocity;
  }

  /// <summary>
  /// Objects tagged Enemy or Bullets must carry InjureIDOfEnemy, since TypeOfInjure is read without
  /// a check.
  /// </summary>
  void OnCollisionEnter2D(Collision2D other) {
    if (other.gameObject.CompareTag("Enemy")) {
      Death(other.gameObject.GetComponent<InjureIDOfEnemy>().TypeOfInjure);
    }
  }

  void OnTriggerEnter2D(Collider2D other) {
    if (other.gameObject.CompareTag("Spring")) {
      spring = other;
    }
    if (other.gameObject.CompareTag("Enemy")) {
      Death(other.gameObject.GetComponent<InjureIDOfEnemy>().TypeOfInjure);
    }
    if (other.gameObject.CompareTag("Bullets")) {
      DeathFromBullet(other.gameObject.GetComponent<InjureIDOfEnemy>().TypeOfInjure);
    }
  }

  void OnTriggerExit2D(Collider2D other) {
    if (other.gameObject.CompareTag("Spring")) {
      spring = null;
    }
  }

  /// <summary>
  /// Unlike Death, a bullet hit ignores destroyEnemy.
  /// </summary>
  void DeathFromBullet(int injureType) {
    if (!restBetweenDeath && !invulnerable) {
      StartCoroutine(Particles.current.PlayDeathParticle(mypos.position));
      restBetweenDeath = true;
      LevelController.current.SetInjureType(injureType);
      LevelController.current.OnHeroDeath();

      if (LevelController.current.Player.activeInHierarchy) {
        mySpriteRenderer.color = halfColor;
        StartCoroutine(ReturnStandartOpacity());
      } else {
        restBetweenDeath = false;
      }
    }
  }

  /// <summary>
  /// restBetweenDeath blocks further hits until ReturnStandartOpacity clears it. If
  /// LevelController's Player is inactive after OnHeroDeath, the block is lifted at once and the
  /// sprite is not dimmed.
  /// </summary>
  void Death(int injureType) {
    if (!restBetweenDeath && !invulnerable && !destroyEnemy) {
      StartCoroutine(Particles.current.PlayDeathParticle(mypos.position));
      restBetweenDeath = true;
      LevelController.current.SetInjureType(injureType);
      LevelController.current.OnHeroDeath();

      if (LevelController.current.Player.activeInHierarchy) {
        mySpriteRenderer.color = halfColor;
        StartCoroutine(ReturnStandartOpacity());
      } else {
        restBetweenDeath = false;
      }
    }
  }

  /// <summary>
  /// Waits pauseBetweenDeath seconds. If invulnerable is set by then, the sprite stays half
  /// transparent and hits stay blocked.
  /// </summary>
  IEnumerator ReturnStandartOpacity() {
    yield return betweenDeathWait;
    if (!invulnerable) {
      restBetweenDeath = false;
      mySpriteRenderer.color = fullColor;
    }
  }

}
