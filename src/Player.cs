using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The level's player. It moves by PlayerCutScene's rules, turns from the "Horizontal" virtual axis
/// in the two-arrow and joystick modes, and raises "OnPlayerRevive" when it comes back after a
/// death.
/// </summary>
public class Player : PlayerCutScene {
  /// <summary>
  /// 0 is the reverse button, 1 the two arrows (default), 2 the joystick. Read once in Start, as
  /// ControllsController does.
  /// </summary>
  int controllsType = 1;
  bool started;

  protected override void Start() {
    base.Start();
    controllsType = PlayerPrefs.GetInt("ControllsType", 1);
    started = true;
  }

  /// <summary>
  /// Death deactivates the object and a checkpoint revive activates it again. Only those later
  /// enables raise the event; the first one, before Start, does not.
  /// </summary>
  void OnEnable() {
    if (started) {
      EventManager.Invoke("OnPlayerRevive");
    }
  }

  /// <summary>
  /// The turn is made before the move so it counts this frame. Input x of 1 moves toward -x (see
  /// PlayerCutScene.Update), so left takes 1 with the sprite flipped, the pairing RevertPlayer uses,
  /// and right takes -1 unflipped. An axis at 0 keeps the current way.
  /// </summary>
  protected override void Update() {
    if (controllsType == 1 || controllsType == 2) {
      float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
      if (horizontal < 0) {
        mySpriteRenderer.flipX = true;
        SetDirectionalInput(new Vector2(1, 0));
      } else if (horizontal > 0) {
        mySpriteRenderer.flipX = false;
        SetDirectionalInput(new Vector2(-1, 0));
      }
    }
    base.Update();
  }
}
