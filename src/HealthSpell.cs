/*
 * Heart pickup that refills the player's lives to HeroStats.current.Health. It works only when the
 * Player-tagged collider touches it while lives are below that maximum. It then plays a heal
 * particle and sound, hides its sprite and destroys itself two seconds later.
 */
using UnityEngine;
using System.Collections;

public class HealthSpell : MonoBehaviour {
    
        private bool IsGot;
    
        public GameObject healParticle;
        private GameObject instantiatedHeal;
    
        private Transform myPos;
    
        void Start()
        {
            myPos = transform;
    
            // The particle is a separate object, created and stopped up front, so it can play at
            // the pickup spot and is not destroyed along with the pickup.
            instantiatedHeal = Instantiate(healParticle, myPos.position, myPos.rotation);
            instantiatedHeal.GetComponent<ParticleSystem>().Stop();
        }
    
        void OnTriggerEnter2D (Collider2D other)
        {
            if (other.CompareTag ("Player") && !IsGot && LevelController.current.lifes.GetValue() < HeroStats.current.Health)
            {
                // Blocks a second pickup during the two seconds before Destroy.
                IsGot = true;
                LevelController.current.lifes = new SecureInt(HeroStats.current.Health);
                LevelController.current.restoreLifes();
                StartCoroutine (DestroySpellInstPart ());
            }
        }
    
    	static WaitForSeconds wait = new WaitForSeconds(2f);
    
        IEnumerator DestroySpellInstPart ()
        {
            instantiatedHeal.GetComponent<ParticleSystem> ().Play ();
            AllCollectableMusicParticles.current.PlayHeartParticle();
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
    
            yield return wait;
    
            Destroy (gameObject, 0f);
        }

}
