using UnityEngine;
using UnityEngine.UI;

public class PowerTutorial : MonoBehaviour
{

    [SerializeField]
    private Button power;
    [SerializeField]
    private GameObject GUI;
    private BoxCollider2D myColl;

    void Start()
    {
        // Locked from the start and unlocked only when the player reaches this zone, which also
        // pauses play.
        power.interactable = false;

        myColl = GetComponent<BoxCollider2D>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GUI.SetActive(true);

            myColl.enabled = false;
            power.interactable = true;
            Time.timeScale = 0;
        }
    }

}
