/*
 * Moves a character with a CharacterController relative to the main camera's flattened forward and
 * right axes, adds a downward pull each frame, and keeps the body inside a square of ±450 units on
 * x and z. Each Update reads raw axes, asks the ThirdPersonCamera for its state, and branches. In
 * Behind mode it sets the Walk/WalkB animator floats and turns the body toward the walk direction.
 * In LockOn mode it sets the Direction_X/Direction_Y floats and does not rotate the body. When
 * both axes are zero, Zero or Zero2 clears the velocity and the animator floats. Awake expects an
 * object named GameManager and a MainCamera-tagged camera carrying ThirdPersonCamera, and later
 * code uses them without checks.
 */
using UnityEngine;
using UnityEngine.UI;
using ThirdPersonCameraWithLockOn;

public class PlayerController2 : MonoBehaviour
{
    public float moveSpeed;
    /// <summary>
    /// Downward acceleration in units per second squared, applied as gravity × deltaTime each
    /// frame; at 60 fps that is 25 units per second added per frame.
    /// </summary>
    private float gravity = 1500f;
    public float rotateSpeed;
    public AudioClip footSounds;
    /// <summary>
    /// Static, so it is shared by every instance; Update sets it to true each frame, so the facing
    /// block in Behind mode runs every frame.
    /// </summary>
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
    /// <summary>
    /// Velocity in units per second; its y part carries the fall, x and z the walk.
    /// </summary>
    private Vector3 ido;
    /// <summary>
    /// Holds the horizontal walk vector for facing only; Zero does not clear it, so it keeps the
    /// last walk direction after input stops.
    /// </summary>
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

    // Start is called before the first frame update
    void Awake()
    {
        // If no object has this name, the GetComponent call on the next line throws.
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();

        player = GameObject.FindGameObjectWithTag("Player");
        controller = GetComponent<CharacterController>();
        freeCam1 = GameObject.FindGameObjectWithTag("MainCamera");
        anim = GetComponent<Animator>();
        freeCam1.SetActive(true);

        camPos = freeCam1.transform;
        ido = Vector3.zero;

        audioSource = GetComponent<AudioSource>();

        thirdC = freeCam1.GetComponent<ThirdPersonCamera>();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Raw axes skip input smoothing, so key input jumps straight between -1, 0 and 1.
        h = Input.GetAxisRaw("Horizontal");
        v = Input.GetAxisRaw("Vertical");
        r = Input.GetAxisRaw("Horizontal2");

            
            firstPersonOK = true;

            //重力計算
            
            ido.y -= gravity * Time.deltaTime;
            // ido.y keeps growing until ido is rebuilt from input or reset by Zero or Zero2. Only
            // the fall moves here; the walk below moves sideways once.
            if (controller.enabled)
            {
                controller.Move(Vector3.up * ido.y * Time.deltaTime);
            }

            Vector3 pos = transform.position;
            // Writes the position straight to the transform, outside the controller's collision,
            // e.g. x = 460 becomes 450.
            pos.x = Mathf.Clamp(pos.x, -450.0f, 450.0f); 
            pos.z = Mathf.Clamp(pos.z, -450.0f, 450.0f);
            transform.position = pos;

            camstate = thirdC.CamS();

            if (camstate == ThirdPersonCamera.CamStates.Behind)
            {

                if (h != 0 || v != 0)
                {
                    walkOK = true;

                    // The ±0.1 thresholds ignore tiny stick drift; v is applied after h, so with h
                    // = 1 and v = 0.5, Walk ends up at 0.5.
                    if (h > 0.1)
                    {
                        anim.SetFloat("Walk", h);
                    }
                    if (v > 0.1)
                    {
                        anim.SetFloat("Walk", v);
                    }
                    if (h < -0.1)
                    {
                        anim.SetFloat("WalkB", h);
                    }
                    if (v < -0.1)
                    {
                        anim.SetFloat("WalkB", v); ;
                    }

                    // Scaling by (1,0,1) drops camera pitch before normalizing, so a forward of
                    // (0,-0.6,0.8) becomes (0,0,1) and looking down does not slow the walk.
                    Camforward = Vector3.Scale(camPos.forward, new Vector3(1, 0, 1)).normalized;

                    // Diagonals are not normalized, so h = v = 1 gives about 1.41 × moveSpeed.
                    ido = v * Camforward * moveSpeed + h * camPos.right * moveSpeed;
                    ido2 = v * Camforward * moveSpeed + h * camPos.right * moveSpeed;
                    // Rebuilding ido discards the accumulated fall, so while walking the downward
                    // speed is only one frame of gravity.
                    ido.y -= gravity * Time.deltaTime;
                    controller.Move(ido * Time.deltaTime);

                }


                if (firstPersonOK)
                {
                    
                    
                    camPos = freeCam1.transform;
                    Vector3 newDirection = ido2;
                    // LookRotation needs a nonzero vector; the check also covers the first frames,
                    // before any walk has set ido2.
                    if (newDirection != Vector3.zero)
                    {
                        transform.rotation = Quaternion.LookRotation(newDirection);
                    }

                    
                    freeCam1.SetActive(true);

                }

                if (h == 0 && v == 0)
                {
                    Zero();

                }

            }

        // ido is rebuilt from input relative to the camera here too; Zero2 resets it when idle.
        if (camstate == ThirdPersonCamera.CamStates.LockOn)
        {
            lockTarget = thirdC.LockTarget();

            if (h != 0 || v != 0)
            {
                walkOK = true;

                // Raw axis values feed the blend parameters directly, so strafing and backing up
                // pick their own animations.
                anim.SetFloat("Direction_X", h);

                anim.SetFloat("Direction_Y", v);

                Camforward = Vector3.Scale(camPos.forward, new Vector3(1, 0, 1)).normalized;
                ido = v * Camforward * moveSpeed + h * camPos.right * moveSpeed;
                ido.y -= gravity * Time.deltaTime;
                // Skips moving while the controller is switched off.
                if (controller.enabled)
                {
                    controller.Move(ido * Time.deltaTime);
                }

            }

            if (h == 0 && v == 0)
            {
                Zero2();

            }

        }
      



        }

   
    void ButtonDelay()
    {
        buttonOnce = false;
    }

    public void FootP()
    {
        // PlayClipAtPoint plays on a temporary source at this position, so the step sound stays
        // where it started even as the character moves on.
        AudioSource.PlayClipAtPoint(footSounds, transform.position, 0.6f);
    }


    public void Zero()
    {
        // Keeps only the yaw, removing any pitch or roll.
        transform.rotation = Quaternion.Euler(0, transform.localEulerAngles.y, 0);
        ido = Vector3.zero;
        // With ido reset, the idle fall is one frame of gravity: at 60 fps, -25 units per second,
        // or about 0.42 units for that frame.
        ido.y -= gravity * Time.deltaTime;
        controller.Move(ido * Time.deltaTime);
        walkOK = false;
        anim.SetFloat("Walk", 0);
        anim.SetFloat("WalkB", 0);

    }

    /// <summary>
    /// Counterpart of Zero for lock-on: it keeps the rotation and zeroes the directional blend
    /// parameters.
    /// </summary>
    public void Zero2()
    {

        ido = Vector3.zero;
        ido.y -= gravity * Time.deltaTime;
        if (controller.enabled)
        {
            controller.Move(ido * Time.deltaTime);
        }
        walkOK = false;

        anim.SetFloat("Direction_X", 0);

        anim.SetFloat("Direction_Y", 0);



    }

  


}
