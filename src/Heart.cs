/*
 * Spawns a stopped heal particle at the heart's position. When the player touches the heart while
 * below full health, it restores one life, plays the particle and a sound, hides the sprite, and
 * destroys the heart two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Heart : MonoBehaviour {

    bool IsGot;
    public GameObject healParticle;
    GameObject instantiatedHeal;

    Transform myPos;
    static WaitForSeconds wait = new WaitForSeconds(2f);
    // Use this for initialization
    void Start () {
        myPos = transform;
        instantiatedHeal =  Instantiate(healParticle, myPos.position, myPos.rotation);
        instantiatedHeal.GetComponent<ParticleSystem>().Stop();
    }

    void OnTriggerEnter2D(Collider2D other)
    {


        if (other.CompareTag("Player"))
        {

            // IsGot blocks a second pickup during the two seconds when the sprite is hidden but
            // the collider is still there.
            if (!IsGot && LevelController.current.lifes.GetValue() < HeroStats.current.Health)
            {
                IsGot = true;
                
                LevelController.current.restoreOneLife();
                LevelController.current.lifes++;
                StartCoroutine(DestroySpellInstPart());
            }


        }
    }
    IEnumerator DestroySpellInstPart()
    {
		instantiatedHeal.GetComponent<ParticleSystem> ().Play();
		AllCollectableMusicParticles.current.PlayHeartParticle();
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        yield return wait;
        Destroy(gameObject, 0);
    }
}
