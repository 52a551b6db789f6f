/*
 * Runs the player's three special powers: refilling lives, a timed shield, and an armed strike
 * that removes the next enemy touched. Each power costs one unit of LevelController power and is
 * allowed only while power is above zero. The component sits next to the Player component, sets
 * that component's invulnerable and destroyEnemy flags, and is reached through the static current
 * assigned in Awake.
 */
using UnityEngine;
using System.Collections;

public class SpecialPower : MonoBehaviour {

    public float InvulnerableTime;
    public float TimeToDestroy;

    private bool IsReadyToDestroy;

    public GameObject DestroyAnimationPrefab;
    private GameObject instantiatedDeath;

    public GameObject destroyLight;

    public GameObject healParticles;
    private GameObject instantiatedHealPart;

    public static SpecialPower current;

    private Player player;
    private Transform myPos;

    private Color32 fullColor;
    private Color32 halfColor;

    private WaitForSeconds invulTime;

    void Awake()
    {
        current = this;

        instantiatedHealPart = Instantiate(healParticles, transform.position, transform.rotation);
        instantiatedHealPart.GetComponent<ParticleSystem>().Stop();

        player = GetComponent<Player>();
        myPos = transform;

        fullColor = new Color32(255, 255, 255, 255);
        // An alpha of 127 out of 255 draws the player about half transparent while the shield is
        // on.
        halfColor = new Color32(255, 255, 255, 127);

        // Built once from InvulnerableTime in Awake, so later changes to that field do not change
        // the shield's length.
        invulTime = new WaitForSeconds(InvulnerableTime);
    }

    public void RestoreHealth ()
    {
        // Does nothing and costs nothing when lives are already at the HeroStats maximum.
        if (LevelController.current.lifes.GetValue() < HeroStats.current.Health && LevelController.current.power > 0)
        {
            LevelController.current.DecreaseAmountOfPower();

            instantiatedHealPart.GetComponent<ParticleSystem>().Play();
            LevelController.current.lifes = new SecureInt(HeroStats.current.Health);
            LevelController.current.restoreLifes();
        }
    }

    public void BreakEnemy ()
    {
        if(!IsReadyToDestroy && LevelController.current.power > 0)
        {
            LevelController.current.DecreaseAmountOfPower();

            destroyLight.SetActive(true);

            player.destroyEnemy = true;

            IsReadyToDestroy = true;
        }
    }

    public void BeInvulnerable (){
        // Refused, without taking power, while a shield is already running or while
        // player.restBetweenDeath is set.
        if (player.invulnerable == false && LevelController.current.power > 0 && player.restBetweenDeath == false)
        {
            LevelController.current.DecreaseAmountOfPower();

            player.invulnerable = true;

            player.mySpriteRenderer.color = halfColor;

            StartCoroutine (ReturnStandartOpacity ());
        }
    }

    IEnumerator ReturnStandartOpacity(){
        yield return invulTime;

        // Runs after invulTime unless stopInvulnerability stopped this coroutine first.
        player.invulnerable = false;
        player.mySpriteRenderer.color = fullColor;
    }

    /// <summary>
    /// Ends the shield at once, with the ReturnStandartOpacity still waiting, so it cannot end a
    /// later shield early.
    /// </summary>
    public void stopInvulnerability()
    {
        StopAllCoroutines();
        player.mySpriteRenderer.color = fullColor;
        player.invulnerable = false;
    }

    public void stopBreakingEnemy()
    {
        // Disarms the strike without returning the unit of power spent in BreakEnemy.
        IsReadyToDestroy = false;
        destroyLight.SetActive(false);
        player.destroyEnemy = false;
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        // This trigger path accepts both the Enemy and EnemyNotInteractable tags, while
        // OnCollisionEnter2D takes only Enemy. An armed strike is used up on the first matching
        // contact of either kind.
        if(other.gameObject.CompareTag("Enemy") || other.gameObject.CompareTag("EnemyNotInteractable"))
        {
            if (IsReadyToDestroy)
            {
                AchievementManager.RegisterNewEventById(1);

                AllCollectableMusicParticles.current.PlayBombSound();
                
                DestroyAnimationPrefab.Spawn(myPos.position, myPos.rotation);

                // The enemy is deactivated rather than destroyed, and the strike then disarms
                // itself, so one activation removes one enemy.
                other.gameObject.SetActive(false);

                player.destroyEnemy = false;

                IsReadyToDestroy = false;

                destroyLight.SetActive(false);
            }
        }
    }

    void OnCollisionEnter2D (Collision2D other)
    {
        if (other.gameObject.CompareTag("Enemy") && IsReadyToDestroy)
        {
            AchievementManager.RegisterNewEventById(1);

            AllCollectableMusicParticles.current.PlayBombSound();
            
            DestroyAnimationPrefab.Spawn(myPos.position, myPos.rotation);

            other.gameObject.SetActive(false);

            player.destroyEnemy = false;

            IsReadyToDestroy = false;

            destroyLight.SetActive(false);
        }
    }


}
