/*
 * When the player enters this trigger, this fires the door's open animation and passes control to
 * FinalSceneController.EndDoor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class End : MonoBehaviour
{
    public FinalSceneController fin;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GetComponent<Animator>().SetTrigger("open");
            fin.EndDoor(true);
        }
    }
}
