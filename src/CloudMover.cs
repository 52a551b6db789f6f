using UnityEngine;

/// <summary>
/// Drifts right at one unit per second and jumps back to its start after passing x.
/// </summary>
public class CloudMover : MonoBehaviour
{
    Vector3 pos;
    public float x;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < x)
        {
            transform.Translate(1 * Time.deltaTime, 0, 0);
        }
        else
        {
            // Resets to the Start position, so the loop restarts from where it began.
            transform.position = pos;
        }
    }
}
