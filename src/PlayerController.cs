/*
 * Moves the player relative to the main camera with a CharacterController. Each frame it applies
 * its own gravity, keeps x and z within ±1000, swaps the animator controller by camera state, and
 * reads death and lock state from PlayerAction. Holding the trigger with the stick well forward
 * runs at a fixed speed. With the trigger released, any stick input walks at moveSpeed. With no
 * input, Zero2 clears movement.
 */
using UnityEngine;


public class PlayerController : MonoBehaviour
{
    public float moveSpeed;
    public float rotateSpeed;
    public AudioClip footSounds;
    public static bool firstPersonOK;
    public bool walkOK;
    public RuntimeAnimatorController animC1;
    public RuntimeAnimatorController animC2;


    bool stopPlace;
    GameObject player;
    float h;
    float v;
    float r;
    float e;
    GameObject freeCam1;
    Transform camPos;
    Vector3 Camforward;
    Vector3 ido;
    Vector3 ido2;
    Animator anim;
    CharacterController controller;
    AudioSource audioSource;

    bool buttonOnce;
    bool back;

    PlayerAction playerA;
    ThirdPersonCameraWithLockOn.ThirdPersonCamera thirdC;
    bool lockOn;
    ThirdPersonCameraWithLockOn.ThirdPersonCamera.CamStates camstate;

    bool gameStart;
    float water;

    GameObject lockTarget;

    bool battleBegin;

    float gravity = 20;
    float fallSpeed;

    GameObject battleCamera;

    bool runOK;
    bool dataOn;

    bool onPanel;

    GameObject gameManager;
    bool eatMush;
    GameManager manager;

    // Use this for initialization
    void Awake()
    {

        // Needs an object named GameManager with a GameManager component and a MainCamera-tagged
        // object carrying ThirdPersonCamera, or later lines throw.
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();

        battleCamera = GameObject.Find("BattleCamera");
        playerA = GetComponent<PlayerAction>();
        player = GameObject.FindGameObjectWithTag("Player");
        controller = GetComponent<CharacterController>();
        freeCam1 = GameObject.FindGameObjectWithTag("MainCamera");
        anim = GetComponent<Animator>();

        // 操作カメラをアクティブにする
        freeCam1.SetActive(true);

        // メインカメラのTransformを参照
        camPos = freeCam1.transform;


        // 重力
        ido = new Vector3(0, 0, 0);
        controller.Move(ido * Time.deltaTime);

        audioSource = GetComponent<AudioSource>();

        thirdC = freeCam1.GetComponent<ThirdPersonCameraWithLockOn.ThirdPersonCamera>();
    }


    void Start()
    {



    }

    public bool InRunning()
    {
        return runOK;
    }

    // Update is called once per frame
    void Update()
    {


        h = Input.GetAxisRaw("Horizontal3");
        v = Input.GetAxisRaw("Vertical3");

        firstPersonOK = true;

        if (!controller.isGrounded)
        {   // 着地していなかったら、下方向のDrection_yに加算しながらプレイヤーを下方向へ移動させる処理
            // Downward speed keeps growing while airborne at 20 units/s²; it is kept apart from ido,
            // which movement and Zero2 overwrite, so the walk below alone moves sideways. Landing
            // resets it.
            fallSpeed = fallSpeed - gravity * Time.deltaTime;
            controller.Move(Vector3.up * fallSpeed * Time.deltaTime);
        }
        else
        {
            // Landing restarts the fall from zero and makes the Rigidbody kinematic on every
            // grounded frame.
            fallSpeed = 0;
            GetComponent<Rigidbody>().isKinematic = true;
        }

        // playerの位置を取得
        Vector3 pos = transform.position;

        // 座標のxの値を-1000〜1000の間に収める
        pos.x = Mathf.Clamp(pos.x, -1000f, 1000f);

        // 座標のzの値を-1000〜1000の間に収める
        pos.z = Mathf.Clamp(pos.z, -1000f, 1000f);

        // 指定の座標にキャラクターを移動させる
        transform.position = pos;

        bool death = playerA.DeathTrue();

        lockOn = playerA.LockStatus();

        camstate = thirdC.CamS();

        lockTarget = thirdC.LockTarget();

        // Cameraのステータスとして
        // 通常(Behind)ならアニメーションをアニメーション①に
        // それ以外ならアニメーション②に変更する
        if (camstate == ThirdPersonCameraWithLockOn.ThirdPersonCamera.CamStates.Behind)
        {
            anim.runtimeAnimatorController = animC1;
        }
        else
        {
            anim.runtimeAnimatorController = animC2;
        }


        // Running needs the trigger axis above 0 and forward stick above 0.5, e.g. v 0.4 with the
        // trigger held does not run. Speed is a fixed 1.5 times the input, not moveSpeed.
        if (Input.GetAxisRaw("L_R_Trigger") > 0 && v > 0.5f)
        {
            runOK = true;
            anim.applyRootMotion = true;
            anim.SetFloat("Direction_X", h);
            anim.SetBool("Run", true);

            // Camera forward with height removed and renormalized, so pitch does not slow
            // movement: (0,-0.707,0.707) becomes (0,0,1).
            Camforward = Vector3.Scale(camPos.forward, new Vector3(1f, 0, 1f)).normalized;

            ido = (v * Camforward * 1.5f) + (h * camPos.right * 1.5f);
            Vector3 ido3 = ido;
            // Move is skipped while the controller is disabled.
            if (controller.enabled)
            {
                controller.Move(ido * Time.deltaTime);

            }
            if (ido3 != Vector3.zero)
            {
                Quaternion rot = Quaternion.LookRotation(ido3);
                // Slerp by deltaTime times rotateSpeed turns the body gradually toward the move
                // direction.
                transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotateSpeed);
            }
        }
        else
        {
            runOK = false;
            anim.SetBool("Run", false);
        }

