/*
 * Loads the Menu scene through the shared ButtonControle.current instance.
 */
using UnityEngine;

public class MenuLoader : MonoBehaviour
{

    public void LoadMenu()
    {
        ButtonControle.current.Loadscene("Menu");
    }
}
