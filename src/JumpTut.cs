/*
 * When the Player enters, shows GUI, disables its own collider so the trigger fires once, and
 * pauses time by setting timeScale to 0.
 */
using UnityEngine;

public class JumpTut : MonoBehaviour
{
    [SerializeField]
    private GameObject GUI;
    private BoxCollider2D myColl;

    void Start()
    {
        myColl = GetComponent<BoxCollider2D>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GUI.SetActive(true);            
            myColl.enabled = false;
            Time.timeScale = 0;
        }
    }
}
