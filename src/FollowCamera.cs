using UnityEngine;

/// <summary>
/// Keeps the camera over its target every frame, after the target has moved; its own z stays.
/// </summary>
public class FollowCamera : MonoBehaviour {

    public Transform target;

    public void SetTarget(Transform newTarget)
    {
        target = newTarget;
    }

    void LateUpdate()
    {
        if (target)
        {
            transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
    }
}
