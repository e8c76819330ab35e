/*
 * Runs a character in FixedUpdate: it looks up the object named "Camera" each step, reads raw
 * axes, sets the Direction_X/Direction_Y animator floats, and turns the body toward the walk
 * direction only while forward input is positive. Unless this object is named PlayerWolf, it also
 * finds the Player-tagged object each step and reads its SimplePlayerHealth; at 30 health or below
 * it sets moveSpeed to 0.5. The CharacterController is moved only by the accumulated fall in ido.
 * The walk vector ido2 is used for facing. When both axes are zero, Zero2 clears the velocity, the
 * foot effect and the blend floats.
 */
using UnityEngine;
using UnityEngine.UI;
using ThirdPersonCameraWithLockOn;

public class PlayerController3 : MonoBehaviour
{
    public float moveSpeed;
    private float gravity = 1500f;
    public float rotateSpeed;
    public AudioClip footSounds;
    public static bool firstPersonOK;
    public bool walkOK;

    private GameObject player;
    private float h;
    private float v;
    private float r;
    private float e;

    private GameObject freeCam1;
    private Transform camPos;

    private Vector3 Camforward;
    private Vector3 ido;
    private Vector3 ido2;

    private Animator anim;
    private CharacterController controller;
    private AudioSource audioSource;

    private bool buttonOnce;
    private bool back;

    private ThirdPersonCamera thirdC;
    private bool lockOn;
    private ThirdPersonCamera.CamStates camstate;

    private GameObject gameManager;
    private GameManager manager;
    private bool gameStart;

    private float water;
    private GameObject lockTarget;

    /// <summary>
    /// Health copied from the Player-tagged object each physics step.
    /// </summary>
    private float pHealth;

    private bool foward;
    private bool death;
    private bool dissolve;
    private bool waveIn;

    private GameObject lockT;
    private bool attackOK;

    

    private bool itemOn;
    private bool treeOnce;

    public GameObject etreeEffect;

    public AudioClip eTreeSound;

    public GameObject footEffect;

  

    // Start is called before the first frame update
    void Awake()
    {
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();

        player = GameObject.FindGameObjectWithTag("Player");

        controller = GetComponent<CharacterController>();
        freeCam1 = GameObject.Find("Camera");
        anim = GetComponent<Animator>();
        freeCam1.SetActive(true);
        camPos = freeCam1.transform;
        ido = Vector3.zero;
        controller.Move(ido * Time.deltaTime);

        audioSource = GetComponent<AudioSource>();

        thirdC = freeCam1.GetComponent<ThirdPersonCamera>();
    }

    void Start()
    {

    }

    void FixedUpdate()
    {
        // Looking the camera up by name each step picks up a replacement camera, at the cost of a
        // scene search per step.
        freeCam1 = GameObject.Find("Camera");
        camPos = freeCam1.transform;

        if (this.gameObject.name != "PlayerWolf")
        {
            player = GameObject.FindGameObjectWithTag("Player");
            // The Player-tagged object must carry SimplePlayerHealth, or this throws.
            pHealth = player.GetComponent<SimplePlayerHealth>().PHealth();
        }

        h = Input.GetAxisRaw("Horizontal");
        v = Input.GetAxisRaw("Vertical");
        r = Input.GetAxisRaw("Horizontal2");

            
            firstPersonOK = true;

            //重力計算
            
            ido.y -= gravity * Time.deltaTime;
            if (controller.enabled)
            {
                controller.Move(ido * Time.deltaTime);
            }

            if (this.gameObject.name != "PlayerWolf" && pHealth <= 30.0f)
            {


            moveSpeed = 0.5f;
            
            }

                // && binds tighter than ||, so this reads (h ≠ 0 and alive) or (v ≠ 0 and alive).
                if (h != 0 && death == false || v != 0 && death == false)
                {
                    walkOK = true;
                    
                    // Set after the health check above, so ido2 is scaled by 7 whenever this
                    // branch runs.
                    moveSpeed = 7.0f;
                    anim.SetFloat("Direction_X", h);

                    anim.SetFloat("Direction_Y", v);

                    Camforward = Vector3.Scale(camPos.forward, new Vector3(1, 0, 1)).normalized;
                    ido2 = v * Camforward * moveSpeed + h * camPos.right * moveSpeed;

                }


                Vector3 newDirection = ido2;
                // Requiring v > 0 lets backing up and pure strafing keep the current heading.
                if (newDirection != Vector3.zero && v > 0)
                {
                    transform.rotation = Quaternion.LookRotation(newDirection);
                }


                if (h == 0 && v == 0)
                {
                    // footEffect must be assigned, or this throws whenever input is idle.
                    footEffect.SetActive(false);
                    Zero2();

                }
        

    }

    public bool Foward()
    {
        return foward;
    }


    void ButtonDelay()
    {
        buttonOnce = false;
    }

    public void FootP()
    {
        AudioSource.PlayClipAtPoint(footSounds, transform.position, 0.7f);
    }

    public void FootL()
    {
    }

    public void FootR()
    {
    }


    public void Zero()
    {
        transform.rotation = Quaternion.Euler(0, transform.localEulerAngles.y, 0);
        ido = Vector3.zero;
        ido.y -= gravity * Time.deltaTime;
        controller.Move(ido * Time.deltaTime);
        walkOK = false;
        anim.SetFloat("Walk", 0);
        anim.SetFloat("WalkB", 0);

    }

    /// <summary>
    /// Unlike Zero, it does not move the controller, and it resets the blend floats only on
    /// Player-tagged objects.
    /// </summary>
    public void Zero2()
    {
        // Keeps only the yaw, removing any pitch or roll left by LookRotation.
        transform.rotation = Quaternion.Euler(0, transform.localEulerAngles.y, 0);
        ido = Vector3.zero;

        walkOK = false;

        if(this.gameObject.tag == "Player")
        {
            anim.SetFloat("Direction_X", 0);

            anim.SetFloat("Direction_Y", 0);
        }
        



    }



    private void OnTriggerEnter(Collider other)
    {
      
      

    }



    private void TreeDelay()
    {
        treeOnce = false;
    }


    private void ItemDelay2()
    {
        itemOn = false;
    }


   



}
