using UnityEngine;


/// <summary>
/// Follows the target and zooms in once motion starts, and opens the dialogue six seconds later.
/// </summary>
public class CameraMover : MonoBehaviour
{
    public Transform m_Target; // The target (in this case the player).
    public float m_DampTime = 10f; // Approximate time for the camera to refocus.
    public float m_XOffset; // The x offset.
    public float m_YOffset; // The y offset.
    private Transform myTransform; // Cached own transform
    public Camera cam;

    private bool motion;
    private bool isMoved;
    public DialogueSys sys;
    private float margin = 0.1f; // The margin for the camera to ignore.
    private float zoomSpeed = 1.5f;
    void Start()
    {
        myTransform = transform;

        // MusicGlobalManager.instance must already exist, since it is used without a check.
        MusicGlobalManager.instance.Stop();



    }

    public void SetMotionOn()
    {
        motion = true;
        // isMoved keeps the delayed dialogue from being scheduled twice.
        if (!isMoved)
        {
            StartCoroutine(waitformotion());
            isMoved = true;
        }
    }


    System.Collections.IEnumerator waitformotion()
    {
        yield return new WaitForSeconds(6f);
        sys.OpenDialogue();
    }
    void Update()
    {
        if (motion)
        {
            // when object is moving set camera point towards the object
            float xMoveDelta = m_Target.position.x + m_XOffset;
            float yMoveDelta = m_Target.position.y + m_YOffset;

            if (Mathf.Abs(myTransform.position.x - xMoveDelta) > margin)
                xMoveDelta = Mathf.Lerp(myTransform.position.x, xMoveDelta, 1F / m_DampTime * Time.deltaTime);

            if (Mathf.Abs(myTransform.position.y - yMoveDelta) > margin)
                yMoveDelta = Mathf.Lerp(myTransform.position.y, yMoveDelta, 1F / m_DampTime * Time.deltaTime);

            myTransform.position = new Vector3(xMoveDelta, yMoveDelta, myTransform.position.z);
            // Zooms toward size 7, easing by about 1.5 per second times the frame fraction.
            if (cam.orthographicSize > 7)
            {
                cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, cam.orthographicSize - 1, Time.deltaTime * zoomSpeed);

            }


        }
    }

}
