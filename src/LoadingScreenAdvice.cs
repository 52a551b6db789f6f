/*
 * Shows one random tip in the attached Text when the object starts. The tip is in Russian when the
 * saved Language preference is RUS and in English otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoadingScreenAdvice : MonoBehaviour {

    private Text text;

    string[] EN_Advice = {
        "Power helps you win easier",
        "Upgrade powers in menu",
        "What is this chicken doing here?",
        "You can climb the wall up",
        "Use a bomb to restore another one",
        "Find an item description in the menu"
    };

    string[] RUS_Advice = {
        "Способность делает прохождение легче",
        "Улучшай способности в меню",
        "Что эта курица здесь забыла?",
        "Ты можешь забраться по одной стене",
        "Используй бомбу чтоб поднять ещё одну",
        "Описание к предметам можно прочитать в меню"
    };

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
        SetAdvice();
	}

    public void SetAdvice() {
        // The int overload of Random.Range excludes its upper bound, so this gives 0 to 5. The
        // same index picks from both arrays, so they must keep the same length and order.
        int num = Random.Range(0, EN_Advice.Length);
        if (PlayerPrefs.GetString("Language").Equals("RUS")){
            text.text = RUS_Advice[num];
        } else {
            text.text = EN_Advice[num];
        }
    }
}
