/*
 * Hides DED unless the saved branch choice is 1, which makes 0 the default. When the player enters
 * the trigger, it disables player control, sets Idle and starts the old-man dialogue.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MerchEndDialog : MonoBehaviour
{
    public FinalSceneController fin;
    [SerializeField]
    private GameObject DED;

    private void Start()
    {
        int isDedEnabled = PlayerPrefs.GetInt("IsDedEnabled", 0);
        if (isDedEnabled == 0)
        {
            DED.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            other.gameObject.GetComponent<Player>().enabled = false;
            other.gameObject.GetComponent<Animator>().SetTrigger("Idle");
            fin.DialogWithOldMan();
        }
    }
}
