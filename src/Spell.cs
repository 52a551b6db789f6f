/*
 * A collectible that, on first contact with a Player-tagged collider, adds one spell, or two when
 * the saved doublespell flag is 1, and notifies the success handler. It then shows a text popup
 * and particle burst and destroys itself two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Spell : MonoBehaviour {
    private bool IsGot = false;
    /// <summary>
    /// Static, so one delay object is shared by all spells.
    /// </summary>
    private static WaitForSeconds wait = new WaitForSeconds(2); //Destroying delay.
    public GameObject deathParticle;
	private GameObject instantiatedDeath;
	private Transform myPos;
	public GameObject ChildTextMesh;
	private TextMesh mesh;
	// Use this for initialization
	void Start () {
		myPos=transform;
		// The particle is spawned at start and stopped, and played only on pickup.
		instantiatedDeath = Instantiate(deathParticle, myPos.position, myPos.rotation);
		instantiatedDeath.GetComponent<ParticleSystem>().Stop();
		ChildTextMesh.SetActive(true);
		mesh=ChildTextMesh.GetComponent<TextMesh>();
		ChildTextMesh.SetActive(false);
	}
	
	void OnTriggerEnter2D(Collider2D other) //When player touches spell.
	{
		if (other.CompareTag("Player") && !IsGot)
		{
			// Blocks repeat pickups while the object lingers during the delay.
			IsGot = true;
			int isdoublespell=PlayerPrefs.GetInt("doublespell",0);
			if(isdoublespell==1){
				mesh.text = "+2";
			}
			if(isdoublespell==1){
				LevelController.current.AddSpell(2);
			}else{
				LevelController.current.AddSpell(1);
			}
			LevelSuccessHandler.current.AddSpell();
			StartCoroutine(DestroySpellInstPart());
		}
	}
	IEnumerator DestroySpellInstPart(){
		ChildTextMesh.SetActive(true);
		instantiatedDeath.GetComponent<ParticleSystem>().Play();
		AllCollectableMusicParticles.current.PlaySpellParticle();
		// Hiding the sprite removes the spell from view at once while the object stays alive for
		// the popup and particles.
		GetComponent<SpriteRenderer>().enabled=false;
		yield return wait;
		Destroy(gameObject,0);
	}
}
