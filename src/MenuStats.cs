using UnityEngine;
using UnityEngine.UI;

public class MenuStats : MonoBehaviour
{
    public Text Spells;
    public Text Gold;

    private float time;
    /// <summary>
    /// The counters refresh every 2 seconds instead of every frame.
    /// </summary>
    private float refreshPeriod = 2f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // time starts at 0, so the first frame refreshes the text right away.
        if(time > 0)
        {
            time -= Time.deltaTime;
        }
        else
        {
            time = refreshPeriod;
            Renew();
        }
        
    }

    private void Renew()
    {
        Spells.text = string.Empty + Preferences.GetSpells();
        Gold.text = string.Empty + Preferences.GetGold();
    }
}
