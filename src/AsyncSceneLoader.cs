/*
 * Starts an asynchronous load of the scene named by the nextLevel preference when this object
 * starts, and mirrors the load's progress on a slider until it finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class AsyncSceneLoader : MonoBehaviour
{
    public GameObject SliderLoad;
    public Slider Slider;

    void Start()
    {
        LoadScene(PlayerPrefs.GetString("nextLevel"));
    }

    public void LoadScene(string sceneName)
    {
        StartCoroutine(LoadAsync(sceneName));
    }

    IEnumerator LoadAsync(string sceneName)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
        SliderLoad.SetActive(true);

        while (!operation.isDone)
        {
            // Unity stops reporting progress at 0.9 until the scene is activated, so dividing by
            // 0.9 stretches that range to the full bar: 0.45 becomes 0.5.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            Slider.value = progress;
            yield return null; //Пропускаем кадр;
        }
    }
}
