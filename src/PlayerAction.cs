/*
 * Runs the player's combat state on a Unity character. Each frame it turns to face a locked-on
 * target while grounded, starts attacks and directional dodges from joystick buttons, and shows
 * the sword object only while an attack is active. Dodge, damage, pickup, stop and camp flags are
 * cleared later by methods run through Invoke or StartCoroutine by string name, so those method
 * names must match their strings. Stamina is drained by StaminaMinus and refilled through one
 * shared regainTime counter by both StaminaOn and FixedUpdate. Trigger contacts handle enemy
 * weapon hits, part and potion pickups and camp areas, and death, a jump flag or any dodge flag
 * blocks them all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tiny;

public class PlayerAction : MonoBehaviour
{
    Animator anim;            // プレイヤーに付随するAnimatorへの参照
    /// <summary>
    /// True from an attack press until AttackDelay clears it; while set it blocks new attack input
    /// and keeps swordObject active.
    /// </summary>
    bool attackOK;
    public AudioClip swordSwingSound = null;


    GameObject sword;          // 剣への参照
    GameObject sword2;
    BoxCollider swordB;
    BoxCollider swordB2;
    AudioSource audioSource;
    GameObject gameManager;
    GameManager2 manager;

    CharacterController controller;

    PlayerController playerC;
    public RuntimeAnimatorController animController1;

    float stamina = 100;                   // プレイヤーの現在の体力
    float gravity = 80;             // プレイヤーにかかる重力値
    public GameObject trailObject;

    public GameObject swordObject;


    bool shieldOK;
    bool dodgeOK;

    CapsuleCollider capA;
    GameObject shield;

    BoxCollider shieldB;

    public AudioClip getPartsSound = null;

    [Header("Just Dodge Settings")]
    public float justDodgeBuffDuration = 3f;
    float justDodgeDistance = 3f;
    public float justDodgeSlowMoDuration = 0.3f;   // Duration of the slow-motion effect
    public float slowMoScale = 0.3f;

    float defaultTimeScale = 1f;                 // Normally 1 in Unity
    float attackMultiplier = 1f;
    public bool justDodgeActive = false;
    /// <summary>
    /// Set on an enemy-weapon hit and cleared by DamageDelay 0.2 s later, so repeated contacts
    /// within that window are ignored.
    /// </summary>
    bool damageOnce;
    int monstLen;           //Enemyの件数

    float shieldAmount;
    bool shieldPower;
    float tmpDis;
    /// <summary>
    /// Closest enemy distance found by SearchEnemy; 0 means none has been recorded yet.
    /// </summary>
    float nearDis;

    GameObject targetObj;
    GameObject nearEnemy;
    int enemyLength;
    int apMax;
    float justDodgeTimer;
    float slowMoTimer;
    Vector3 bloodPos;
    bool breakOK;
    bool death;
    bool soundOnce;
    public static bool healSwordOn;
    bool effectOnce;
    bool effectOnce2;
    bool effectOn = true;
    Vector3 centerNormal = new Vector3(0f, -0.9f, 0f);

    public GameObject getPartEffect = null;

    ThirdPersonCameraWithLockOn.ThirdPersonCamera thirdC;       // Cameraへの参照
    GameObject mainCam;
    GameObject lockOnTarget;
    bool lockOn;
    bool buttonDelay;
    /// <summary>
    /// Each dodge flag is set when its dodge starts in Update and cleared 0.3 s later by
    /// DodgeDelay2, 3 or 4. While any is set, no other dodge starts and OnTriggerEnter ignores
    /// every contact.
    /// </summary>
    bool dodgeROK;
    bool dodgeLOK;
    bool dodgeBOK;
    ThirdPersonCameraWithLockOn.ThirdPersonCamera.CamStates camstate;
    TrailCollider trailCollider;
    GameObject dummySword;
    public AudioClip[] battleVoice;
    public GameObject voice;
    AudioSource voiceA;
    int statusP;
    int specialAttack;
    bool gameStart;
    /// <summary>
    /// Pickup lockout. The first matching trigger sets it and ItemDelay clears it after 0.6 s (1 s
    /// for a crystal), so only one pickup counts per window.
    /// </summary>
    bool itemGet;
    bool ghostOK;
    bool updateOnce;
    GameObject helpedMan;
    bool buttonOnce;
    float animSpeed;
    bool shieldOn;
    bool oneKill;
    bool nearEnemy2;
    bool nearEnemyOnce;
    public AudioClip getPotionSound = null;
    int currentSword = 0;
    int currentSword2 = 0;
    float cardStamina;
    float cardDefense;
    float cardRange;
    bool whichCamA;
    float defenseP;

    int attackNumber = 0;
    int defenseNumber = 0;
    int avoidanceNumber = 0;
    bool turnNumber;
    int turnFirst;
    bool once;
    int turnPlus;

    float shieldMg;
    bool cardOnce;
    BoxCollider capS;
    GameObject mushRoom;
    /// <summary>
    /// True for 1.5 s after StopOn, or until StopEnd or StopOff; read through InStop.
    /// </summary>
    bool stopOn;
    bool jumpOK;
    bool playerDead;
    float jumpStartY;
    float jumpTime;
    bool attackOK2;
    /// <summary>
    /// Set by JumpAttack, passed to the trail collider by BoxOn and cleared by BoxOff. While set,
    /// OnTriggerEnter ignores contacts.
    /// </summary>
    bool jumpBegin;
    Quaternion weaponRotation;
    int currentHairNum;
    public int maxComboCount = 5;
    bool downAttack;
    float jumpHeight = 4.5f;
    float jumpDuration = 1.0f;

    bool isDodging;

    public float backwardSpeed = 12f;
    public float upwardSpeed = 8f;
    public float duration = 0.25f;
    float gravityMultiplier =0.6f;

    Vector3 moveVelocity;

    float timer;

    /// <summary>
    /// Seconds spent eligible for regen. StaminaOn and FixedUpdate share it, and an attack press,
    /// RegainZero or a full refill resets it.
    /// </summary>
    float regainTime;
    float staminaMax;
    float playerDP;
    /// <summary>
    /// Set on entering a House trigger. Only FireDelay or FireDelay2 clear it, after 30 s or 10 s.
    /// </summary>
    bool bonFireOnce;

    Trail trailB;

    bool inStock;
    bool inMushRoom;
    public Transform cameraTransform;
    SphereCollider stockCol;
    bool terminalExit;

    Vector3 ido;
    bool inCamp;

    float dodgeTimer;
    private Vector3 velocity;

    Trail traiA;

    // Use this for initialization
    void Start()
    {

        weaponRotation = Quaternion.Euler(-67.683f, 152.677f, -83.401f);

        voiceA = voice.GetComponent<AudioSource>();

        trailCollider = trailObject.GetComponent<TrailCollider>();

        // Update recomputes lockOn every frame, so this value only covers calls made before the
        // first frame.
        lockOn = true;

        // The starting stamina is the cap FixedUpdate refills to.
        staminaMax = stamina;

        // The scene must contain an object named GameManager that carries GameManager2, or the
        // next line throws.
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager2>();

        audioSource = GetComponent<AudioSource>();

        anim = GetComponent<Animator>();       // Animatorコンポーネントへの参照

        playerC = GetComponent<PlayerController>();

        controller = GetComponent<CharacterController>();

        // The path must match the rig hierarchy exactly, or Find returns null and .gameObject
        // throws. The trail starts off; only BoxOn turns it on, during hit windows.
        sword = transform.Find("root/pelvis/spine_01/spine_02/spine_03/clavicle_r/upperarm_r/lowerarm_r/hand_r/Sword").gameObject;
        swordB = sword.GetComponent<BoxCollider>();
        traiA = sword.GetComponent<Trail>();
        traiA.enabled = false;
        capA = GetComponent<CapsuleCollider>();


        mainCam = GameObject.FindGameObjectWithTag("MainCamera");	// メインカメラを取得

        thirdC = mainCam.GetComponent<ThirdPersonCameraWithLockOn.ThirdPersonCamera>();                 // メインカメラにアタッチされているThirdPersonCameraスクリプトを取得

    }

    public bool AttackOK()
    {
        return attackOK;
    }

    public void AttackDelay2()
    {

    }

    public void AttackOn()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Point 1 unit above the player's origin, e.g. a player at (2,0,5) gives (2,1,5).
        bloodPos = transform.position + new Vector3(0, 1.0f, 0);

        enemyLength = GameObject.FindGameObjectsWithTag("Enemy").Length;


        // Without the camera script, the previous target and camera state stay in use.
        if (thirdC != null)
        {
            lockOnTarget = thirdC.LockTarget();
            camstate = thirdC.Camstate;
        }

        bool grounded = controller.isGrounded;



        // The player snaps to face the target only while grounded; in the air or with no target,
        // lockOn is false and LockStatus reports that.
        if (camstate == ThirdPersonCameraWithLockOn.ThirdPersonCamera.CamStates.LockOn && lockOnTarget != null
            && grounded)
        {
            // Height is dropped from the direction so the body turns only about the Y axis. The
            // 0.001 squared-length floor skips turning when the target is within about 0.03 units
            // horizontally, where LookRotation would get a near-zero vector.
            lockOn = true;

            // プレイヤーの位置を取得
            Vector3 playerPos = transform.position;

            // 対象の位置を取得
            Vector3 targetPos = lockOnTarget.transform.position;

            // プレイヤーから対象に向かう方向ベクトル
            Vector3 direction = new Vector3(targetPos.x - playerPos.x, 0f, targetPos.z - playerPos.z);

            // 向きが0でない場合のみ回転
            if (direction.sqrMagnitude > 0.001f)
            {
                // 向きベクトルから回転を計算（上方向はY軸）
                transform.rotation = Quaternion.LookRotation(direction.normalized, Vector3.up);
            }

        }
        else
        {
            lockOn = false;
        }

        // 攻撃
        if (Input.GetKeyDown(KeyCode.Joystick1Button0) && !attackOK && !terminalExit)
        {
            // Resetting regainTime restarts both stamina regen delays.
            regainTime = 0;

            PerformAttack();                     // 攻撃フラグON

        }

        if (attackOK)
        {
            swordObject.SetActive(true);
        }
        else
        {
            swordObject.SetActive(false);
        }

        // 左右回避
        float hh;
        float vv;
        hh = Input.GetAxisRaw("Horizontal");
        vv = Input.GetAxisRaw("Vertical");
        // All three dodges share button 1 and need no dodge in progress; the stick picks which
        // one. No horizontal input with vertical at or below 0 dodges back, and negative or
        // positive horizontal dodges left or right. For example hh 0 and vv 0.7 starts no dodge.
        if (Input.GetKeyDown(KeyCode.Joystick1Button1) && !dodgeBOK && !dodgeROK && !dodgeLOK && vv <= 0 && hh == 0 )
        {
            // Calling BoxOff first means a dodge closes any open sword hit window.
            BoxOff();
            dodgeBOK = true;
            anim.SetTrigger("DodgeB");
            // DodgeDelay4 is found by name, so renaming it leaves dodgeBOK stuck on.
            Invoke("DodgeDelay4", 0.3f);
        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button1) && !dodgeBOK && !dodgeROK && !dodgeLOK && hh < 0)
        {
            BoxOff();
            dodgeLOK = true;
            Debug.Log("DODGEL");
            anim.SetTrigger("DodgeL");
            Invoke("DodgeDelay3", 0.3f);
        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button1) && !dodgeBOK && !dodgeROK && !dodgeLOK && hh > 0)
        {
            BoxOff();
            dodgeROK = true;
            Debug.Log("DODGER");
            anim.SetTrigger("DodgeR");
            Invoke("DodgeDelay2", 0.3f);
        }
    }


    public void A1()
    {
        downAttack = true;
    }

    public void EDodge()
    {

    }
    public void DDodge()
    {

    }

    public void JumpOff()
    {
        // Undoes the jump setup: root motion and the CharacterController return, and the jump
        // flags drop, which lets trigger handling resume if no dodge flag is set.
        anim.applyRootMotion = true;
        controller.enabled = true;
        jumpOK = false;
        downAttack = false;
        anim.SetBool("Jump", false);
    }

    public float Multipier()
    {
        return attackMultiplier;
    }
    public bool JustDodgeOn()
    {
        return justDodgeActive;
    }

    public void EraseEnd()
    {

    }

    // 回避アニメーション特定フレームで回避のジャストフレームを作り出す値をセットする


    public void DodgeF()
    {
        dodgeOK = true;
    }
    public void DodgeB()
    {
        dodgeBOK = true;
    }
    public void DodgeR()
    {
        dodgeROK = true;
    }
    public void DodgeL()
    {
        dodgeLOK = true;
    }


    public void OnEnemyHit()
    {

    }

    public void StopEnd()
    {
        stopOn = false;
    }

    void PerformAttack()
    {
        attackOK = true;
        anim.SetTrigger("Attack");   // 攻撃フラグをON

    }

    public float StaminaPass()
    {
        return stamina;
    }

    public void StaminaMinus()
    {
        // Each call costs 10 and floors at 0, e.g. 5 becomes 0.
        stamina -= 10;

        if (stamina <= 0)
        {
            stamina = 0;
        }
    }

    public void StaminaReset()
    {
        // Sets stamina to 100 whatever it was before.
        stamina = stamina - stamina + 100;
    }

    public void RegainZero()
    {
        regainTime = 0;
    }

    /// <summary>
    /// Meant to be called once per frame. The delay counts while stamina is empty or neither attack
    /// nor shield is held. After 1.5 s, refill runs at 30 per second up to 100, e.g. 40 reaches 100
    /// in 2 s. Past the delay, refill continues even if attacking resumes, until stamina is full or
    /// regainTime is reset.
    /// </summary>
    public void StaminaOn(bool attack, bool shi)
    {

        if (stamina <= 0 || (!attack && !shi))
        {
            regainTime += Time.deltaTime;
        }

        if (regainTime > 1.5f)
        {
            stamina += 30 * Time.deltaTime;
            if (stamina >= 100)
            {
                regainTime = 0;
                stamina = 100;
            }
        }
    }

    public void StopOn()
    {
        // The guard stops repeated calls from stacking StopOff invokes, so the stop lasts 1.5 s
        // from the first call.
        if (stopOn == false)
        {
            stopOn = true;
            Invoke("StopOff", 1.5f);
        }
    }

    public void StopOff()
    {
        stopOn = false;
    }

    public bool InStop()
    {
        return stopOn;
    }

    public void StaminaOff()
    {
    }




    public void AT1()
    {
    }

    public void AttackMinus()
    {

    }

    public void AT3()
    {
    }

    public void AT2()
    {
    }

    /// <summary>
    /// Runs a second regen path alongside StaminaOn: after 2 s it adds 20 per second, capped at
    /// staminaMax, the starting stamina set in Start.
    /// </summary>
    void FixedUpdate()
    {

        // Inside FixedUpdate, Time.deltaTime is the fixed step. The delay counts while stamina is
        // empty or no attack is active, and the shield is not considered. With a cap of 100, a
        // refill from 60 takes 2 s after the 2 s wait.
        if (stamina <= 0 || !attackOK)
        {
            regainTime += Time.deltaTime;
        }

        if (regainTime > 2)
        {
            stamina += 20 * Time.deltaTime;
            if (stamina >= staminaMax)
            {
                regainTime = 0;
                stamina = staminaMax;
            }
        }

        if (anim != null)
        {
            anim.GetCurrentAnimatorClipInfo(0);
        }
    }

    public void ShieldE()
    {
    }



    // 現在セットされている剣の番号を返す
    public int CurrentSwordNumber()
    {
        return currentSword;
    }

    // 現在セットされている剣の名前を返す
    public string SwordName()
    {
        // Name of the sword object found in Start; SwordNumSet changes only the number, not this
        // object.
        return sword.name;
    }

    // 現在の剣にセットする番号を指定する
    public void SwordNumSet(int num)
    {
        currentSword = num;
    }

    void ButtonDelay()
    {
        buttonOnce = false;
    }

    void LockDelay()
    {
        buttonDelay = false;
    }

    public bool LockStatus()
    {
        return lockOn;
    }
    public bool AttackB()
    {
        return attackOK;
    }

    System.Collections.IEnumerator SearchEnemy()
    {
        // The search runs once per StartCoroutine, then the coroutine waits 0.05 s and ends.
        // nearEnemy changes only when at least one enemy exists.
        monstLen = GameObject.FindGameObjectsWithTag("Enemy").Length;

        if (monstLen != 0)
        {

            foreach (GameObject Enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {

                tmpDis = Vector3.Distance(Enemy.transform.position, this.transform.position);

                // Keeps the smallest distance and its enemy. With nearDis unset and enemies at 5
                // then 3, the first sets 5 and the second replaces it with 3.
                if (nearDis == 0 || nearDis > tmpDis)
                {
                    nearDis = tmpDis;
                    targetObj = Enemy;
                }

            }

            nearEnemy = targetObj;

        }
        yield return new WaitForSeconds(0.05f);
    }

    public void CapOff()
    {
        capA.enabled = false;
    }

    public void JumpA()
    {
    }

    public void JumpAttack()
    {
        jumpBegin = true;
    }

    public void CapOn()
    {

        capA.enabled = true;
    }

    /// <summary>
    /// Opens a sword hit window: the box collider, trail and trail collider turn on together, and
    /// the trail collider is told whether this is a jump attack.
    /// </summary>
    public void BoxOn()
    {

        swordB.enabled = true;
        traiA.enabled = true;

        if (trailCollider != null)
        {
            trailCollider.SetSwordCollider(true, jumpBegin);
        }
    }

    public void BoxOff()
    {
        // Closing the window also clears jumpBegin, so a jump-attack mark lasts for one window
        // only.
        swordB.enabled = false;
        traiA.enabled = false;
        jumpBegin = false;
        if (trailCollider != null)
        {
            trailCollider.SetSwordCollider(false, false);
        }
    }

    public void Eff()
    {
    }
    public void Eff2()
    {
    }

    public void Eff3()
    {
    }

    public void Eff4()
    {
    }

    public void Eff5()
    {
    }


    public void BoxOn2()
    {
        swordB2.enabled = true;
    }

    public void BoxOff2()
    {
        swordB2.enabled = false;
    }

    public void SBoxOn()
    {
        if (shieldB != null)
        {
            shieldB.enabled = true;
        }

    }

    public void SBoxOff()
    {
        if (shieldB != null)
        {
            shieldB.enabled = false;
        }

    }



    void AttackDelay()
    {

        // Ends an attack: clearing attackOK allows the next attack press, and BoxOff closes any
        // open hit window.
        attackOK = false;
  	    BoxOff ();
        downAttack = false;
    }

    void DodgeDelay()
    {
        dodgeOK = false;
    }

    public void Cen()
    {
    }

    void DodgeDelay2()
    {
        dodgeROK = false;
    }

    public void Slide()
    {
    }

    void DodgeDelay3()
    {
        dodgeLOK = false;
    }

    void DodgeDelay4()
    {
        dodgeBOK = false;
    }
    void ShieldDelay()
    {
        shieldOK = false;
    }

    public void SwordP()
    {
        // Random.Range with ints excludes the maximum, so the index runs from 0 to Length-1;
        // battleVoice must hold at least one clip.
        int num = Random.Range(0, battleVoice.Length);
        voiceA.PlayOneShot(battleVoice[num]);
        audioSource.PlayOneShot(swordSwingSound);
    }

    public void Land()
    {
    }

    public bool DeathTrue()
    {
        return death;
    }
    public void DeathCall()
    {
    }

    public void DeathAnim()
    {

        // Runs once. The death flag also stops trigger handling here and walking in
        // PlayerController. A Rigidbody must be on the same object.
        if (!death)
        {
            death = true;
            Rigidbody rb = GetComponent<Rigidbody>();
            // 現在の速度と角速度を0に設定
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
            anim.SetTrigger("Death");


        }


    }

    public void DamageDelay()
    {
        damageOnce = false;
    }

    public bool DownAttackOK()
    {
        return downAttack;
    }

    public void PotionAnim()
    {
        anim.SetTrigger("Potion");
    }

    void OnTriggerEnter(Collider other)
    {
        if (death)
        {
            return;

        }


        // Any jump or dodge flag makes the player ignore every trigger, hits and pickups alike.
        if (jumpOK || dodgeBOK || dodgeLOK || dodgeROK || jumpBegin)
        {
            return;
        }
        // 敵の武器に触れた場合の処理
        if (other.gameObject.tag == "BSword" && !damageOnce && shieldOK)
        {

            // A blocked hit drops the shield pose and plays the shield reaction without applying
            // damage; damageOnce still blocks further hits for 0.2 s.
            damageOnce = true;

            anim.SetBool("Shield", false);
            anim.SetTrigger("SDamage");
            SimplePlayerHealth eHealth = gameObject.GetComponent<SimplePlayerHealth>();

            Invoke("DamageDelay", 0.2f);
        }


        if (other.gameObject.tag == "BSword" && !damageOnce && !shieldOK)
        {

            damageOnce = true;

            SimplePlayerHealth eHealth = gameObject.GetComponent<SimplePlayerHealth>();

            float damage = 16;

            // Damage is 16 minus playerDP, e.g. playerDP 4 leaves 12. The weapon's position is
            // passed as both the hit point and the source.
            eHealth.TakeDamage(other.transform.position, other.transform.position, damage - playerDP, other, null);
            anim.CrossFade("LightHit", 0.2f);
            Invoke("DamageDelay", 0.2f);
        }

        // 敵の武器に触れた場合の処理
        if (other.gameObject.tag == "ESword" && !damageOnce && shieldOK)
        {
            damageOnce = true;

            anim.SetBool("Shield", false);
            anim.SetTrigger("SDamage");
            SimplePlayerHealth eHealth = gameObject.GetComponent<SimplePlayerHealth>();
            Invoke("DamageDelay", 0.2f);
        }

        if (other.gameObject.tag == "ESword" && !damageOnce && !shieldOK)
        {
            damageOnce = true;

            SimplePlayerHealth eHealth = gameObject.GetComponent<SimplePlayerHealth>();

            anim.CrossFade("LightHit", 0.2f);
            Invoke("DamageDelay", 0.2f);
        }

        // 敵の武器に触れた場合の処理ミサイル
        if (other.gameObject.tag == "Missile" && !damageOnce && shieldOK)
        {

            damageOnce = true;

            anim.SetBool("Shield", false);
            anim.SetTrigger("SDamage");
            SimplePlayerHealth eHealth = gameObject.GetComponent<SimplePlayerHealth>();
            Invoke("DamageDelay", 0.2f);
        }

        if (other.gameObject.tag == "Missile" && !damageOnce && !shieldOK)
        {

            damageOnce = true;

            SimplePlayerHealth eHealth = gameObject.GetComponent<SimplePlayerHealth>();

            anim.CrossFade("LightHit", 0.2f);
            Invoke("DamageDelay", 0.2f);
        }

        // Terminal and base triggers only start the 0.6 s pickup lockout.
        if (other.gameObject.tag == "Terminal2" && !itemGet)
        {
            itemGet = true;
            Invoke("ItemDelay", 0.6F);
        }

        if (other.gameObject.tag == "Terminal3" && !itemGet)
        {
            itemGet = true;
            Invoke("ItemDelay", 0.6F);
        }

        if (other.gameObject.tag == "Terminal4" && !itemGet)
        {
            itemGet = true;
            Invoke("ItemDelay", 0.6F);
        }

        if (other.gameObject.tag == "Base" && !itemGet)
        {
            itemGet = true;
            Invoke("ItemDelay", 0.6F);
        }

        // アイテムを取得した場合の処理
        if (other.gameObject.tag == "CP1" && !itemGet)
        {
            itemGet = true;
            audioSource.PlayOneShot(getPartsSound);
            manager.GetParts1();
            // The spawned effect destroys itself after 0.6 s.
            Object.Destroy(Object.Instantiate(getPartEffect, other.transform.position, this.transform.rotation), 0.6f);

            // The trigger's parent is destroyed, so the part's collider must sit under the
            // pickup's root object.
            Object.Destroy(other.gameObject.transform.parent.gameObject);

            Invoke("ItemDelay", 0.6F);
        }

        // アイテムを取得した場合の処理
        if (other.gameObject.tag == "CP2" && !itemGet)
        {
            itemGet = true;
            audioSource.PlayOneShot(getPartsSound);
            manager.GetParts2();
            Object.Destroy(Object.Instantiate(getPartEffect, other.transform.position, this.transform.rotation), 0.6f);

            Object.Destroy(other.gameObject.transform.parent.gameObject);

            Invoke("ItemDelay", 0.6F);
        }


        // アイテムを取得した場合の処理
        if (other.gameObject.tag == "CP3" && !itemGet)
        {
            itemGet = true;
            audioSource.PlayOneShot(getPartsSound);
            manager.GetParts3();
            Object.Destroy(Object.Instantiate(getPartEffect, other.transform.position, this.transform.rotation), 0.6f);

            Object.Destroy(other.gameObject.transform.parent.gameObject);

            Invoke("ItemDelay", 0.6F);
        }

        // アイテムを取得した場合の処理
        if (other.gameObject.tag == "CP4" && !itemGet)
        {
            itemGet = true;
            audioSource.PlayOneShot(getPartsSound);
            manager.GetParts4();
            Object.Destroy(Object.Instantiate(getPartEffect, other.transform.position, this.transform.rotation), 0.6f);

            Object.Destroy(other.gameObject.transform.parent.gameObject);

            Invoke("ItemDelay", 0.6F);
        }


        if (other.gameObject.tag == "Console" && !itemGet)
        {
            itemGet = true;
            var tmp = other.gameObject.GetComponent<SphereCollider>();
            var attachObj = other.gameObject;
            Invoke("ItemDelay", 0.6F);
        }
        if (other.gameObject.tag == "Crystal" && !itemGet)
        {
            itemGet = true;
            audioSource.PlayOneShot(getPotionSound);
            // Unlike parts, a crystal destroys its own collider object and locks pickups for 1 s.
            Destroy(other.gameObject);
            manager.GetPotion();
            Invoke("ItemDelay", 1.0f);
        }

        if (other.gameObject.tag == "House" && !bonFireOnce)
        {
            // This stays set until BonfireRegain or BonfireRegain2 starts a delay that clears it.
            bonFireOnce = true;


        }
    }

    void T1()
    {
    }

    void T2()
    {

    }
    void T3()
    {

    }

    void ItemDelay()
    {
        itemGet = false;
    }

    public void BonfireRegain()
    {
        // The coroutine is started by name, so FireDelay and FireDelay2 must keep their names.
        StartCoroutine("FireDelay");
    }

    public void BonfireRegain2()
    {
        StartCoroutine("FireDelay2");
    }

    System.Collections.IEnumerator FireDelay()
    {

        yield return new WaitForSeconds(30);
        bonFireOnce = false;
    }

    System.Collections.IEnumerator FireDelay2()
    {

        yield return new WaitForSeconds(10);
        bonFireOnce = false;
    }

    void OnCollisionEnter(Collision collision)
    {
    }

    private void OnTriggerStay(Collider other)
    {

    }

    void OnTriggerExit(Collider other)
    {
    }

    void BreakDelay()
    {
        breakOK = false;
    }

    public bool GhostOK()
    {
        return ghostOK;
    }

    public bool Attack()      // 回避できるかを調べるのに利用する（敵がこのスクリプトを持つオブジェクトを攻撃できるかどうか）
    {
        return attackOK;
    }
}
