using UnityEngine;

/// <summary>
/// Moves its object by the amount asked and stops it at the solid boxes on collisionMask. Rays
/// are cast from just inside the edges of the box collider, sideways first and then up or down;
/// the nearest hit shortens the move and marks that side in collisions.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class Controller2D : MonoBehaviour {
  const float skinWidth = .015f;

  public LayerMask collisionMask;
  public int horizontalRayCount = 4;
  public int verticalRayCount = 4;
  /// <summary>
  /// Ground steeper than this, in degrees, is slid down instead of stood on.
  /// </summary>
  public float maxSlopeAngle = 80f;

  [HideInInspector]
  public CollisionInfo collisions;
  /// <summary>
  /// The x actually moved by the last Move.
  /// </summary>
  [HideInInspector]
  public float xAmount;

  BoxCollider2D boxCollider;
  /// <summary>
  /// The side last moved toward. Walls on that side are found even while not moving sideways.
  /// </summary>
  float faceDir = 1;

  void Awake() {
    boxCollider = GetComponent<BoxCollider2D>();
    collisions.Reset();
  }

  public void Move(Vector2 moveAmount, Vector2 input, bool standingOnPlatform = false) {
    collisions.Reset();
    if (moveAmount.x != 0) {
      faceDir = Mathf.Sign(moveAmount.x);
    }
    HorizontalCollisions(ref moveAmount);
    if (moveAmount.y != 0) {
      VerticalCollisions(ref moveAmount);
    }
    transform.Translate(moveAmount);
    xAmount = moveAmount.x;
    if (standingOnPlatform) {
      collisions.below = true;
    }
  }

  void HorizontalCollisions(ref Vector2 moveAmount) {
    Bounds bounds = boxCollider.bounds;
    float rayLength = Mathf.Abs(moveAmount.x) + skinWidth;
    if (Mathf.Abs(moveAmount.x) < skinWidth) {
      rayLength = 2 * skinWidth;
    }
    float originX = bounds.center.x + faceDir * (bounds.size.x / 2 - skinWidth);
    float bottom = bounds.center.y - bounds.size.y / 2 + skinWidth;
    float spacing = (bounds.size.y - 2 * skinWidth) / (horizontalRayCount - 1);

    for (int i = 0; i < horizontalRayCount; i++) {
      Vector2 origin = new Vector2(originX, bottom + spacing * i);
      RaycastHit2D hit = Physics2D.Raycast(origin, new Vector2(faceDir, 0), rayLength, collisionMask);
      if (hit) {
        moveAmount.x = (hit.distance - skinWidth) * faceDir;
        rayLength = hit.distance;
        collisions.left = faceDir == -1;
        collisions.right = faceDir == 1;
      }
    }
  }

  void VerticalCollisions(ref Vector2 moveAmount) {
    Bounds bounds = boxCollider.bounds;
    float directionY = Mathf.Sign(moveAmount.y);
    float rayLength = Mathf.Abs(moveAmount.y) + skinWidth;
    float originY = bounds.center.y + directionY * (bounds.size.y / 2 - skinWidth);
    // The rays start where this move's x puts the box.
    float left = bounds.center.x - bounds.size.x / 2 + skinWidth + moveAmount.x;
    float spacing = (bounds.size.x - 2 * skinWidth) / (verticalRayCount - 1);

    for (int i = 0; i < verticalRayCount; i++) {
      Vector2 origin = new Vector2(left + spacing * i, originY);
      RaycastHit2D hit = Physics2D.Raycast(origin, new Vector2(0, directionY), rayLength, collisionMask);
      if (hit) {
        moveAmount.y = (hit.distance - skinWidth) * directionY;
        rayLength = hit.distance;
        collisions.below = directionY == -1;
        collisions.above = directionY == 1;
        if (directionY == -1) {
          collisions.slopeNormal = hit.normal;
          collisions.slidingDownMaxSlope = Vector2.Angle(hit.normal, new Vector2(0, 1)) > maxSlopeAngle;
        }
      }
    }
  }

  public struct CollisionInfo {
    public bool above, below;
    public bool left, right;
    public bool slidingDownMaxSlope;
    /// <summary>
    /// The normal of the ground under the box; straight up when there is none.
    /// </summary>
    public Vector2 slopeNormal;

    public void Reset() {
      above = below = false;
      left = right = false;
      slidingDownMaxSlope = false;
      slopeNormal = new Vector2(0, 1);
    }
  }
}
