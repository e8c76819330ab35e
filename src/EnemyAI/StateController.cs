using UnityEngine.AI;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace EnemyAI
{
    /// <summary>
    /// Drives one NPC's state machine. It drops the NPC to the ground, builds a random patrol route
    /// from "Dummy" objects and shares cover spots with the other NPCs.
    /// </summary>
    public class StateController : MonoBehaviour
    {
        // The location waypoints to patrol.
        [Tooltip("The location waypoints to patrol.")]
        public List<Transform> patrolWayPoints = new List<Transform>();
        // NPC common stats.
        [Tooltip("NPC common stats.")]
        public GeneralStats generalStats;
        // NPC class specific stats.
        [Tooltip("NPC class specific stats.")]
        public ClassStats classStats;

        // Current NPC FSM state.
        [Space(10)]
        [Tooltip("Current NPC FSM state.")]
        public State currentState;
        // Dummy state reference, used by FSM decisions when not transitioning.
        [Tooltip("Dummy state reference, used by FSM decisions when not transitioning.")]
        public State remainState;

        // Target reference for aim.
        [Space(10)]
        [Tooltip("Target reference for aim.")]
        public Transform aimTarget;
        // Current bullets on weapon mag.
        [Tooltip("Current bullets on weapon mag.")]
        public int bullets;

        // The max shots that the NPC can fire on a acquired cover.
        [HideInInspector]
        public int maximumBurst = 7;
        // How much time the NPC can take if firing blindly on cover.
        [HideInInspector]
        public float blindEngageTime = 30.0f;

        // Radius of NPC Field of View (FOV) area.
        [Space(10)]
        [Tooltip("Radius of NPC Field of View (FOV) area.")]
        [Range(0, 50)]
        public float viewRadius;
        // Angle of NPC FOV area.
        [Tooltip("Angle of NPC FOV area.")]
        [Range(0, 360)]
        public float viewAngle;
        // Radius of NPC perception area.
        [Tooltip("Radius of NPC perception area.")]
        [Range(0, 25)]
        public float perceptionRadius;

        [HideInInspector]
        public float nearRadius;
        // NavMeshAgent reference of the NPC.
        [HideInInspector]
        public NavMeshAgent nav;
        // Integer responsible for the current waypoint index.
        [HideInInspector]
        public int waypointIndex;
        // NPC line of sight state.
        [HideInInspector]
        public bool targetInSight;
        // NPC focus sight state.
        [HideInInspector]
        public bool focusSight;
        // NPC state if is reloading weapon.
        [HideInInspector]
        public bool reloading;
        // NPC state if is true to cover hash.
        [HideInInspector]
        public int coverHash = -1;
        // NPC state if had clear shot before in a new engagement.
        [HideInInspector]
        public bool hadClearShot;
        // NPC state if has clear shot.
        [HideInInspector]
        public bool haveClearShot;
        // NPC animation controller.
        [HideInInspector]
        public EnemyAnimation enemyAnimation;
        // Class with several gameplay variables.
        [HideInInspector]
        public EnemyVariables variables;
        // Component to search cover spots.
        [HideInInspector]
        public CoverLookup coverLookup;
        // Target in hover.
        [HideInInspector]
        public Vector3 personalTarget;


        // Amount of bullets on weapon mag.
        private int magBullets;
        // State of NPC FSM system.
        private bool aiActive;
        // Dictionary with cover position accessed by instance hash.
        private static Dictionary<int, Vector3> coverSpot;
        // NPC strafe state.
        private bool strafing;
        // NPC aim state.
        private bool aiming;
        // Whether the sight check already ran this frame.
        private bool checkedOnLoop;
        // NPC state if sight was blocked to aim.
        private bool blockedSight;

        // 중력
        float gravity = 1500;

        /// <summary>
        /// Used by EnemyGet; nearDis 0 means no player has been measured yet.
        /// </summary>
        float tmpDis;
        float nearDis;
        GameObject targetObj;

        float tmpDis2;
        float nearDis2;
        GameObject targetObj2;

        float tmpDis3;
        float nearDis3;
        GameObject targetObj3;

        public float rotateSpeed;

        bool targetOnce;

        GameObject gameManager;
        bool gameStartOK;
        GameObject weapon;
        Animator _anim;
        Vector3 weaponRotation;
        int anim2;

        CharacterController chara;

        Vector3 dis;

        bool isGround;

        bool onceAction;

        bool gameOverOK;
        bool infoOK;
        public GameObject gunMaster;
        public GameObject gunMaster2;

        bool rotateOnce;
        Vector3 nowRotation;

        bool deadOnce;




        Rigidbody rigid;

        GameObject alert;
        AlertManagement alertM;
        GameObject player;
        GameObject friend;
        float playerPos;
        float friendPos;
        float aimPos;
        bool outOfCar;

        bool targetOnce2;

        float targetTimer;

        bool onPatrol;

        /// <summary>
        /// Removing this NPC's entry stops IsNearOtherSpot from counting its old spot.
        /// </summary>
        private void OnDisable()
        {
            coverSpot.Remove(GetHashCode());
            Destroy(enemyAnimation);
        }
        /// <summary>
        /// Unity calls Awake before the first OnEnable, so on first activation the setup runs
        /// twice.
        /// </summary>
        private void OnEnable()
        {
            Awake();
        }
        // Get/Set target cover position. 
        public Vector3 CoverSpot
        {
            // Only valid while enabled; after OnDisable removes the entry, reading throws
            // KeyNotFoundException.
            get
            {
                return coverSpot[GetHashCode()];
            }
            set
            {
                coverSpot[GetHashCode()] = value;
            }
        }
        // Strafe state.
        public bool Strafing
        {
            get
            {
                return strafing;
            }
            // Unlike Aiming, this writes the animator flag on every set, even when the value is
            // unchanged.
            set
            {
                
                    enemyAnimation.anim.SetBool("Strafe", value);
                    strafing = value;
                
            }
        }
        // Aim state.
        public bool Aiming
        {
            get
            {
                return aiming;
            }
            set
            {
                if (aiming != value)
                {
                    enemyAnimation.anim.SetBool("Aim", value);
                    aiming = value;
                }
            }
        }

        /// <summary>
        /// Aiming only writes on change, so this forces the animator Aim flag off for delay seconds
        /// and then back on.
        /// </summary>
        public IEnumerator UnstuckAim(float delay)
        {
            Aiming = false;
            yield return new WaitForSeconds(delay);
            Aiming = true;
        }

        // Component setup at awake.
        private void Awake()
        {
            gameManager = GameObject.Find("GameManager");
            _anim = GetComponent<Animator>();
            if (coverSpot == null)
            {
                coverSpot = new Dictionary<int, Vector3>();
            }

            // Infinity means no spot. Distance to it is never within a margin, so it never blocks
            // other NPCs.
            coverSpot[GetHashCode()] = Vector3.positiveInfinity;

            nav = GetComponent<NavMeshAgent>();
            chara = GetComponent<CharacterController>();
            rigid = GetComponent<Rigidbody>();
            aiActive = true;
            enemyAnimation = GetComponent<EnemyAnimation>();
            if (enemyAnimation == null)
            {
                enemyAnimation = gameObject.AddComponent<EnemyAnimation>();
            }
            // The Inspector bullet count becomes the mag size that EndReloadWeapon refills to. It is
            // taken once, so a re-run of Awake after shots keeps the full mag size.
            if (magBullets == 0)
            {
                magBullets = bullets;
            }
            variables.shotsInRound = maximumBurst;
            // Example: perceptionRadius 10 gives nearRadius 5.
            nearRadius = perceptionRadius / 2;

            // All NPCs share one "GameController" object. CoverLookup is set up only when first
            // added, so the first NPC's coverMask is used.
            GameObject coverController = GameObject.FindGameObjectWithTag("GameController");
            if (coverController == null)
            {
                coverController = new GameObject("GameController");
                coverController.tag = "GameController";
            }

            coverLookup = coverController.GetComponent<CoverLookup>();
            if (coverLookup == null)
            {
                coverLookup = coverController.AddComponent<CoverLookup>();
                coverLookup.Setup(generalStats.coverMask);
            }


            // currentState must be assigned before this runs.
            currentState.OnEnableActions(this);
        }

        // Component setup after awake at the first frame.
        public void Start()
        {



        }

        // Update NPC transform rotation based on aim target.
        private void Update()
        {
           
                // Falls at a fixed 1500 units per second until the CharacterController reports
                // grounded, e.g. 25 units per frame at 60 fps. Then the rigidbody turns kinematic
                // so physics stops moving it.
                if (isGround == false)
                {
                if (chara.isGrounded == false)
                {
                    dis = Vector3.zero;

                    dis.y -= gravity;

                    chara.Move(dis * Time.deltaTime);
                }
                if (chara.isGrounded == true)
                {

                    nav.enabled = true;
                    isGround = true;
                    rigid.isKinematic = true;
                    rigid.useGravity = false;
                }
                }

            // Repeats Awake on the first frame and again after PatrolStart clears onceAction.
            if (onceAction == false)
            {
                onceAction = true;
                Awake();
            }
            nav.enabled = isGround;

            if (aimTarget == gameObject.transform)
            {
                aimTarget = null;
            }

            

                // Builds a route once per targetOnce: each WayPoint call appends one random
                // "Dummy", so a route has up to 3 points, may repeat a point, and is empty if none
                // exist.
                if (targetOnce == false)
                {
                    targetOnce = true;

                    int randWay = Random.Range(0, 4);
                    if(randWay==0)
                    {
                        WayPoint1();
                        WayPoint2();
                        WayPoint3();
                    }
                    if (randWay == 1)
                    {
                        WayPoint3();
                        WayPoint2();
                        WayPoint1();
                    }
                    if (randWay == 2)
                    {
                        WayPoint3();
                        WayPoint1();
                        WayPoint2();
                    }
                    if (randWay == 3)
                    {
                        WayPoint3();
                        WayPoint2();
                        WayPoint1();
                    }
             }


            
          
            // Cleared each frame before the aiActive check, so BlockedSight raycasts at most once
            // per frame.
            checkedOnLoop = false;
            if (!aiActive)
                return;
            // Actions run only when the first action asset is named "PatrolAction"; the actions
            // list must not be empty.
            if (currentState.actions[0].name == "PatrolAction")
            {
                
                currentState.DoActions(this);
            }
        }

        public string ThisObject()
        {
            return gameObject.name;
        }

        // NPC perception area handle.
        IEnumerator EnemyGet()
        {

            if (GameObject.FindGameObjectsWithTag("Player").Length > 0)
            {
                foreach (GameObject playerObj in GameObject.FindGameObjectsWithTag("Player"))
                {
                    if (playerObj != null)
                    {
                        tmpDis = Vector3.Distance(playerObj.transform.position, transform.position);
                    }

                    if (nearDis == 0 || nearDis > tmpDis)
                    {


                        nearDis = tmpDis;

                        aimTarget = playerObj.transform;
                    }
                }
            }
                

                yield return new WaitForSeconds(1.0f);
                aimTarget = null;


        }
        /// <summary>
        /// Integer Random.Range excludes count, so the index stays in range.
        /// </summary>
        void WayPoint1()
        {
            
            GameObject[] gameObjects;
            gameObjects = GameObject.FindGameObjectsWithTag("Dummy");
            int count = gameObjects.Length;
            if (count != 0)
            {
                int randIndex = Random.Range(0, count);

                targetObj = gameObjects[randIndex];
                patrolWayPoints.Add(targetObj.transform);
            }
        }
        void WayPoint2()
        {
            
            GameObject[] gameObjects;
            gameObjects = GameObject.FindGameObjectsWithTag("Dummy");
            int count = gameObjects.Length;
            if (count != 0)
            {
                int randIndex = Random.Range(0, count);

                targetObj2 = gameObjects[randIndex];
                patrolWayPoints.Add(targetObj2.transform);
            }
        }
        void WayPoint3()
        {
            
            GameObject[] gameObjects;
            gameObjects = GameObject.FindGameObjectsWithTag("Dummy");
            int count = gameObjects.Length;
            if (count != 0)
            {
                int randIndex = Random.Range(0, count);

                targetObj3 = gameObjects[randIndex];
                patrolWayPoints.Add(targetObj3.transform);
            }
        }


        /// <summary>
        /// The state does not change while the current state's first action is "PatrolAction".
        /// </summary>
        public void TransitionToState(State nextState, Decision decision)
        {
                if(currentState.actions[0].name != "PatrolAction")
                {
                    currentState = nextState;
                }
        }
        private void OnDrawGizmos()
        {
            if (currentState != null)
            {
                Gizmos.color = currentState.sceneGizmoColor;
                Gizmos.DrawWireSphere(transform.position + Vector3.up * 2.5f, 0.2f);
            }
        }

        // End of weapon reload.
        public void EndReloadWeapon()
        {
            reloading = false;
            bullets = magBullets;
        }

        // Callback settings in case of alerting setup.
        public void AlertCallback(Vector3 target)
        {
            // Alerts are ignored once the aim target's parent (with its HealthManager) is dead; with
            // no aim target or no parent the alert is heard.
            if (aimTarget != null && aimTarget.parent != null && aimTarget.parent.GetComponent<HealthManager>().dead)
                return;
            variables.hearAlert = true;
            personalTarget = target;
        }
        // Spot taken by another NPC instance.
        public bool IsNearOtherSpot(Vector3 spot, float margin = 1.0f)
        {
            // Skips this NPC's own entry. The margin is inclusive: spots 1.0 apart count as taken
            // with the default.
            foreach (KeyValuePair<int, Vector3> pair in coverSpot)
            {
                if (pair.Key == GetHashCode())
                    continue;
                if (Vector3.Distance(spot, pair.Value) <= margin)
                    return true;
            }
            return false;
        }

        // Check if a obstacle is blocking the view to aim target.
        public bool BlockedSight()
        {
            // The result is cached until Update clears checkedOnLoop. Without an aim target the
            // ray aims at the world origin.
            if (!checkedOnLoop)
            {
                checkedOnLoop = true;
                Vector3 target = Vector3.zero;
                try
                {
                    if (aimTarget != null)
                        target = aimTarget.position;
                }
                catch (UnassignedReferenceException)
                {
                    Debug.LogError("Assign an aim target to " + transform.name);
                }
                // The ray starts at cover height and stops at the target, so any cover or obstacle
                // in between blocks sight.
                Vector3 origin = transform.position + Vector3.up * generalStats.aboveCoverHeight;
                Vector3 direction = target - origin;
                RaycastHit hitInfo;
                blockedSight = Physics.Raycast(origin, direction, out hitInfo, direction.magnitude, generalStats.coverMask | generalStats.obstacleMask);
            }
            return blockedSight;

        }
        void FixedUpdate()
        {

        }

        /// <summary>
        /// Clears the route and flags, so the next Update re-runs Awake and builds a new random
        /// route.
        /// </summary>
        public void PatrolStart()
        {
            patrolWayPoints.Clear();
            
            targetOnce = false;
            onceAction = false;
            onPatrol = false;
        }
        public void PatrolEnd()
        {
            onPatrol = true;
        }
    }
}
