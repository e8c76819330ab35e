/*
 * Tracks a player's health, plays hit sounds and effects, and runs the death sequence. Start finds
 * the voice and main audio sources, the game manager and the animator, adds a HurtHUD, then fills
 * health to HPMax. The damage overrides and the public heal and harm helpers all change the same
 * health field and push it to hpBar. Update checks health each frame; once it is zero or below, it
 * starts ReloadScene a single time. HPMax and healthFMax are static, so every instance shares
 * them.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering.PostProcessing;
using System.Collections.Generic;

public class SimplePlayerHealth : HealthManager
{
    public static float healthFMax = 100f;
    /// <summary>
    /// Copies healthFMax when the object is built, so later HPMaxPlus calls do not reach it; only
    /// SetHealthF changes it.
    /// </summary>
    private float healthF = healthFMax;
    public static float HPMax = 100f;
    public float decayFactor = 0.8f;

    private float health;
    public Transform canvas;                        // Reference to the UI's canvas.
    public GameObject hurtPrefab;                   // A prefab with UI elements for indicating damage.
    public SimpleHealthBar hpBar;
    public AudioClip deathSound;
    public AudioClip damageSound;                   // The sound played when the player is damaged.
    public GameObject damageEffect;
    public AudioClip[] damageVoice;
    public AudioClip damageSound2;
    public GameObject damageEffect2;
    public GameObject bloodEffect;
    bool fontStyle;
    AudioSource voiceSound;
    Animator anim;
    HurtHUD hurtUI;                                 // Reference to the instantiated damage image objects.
    bool healthFull;
    GameObject gameManager;
    GameObject gameManager2;
    GameManager2 manager;
    bool deathOnce;
    AudioSource audioSource;
    float eraseTime;
    bool downA;


    void Start()                            // When the game object is first initialised...
    { 
        // Needs a child named Voice with an AudioSource, and a scene object named GameManager
        // carrying GameManager2.
        voiceSound = transform.Find("Voice").gameObject.GetComponent<AudioSource>();
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager2>();
        
        // HPMax is static, so this overwrites any earlier HPMaxPlus or HPMaxSet value from another
        // instance.
        HPMax = 50f;   //체력의 최대치
        health = HPMax;
        hpBar.UpdateBar(health, HPMax); //체력바
        anim = GetComponent<Animator>();
        AudioListener.pause = false;                // Ensure sound is not paused.

        // Instantiate a new HurtHUD class and call the Setup function of it, passing in the necessary objects.
        hurtUI = gameObject.AddComponent<HurtHUD>();
        hurtUI.Setup(canvas, hurtPrefab, decayFactor, transform);

        audioSource = GetComponent<AudioSource>();      // Get a reference to the audio source component.
    }


    public override void TakeDamage(Vector3 location, Vector3 direction, float damage, Collider bodyPart, GameObject origin)
    {
        audioSource.PlayOneShot(damageSound);
        // With int arguments the upper bound is excluded, so ran is always a valid index into a
        // non-empty damageVoice.
        int ran = Random.Range(0, damageVoice.Length);
        voiceSound.PlayOneShot(damageVoice[ran]);

        // Both spawned effects are destroyed 0.6 seconds after they appear.
        Destroy(Instantiate(damageEffect, location, transform.rotation), 0.6f);
        Destroy(Instantiate(bloodEffect, location, transform.rotation), 0.6f);

        // No clamp here, so health can go negative; Update treats any value at or below zero as
        // death.
        health -= damage;
        hpBar.UpdateBar(health, HPMax);
   
    }
    /// <summary>
    /// Same flow as TakeDamage, but it plays damageSound2.
    /// </summary>
    public override void TakeDamage2(Vector3 location, Vector3 direction, float damage, Collider bodyPart, GameObject origin)
    {
        audioSource.PlayOneShot(damageSound2);
        int ran = Random.Range(0, damageVoice.Length);
        voiceSound.PlayOneShot(damageVoice[ran]);

        Destroy(Instantiate(bloodEffect, location, transform.rotation), 0.6f);
        Destroy(Instantiate(damageEffect, location, transform.rotation), 0.6f);

        health -= damage;
        hpBar.UpdateBar(health, HPMax);

    }
    /// <summary>
    /// Plays no voice line and no blood, only damageEffect2.
    /// </summary>
    public override void TakeDamage3(Vector3 location, Vector3 direction, float damage, Collider bodyPart, GameObject origin)
    {
        audioSource.PlayOneShot(damageSound2);

        Destroy(Instantiate(damageEffect2, location, transform.rotation), 0.6f);

        health -= damage;
        hpBar.UpdateBar(health, HPMax);

    }
    void Update()
    {
        if (health > 0)
        {
            hpBar.UpdateBar(health, HPMax);
        }
        else if (!downA)
        {
            // Health set to zero never rises above zero here, so downA keeps the death coroutine
            // to a single start.
            downA = true;
            // GCountPlus runs about 2.9 seconds after health first reaches zero: the 0.5 second
            // wait plus the 2.4 second Invoke delay.
            StartCoroutine("ReloadScene");
        }
    }

    IEnumerator ReloadScene()
    {
        
        yield return new WaitForSeconds(0.5f);
        GetComponent<PlayerAction>().DeathAnim();
        // Clears any negative value left by damage before Death1 runs.
        health = 0;

        // This flag keeps GCountPlus to a single call.
        if (deathOnce == false)
        {
            deathOnce = true;
            Invoke("Death1", 2.4f);
        }
        yield return new WaitForSeconds(1f);
    }

    void Death1()
    {
        manager.GCountPlus();
    }

    public void HealthMinus()
    {
            Regain();
    }

    void Regain()
    {
        healthFull = true;
        // Called once per frame, this drains one point per second; for example, 60 frames of 1/60
        // s remove 1 point.
        health -= 1 * Time.deltaTime;
        hpBar.UpdateBar(health, HPMax);
    }

    public void HPMaxPlus(int plus)
    {
        // Raises both shared maxima and refills health; for example, HPMax 50 plus 10 sets health
        // to 60.
        HPMax += plus;
        healthFMax += plus;
        health = HPMax;
        hpBar.UpdateBar(health, HPMax);
    }

    public void HealthZero()
    {
        health = 0;
    }

    void Death()
    {
        // RealDeath runs two seconds later, retags the player and deactivates it.
        Invoke("RealDeath", 2f);
    }
    void RealDeath()
    {
        gameObject.tag = "Finish";
        gameObject.SetActive(false);
    }

    public void HPMaxSet(float hpM)
    {
        // Current health is not clamped, so it can stay above the new HPMax until a heal clamps
        // it.
        HPMax = hpM;
        hpBar.UpdateBar(health, HPMax);
    }

    public float PHealth()
    {
        return health;
    }

    public float THealth()
    {
        // Returns healthF, which is separate from the health shown on the bar.
        return healthF;
    }

    public void SetHealthF(float he)
    {
        healthF = he;
    }

    public void SetPHealth(float hel)
    {
        health = hel;
        hpBar.UpdateBar(health, HPMax);
    }

    public float HPMaxTo()
    {
        return HPMax;
    }

    public void HPPlus(float he)
    {
        health += he;

        // For example, health 45 plus 10 with HPMax 50 gives 55, which is clamped to 50.
        if (health >= HPMax)
        {
            health = HPMax;
            hpBar.UpdateBar(health, HPMax);
        }
        hpBar.UpdateBar(health, HPMax);
    }

    public void HPMinus(float he)
    {
        health -= he;

        // A result of zero is then picked up by Update as death.
        if (health <= 0)
        {
            health = 0;
            hpBar.UpdateBar(health, HPMax);
        }
        hpBar.UpdateBar(health, HPMax);
    }

    public void HPRegain()
    {
        health = HPMax;
        hpBar.UpdateBar(health, HPMax);
    }

    public void InElectric()
    {
        // A fixed 0.01 per call with no clamp, so the drain rate depends on how often callers
        // invoke it.
        health -= 0.01f;
        hpBar.UpdateBar(health, HPMax);
    }

    public void InWolf()
    {
        // The check happens before adding, so health can go over the max by up to 0.03; for
        // example, 49.99 becomes 50.02.
        if (health < HPMax)
        {
            health += 0.03f;
        }
        hpBar.UpdateBar(health, HPMax);
    }

    public void Bed(float he)
    {
        health += he;
        // Clamps at HPMax like HPPlus, but refreshes the bar only once.
        if (health >= HPMax)
        {
            health = HPMax;
        }
        hpBar.UpdateBar(health, HPMax);
    }
}
