/*
 * Hides the Global_Click object when the player dies and shows it again on revive, and listens for
 * these events only while this component is enabled.
 */
using UnityEngine;

public class GlobalClick : MonoBehaviour
{
    [SerializeField] private GameObject Global_Click;
    private void OnEnable()
    {
        EventManager.AddListener("OnPlayerDie", OnDie);
        EventManager.AddListener("OnPlayerRevive", OnRevive);
    }

    private void OnDie()
    {
        Global_Click.SetActive(false);

    }

    private void OnRevive()
    {
        Global_Click.SetActive(true);
    }

    private void OnDisable()
    {
        EventManager.RemoveListener("OnPlayerDie", OnDie);
        EventManager.RemoveListener("OnPlayerRevive", OnRevive);
    }
}