        // Walking needs the trigger fully released, so a partly held trigger with forward at or
        // below 0.5 neither runs nor walks.
        if (Input.GetAxisRaw("L_R_Trigger") == 0)
        {
            runOK = false;
            anim.applyRootMotion = true;
            // && binds before ||, so any stick input moves the player while alive.
            if (h != 0 && !death || v != 0 && !death)
            {
                walkOK = true;
                anim.SetFloat("Direction_X", h);
                anim.SetFloat("Direction_Y", v);

                Camforward = Vector3.Scale(camPos.forward, new Vector3(1f, 0, 1f)).normalized;

                ido = (v * Camforward * moveSpeed) + (h * camPos.right * moveSpeed);
                // ido2 copies the walk vector for facing. Zero2 clears only ido, so the body keeps
                // turning toward the last walk direction after the stick is released.
                ido2 = (v * Camforward * moveSpeed) + (h * camPos.right * moveSpeed);


                if (controller.enabled)
                {
                    controller.Move(ido * Time.deltaTime);
                }
            }
            if (firstPersonOK)
            {
                Vector3 ido4 = ido2;
                if (ido4 != Vector3.zero)
                {
                    Quaternion rot = Quaternion.LookRotation(ido4);
                    transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotateSpeed);
                }
            }

        }
        // Frames without stick input clear movement through Zero2 and report a stop through
        // StopOK.
        if (h == 0 && v == 0)
        {
            stopPlace = true;

            Zero2();
        }
        else
        {
            stopPlace = false;
        }
    }

    public bool StopOK()
    {
        return stopPlace;
    }

    public bool RunOK()
    {
        return runOK;
    }

    void ButtonDelay()
    {
        buttonOnce = false;
    }

    public void FootP()
    {
        // Plays at the player's position at volume 0.3 through a temporary source.
        AudioSource.PlayClipAtPoint(footSounds, this.transform.position, 0.3f);
    }

    public void FootP2()
    {
        audioSource.volume = 0.3f;
        audioSource.PlayOneShot(footSounds);
        audioSource.volume = 0.3f;
    }

    public void Zero()
    {
        // Keeps only the yaw, e.g. Euler (10,90,5) becomes (0,90,0).
        transform.rotation = Quaternion.Euler(0, transform.localEulerAngles.y, 0);
        ido = Vector3.zero;
        walkOK = false;
        anim.SetFloat("Walk", 0f);
        anim.SetFloat("WalkB", 0f);
    }

    public void Zero2()
    {
        ido = Vector3.zero;
        walkOK = false;
        // Direction parameters are reset only on the object tagged Player.
        if (gameObject.tag == "Player")
        {
            anim.SetFloat("Direction_X", 0);
            anim.SetFloat("Direction_Y", 0);
        }
    }

}
