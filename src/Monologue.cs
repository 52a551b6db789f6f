using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scrolls the monologue upward, then loads "TitlesWDed" after the timer runs out.
/// </summary>
public class Monologue : MonoBehaviour
{
    /// <summary>
    /// Moves 35 units per second; with time 50 that is about 1750 units of travel.
    /// </summary>
    Vector3 speed = new Vector3(0,35, 0);
    public float time = 50;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(speed * Time.deltaTime);
        if (time > 0) {
            time -= Time.deltaTime;
        } else {
            // Once time reaches zero this reloads every frame until the scene switches.
            SceneManager.LoadScene("TitlesWDed");
        }
    }
}
