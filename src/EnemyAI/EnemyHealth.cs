/*
 * Tracks an enemy's or friend's health, shows it on a spawned billboard bar and runs its death.
 * Start sets the starting health from the tag and prefab name, spawns the HUD and caches its bar,
 * so it must run before TakeDamage. TakeDamage plays hit effects, takes damage only from
 * Enemy-tagged objects and calls Kill at zero health. Kill and Kill2 share the killOnce guard and
 * schedule RealDeath, which rolls a pickup drop and destroys the object. LevelUp and the house
 * methods refill health.
 */
using UnityEngine;


namespace EnemyAI
{
    public class EnemyHealth : HealthManager
    {
        // 현재 체력 정보
        [Tooltip("The current NPC health.")]
        private float health;
        // 체력 정보 객체
        [Tooltip("The NPC health HUD prefab.")]
        public GameObject healthHUD;
        // 피격시 발생되는 피 효과 객체
        [Tooltip("The game object particle emitted when hit.")]
        public GameObject bloodSample;
        // 헤드샷 처리를 위한 변수
        [Tooltip("Use headshot damage multiplier?")]
        public bool headshot;
        // 하우스 맥스체력
        float houseMaxHealth;
        // 총합 체력 변수
        float totalHealth;
        // 무기 객체 위치 정보
        Transform weapon;
        // 체력 객체 위치 정보
        Transform hud;
        // 체력바 정보
        RectTransform healthBar;
        /// <summary>
        /// Full bar width taken from the prefab in Start; UpdateHealthBar scales it by the health
        /// fraction.
        /// </summary>
        float originalBarScale;
        // 체력바 객체
        HealthBillboardManager healthUI;
        // 에너미 애니 컨트롤러
        Animator anim;
        // State 컨트롤러 정보(에너미)
        StateController controller;

        // 게임매니저 객체
        GameObject gameManager;
        GameObject gameManager2;

        // 오디오
        AudioSource audioSource;
        // 맞을때 사운드
        public AudioClip damageSound;
        // 맞을때 사운드2(총알)
        public AudioClip damageSoundGun;
        // 죽을때 사운드
        public AudioClip[] deathSound;

        // 죽을때 이펙트
        public GameObject deathEffect;
        // 공격당할때 나타나는 이펙트
        public GameObject damageEffect;
        // 배터리 배경
        public GameObject battery;
        // 맞을때 나타나는 연기 이펙트
        public GameObject damageEffectSmoke;
        // 맞을때 떨어지는 포션 정보
        public GameObject potion;

        // 한번 원샷 신호
        bool killOnce;
        bool awake;
        bool rageSword;
        // 플레이어 공격력 정보
        int playerAP;
        // 플레이어 방어력 정보
        int playerDP;
        // 스테이지 층 정보
        int currentFloor;
        // 플레이어 정보
        GameObject player;

        bool awakePlayer;

        bool deathOnce;

        bool whichMode;

        bool deathTime;
        bool erasing;
        float eraseNumber;

        /// <summary>
        /// The object itself, cached in Start and handed out by Rooter.
        /// </summary>
        GameObject rooter;
        GameObject hPoint;

        CharacterController chara;

        bool down;


        // Start is called before the first frame update
        void Start()
        {
            rooter = gameObject;
            chara = GetComponent<CharacterController>();
            if (gameObject.CompareTag("Enemy"))
            {
                // Enemy-tagged objects start at 5, and the name checks below scale that; for
                // example, Boss52(Clone) gets 12.5 and Enemy6(Clone) gets 6.
                health = 5.0f;
                Debug.Log(health);
            }
            if (gameObject.name == "Boss3 1(Clone)")
            {
                health *= 3;
            }
            if (gameObject.name == "Boss52(Clone)")
            {
                health *= 2.5f;
            }
            if (gameObject.name == "Enemy6(Clone)")
            {
                health *= 1.2f;
            }
            if (gameObject.name == "BossEnemy(Clone)")
            {
                health *= 3;
            }
            if (gameObject.tag == "Friend")
            {
                // Friend-tagged objects get a huge pool that replaces any multiplier, and
                // TakeDamage never subtracts from it.
                health = 1000000000.0f;
            }

            audioSource = GetComponent<AudioSource>();
            gameManager = GameObject.Find("GameManager");

            // The HUD is spawned as a child, so it follows the object and is destroyed with it.
            hud = UnityEngine.Object.Instantiate(healthHUD, transform).transform;
            // Captured after the multipliers, so the bar measures against the scaled maximum.
            totalHealth = health;
            healthBar = hud.Find("Bar").GetComponent<RectTransform>();
            healthUI = hud.GetComponent<HealthBillboardManager>();
            originalBarScale = healthBar.sizeDelta.x;
            anim = GetComponent<Animator>();
        }

        // Update is called once per frame
        void Update()
        {


        }
        public GameObject Rooter()//이넘을 죽일때 이 객체를 지워주기 위함
        {
            return rooter;
        }

