/*
 * Holds the gold and spell pop-up texts and shows them on request; Start sets the spell text to
 * "+2" when the doublespell preference is 1, a key that DoubleSpellsHandler.Start resets to 0.
 */
using UnityEngine;

public class AddCurrencyAnimController : MonoBehaviour {

    public static AddCurrencyAnimController current;
   
	public UnityEngine.UI.Text spells;
	public UnityEngine.UI.Text gold;
	private Animator goldAnimator;
	private Animator spellAnimator;
	private int isDouble;

    void Awake()
    {
        current = this;   
    }

	void Start () {
		goldAnimator = gold.gameObject.GetComponent<Animator> ();
		spellAnimator = spells.gameObject.GetComponent<Animator> ();
		isDouble = PlayerPrefs.GetInt ("doublespell", 0);
		if (isDouble == 1) {
			spells.text = "+2";
		}
	}

	public void ShowSpell(){
		spells.gameObject.SetActive (true);
	}
	public void ShowGold(){
		gold.gameObject.SetActive (true);
	}
}
