using System.Collections;
using UnityEngine;

/// <summary>
/// Moves a cut-scene character, or the camera, to a target at a set speed. Its z stays, so a
/// camera keeps its distance.
/// </summary>
public class MoverCharacter : MonoBehaviour {

    public Transform target;
    public float speed = 3f;

    public IEnumerator Move(System.Action<bool> onComplete)
    {
        Vector3 end = new Vector3(target.position.x, target.position.y, transform.position.z);
        while (transform.position != end)
        {
            transform.position = Vector3.MoveTowards(transform.position, end, speed * Time.deltaTime);
            yield return null;
        }
        onComplete(true);
    }

    /// <summary>
    /// Only characters are turned; the sprite is fetched here, so a camera needs none.
    /// </summary>
    public void TurnCharacter()
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        sprite.flipX = !sprite.flipX;
    }
}
