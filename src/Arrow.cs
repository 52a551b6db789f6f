using System.Collections;
using UnityEngine;

/// <summary>
/// The hero's arrow in the final cut scene. It flies to the wife or the witch; the one it reaches
/// is hit and disappears, and so does the arrow.
/// </summary>
public class Arrow : MonoBehaviour {

    public GameObject Wife;
    public GameObject Witch;
    public float speed = 20f;

    public void KillWife()
    {
        StartCoroutine(FlyTo(Wife));
    }

    public void KillWitch()
    {
        StartCoroutine(FlyTo(Witch));
    }

    IEnumerator FlyTo(GameObject victim)
    {
        Vector3 end = new Vector3(victim.transform.position.x, victim.transform.position.y, transform.position.z);
        while (transform.position != end)
        {
            transform.position = Vector3.MoveTowards(transform.position, end, speed * Time.deltaTime);
            yield return null;
        }
        victim.SetActive(false);
        gameObject.SetActive(false);
    }
}
