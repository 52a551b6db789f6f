/*
 * When the Player enters, shows GUI, disables its own collider so it fires once, pauses time and
 * calls ButtonControle.current.GlobalClick.
 */
using UnityEngine;

public class JumpDowntut : MonoBehaviour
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
            ButtonControle.current.GlobalClick();
        }
    }
}