        public bool DeathOnce()//파티클시스템에서 사용
        {
            return deathOnce;
        }
        // 피격 시 호출됨
        public override void TakeDamage(Vector3 location, Vector3 direction, float damage, Collider bodyPart, GameObject origin = null)
        {


            // 이미 죽은 경우 처리 x
            if (killOnce)
                return;
            // The hit sound and effects play for any tag, Friend included, and both effects are
            // removed after 0.6 s.
            audioSource.PlayOneShot(damageSound);
            Destroy(UnityEngine.Object.Instantiate(damageEffect, location, transform.rotation), 0.6f);
            Destroy(UnityEngine.Object.Instantiate(damageEffectSmoke, location, transform.rotation), 0.6f);
                
                
                
                // Blood faces back along the hit direction and is parented here, so it is
                // destroyed with the object.
                UnityEngine.Object.Instantiate(bloodSample, location, Quaternion.LookRotation(-direction), transform);

            // Only Enemy-tagged objects lose health; for a Friend the damage changes nothing.
            if (gameObject.CompareTag("Enemy"))
            {
                health = health - damage;
            }

           

            // The bar is shown and resized only while the object is alive and not a Friend.
            if (!dead && gameObject.tag != "Friend")
            {
                healthUI.SetVisible();
                UpdateHealthBar();
            }
            // Reaching exactly 0 also kills; for example, 5 health hit for 5 gives 0 and calls
            // Kill.
            if (health <= 0 && !dead)
            {

                Kill();
            }
        }
        /// <summary>
        /// Raises erasing and plays the first death clip, so deathSound needs at least one entry.
        /// </summary>
        public void ErasingStart()
        {

            erasing = true;
            
            audioSource.PlayOneShot(deathSound[0]);

        }
        /// <summary>
        /// True from the first Kill or Kill2 call onward, even before RealDeath has run.
        /// </summary>
        public bool KillOnce()
        {
            return killOnce;
        }

        public void Kill()
        {
            if (killOnce == false)
            {

                killOnce = true;

                anim.SetBool("Stun", false);
                // Stun is cleared and the Animator re-enabled before the Death trigger is set, so
                // the trigger reaches a running Animator.
                anim.enabled = true;
                anim.SetTrigger("Death");

                // Needs a child named Canvas; if there is none, Find returns null and this line
                // throws.
                transform.Find("Canvas").gameObject.SetActive(false);

                Invoke("RealDeath", 2.0f);

            }
            // dead, from HealthManager, is set on every call, even when killOnce already blocked
            // the death steps.
            dead = true;

        }
        /// <summary>
        /// Same death with a 1 s delay; it sets killOnce too, so it runs once together with Kill.
        /// </summary>
        public void Kill2()
        {
            if (killOnce == false)
            {

                killOnce = true;
                anim.SetBool("Stun", false);
                transform.Find("Canvas").gameObject.SetActive(false);
                anim.enabled = true;
                anim.SetTrigger("Death");

                // With this 1 s delay plus the 1 s in RealDeath, the object is gone 2 s after
                // Kill2.
                Invoke("RealDeath", 1.0f);

            }
            dead = true;

        }
        public void EraseBegin()
        {
            
            erasing = true;//true면 이넘은 지워진다....
           
            
        }
        private void RealDeath()
        {
            Random.Range(5, 15);
            erasing = true; 
           
            // Integer Random.Range excludes the max, so dropRoll is 0..4: 0-2 drop a battery (3 in
            // 5), 4 drops a potion (1 in 5), 3 drops nothing.
            int dropRoll = Random.Range(0, 5);
            if(dropRoll<3)
            {
                Instantiate(battery, transform.position, transform.rotation);
            }
            if(dropRoll==4)
            {
                Instantiate(potion, transform.position, transform.rotation);
            }
            // The pickup spawns at once and the object is destroyed 1 s later, 3 s after Kill in
            // all.
            Destroy(gameObject,1.0f);
        }

        // 체력바 처리
        private void UpdateHealthBar()
        {
            // For example, 2.5 of 5 health gives 0.5, so the bar is drawn at half its original
            // width.
            var value = health / totalHealth;
            healthBar.sizeDelta = new Vector2(value * originalBarScale, healthBar.sizeDelta.y);
        }

        // 기타 처리(사용 X)
        private void RemoveAllForces()
        {

            // To avoid ragdoll blowing up.
            Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>();

            foreach (Rigidbody rigidbody in rigidbodies)
            {
                rigidbody.isKinematic = false;
                rigidbody.velocity = Vector3.zero;
            }
        }

        // 체력 업
        public void HealthUP()
        {
            // Adds 50 and caps the result at 500, so 480 becomes 500; totalHealth is left
            // unchanged.
            health = health + 50;

            if (health > 500)
            {
                health = 500;

            }
          

        }
              
        //레벨업 업데이트
        public void LevelUp()
        {
            // A fresh HUD replaces the old one so healthBar and healthUI point at the new copy;
            // objects tagged neither Enemy nor Friend are left unchanged.
            if (gameObject.CompareTag("Enemy"))
            {
                Destroy(hud.gameObject);
                hud = UnityEngine.Object.Instantiate(healthHUD, transform).transform;
                health = totalHealth;
                healthBar = hud.Find("Bar").GetComponent<RectTransform>();
                healthUI = hud.GetComponent<HealthBillboardManager>();

            }
            if (gameObject.CompareTag("Friend"))
            {
                Destroy(hud.gameObject);
                hud = UnityEngine.Object.Instantiate(healthHUD, transform).transform;
                health = totalHealth;
                healthBar = hud.Find("Bar").GetComponent<RectTransform>();
                healthUI = hud.GetComponent<HealthBillboardManager>();
            }
        }
        public float ReturnHealth()
        {
            return health;
        }
        /// <summary>
        /// The maximum the bar measures against; ReturnMaxHealth returns the stored house maximum
        /// instead.
        /// </summary>
        public float ReturnHealthMax()
        {
            return totalHealth;
        }

        public void HouseMaxHealth()
        {
            // Restores both current health and the bar maximum to the value last given to
            // LoadHouseSet.
            health = houseMaxHealth;
            totalHealth = houseMaxHealth;
        }
        public float ReturnMaxHealth()
        {
            return houseMaxHealth;
        }
        public void LoadHouseSet(float hel)
        {
            // Stores the house maximum and fills health to it; the bar is not redrawn here.
            houseMaxHealth = hel;
            health = houseMaxHealth;
            totalHealth = health;


            
        }


    }

}
