/*
 * Drives the player car along negative z from input. It keeps a scalar speed and writes it into
 * the Rigidbody's z velocity, and it ties the engine loop's pitch and volume to that speed. Start
 * finds the managers by name and the main camera by tag. Each Update caps speed at 450 and awards
 * score while capped. It moves the car forward when it falls too far behind the camera, then
 * applies accelerate or brake input.
 */
using UnityEngine;

public class CarMove : MonoBehaviour
{
    int model_num = 3;
    float width = 6000;
    Rigidbody rb;
    float accelCounter;

    GameObject carCamera;

    GameObject soundManager;
    SoundManager soundM;

    AudioSource run_audio;
    public AudioClip runSound;
    public float max_rate = 3.0f;
    public float min_rate;
    public float speed;

    GameObject gameManager;
    GameManager manager;
    int scoreCount;
    bool scoreGet;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();

        run_audio = GetComponent<AudioSource>();
        run_audio.clip = runSound;
        run_audio.loop = true;
        run_audio.Play();

        soundManager = GameObject.Find("SoundManager");
        soundM = soundManager.GetComponent<SoundManager>();

        rb = GetComponent<Rigidbody>();
        carCamera = GameObject.FindGameObjectWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {
        // These two clamps keep 0 ≤ min_rate ≤ max_rate ≤ 5 even if the Inspector sets them out of
        // order.
        min_rate = Mathf.Clamp(min_rate, 0.0f, max_rate);
        max_rate = Mathf.Clamp(max_rate, min_rate, 5.0f);

        // speed/840 maps the 450 cap to about 0.54, so with min 0 and max 3 the pitch tops out
        // near 1.61.
        float rate = speed / 150 / 5.6f;
        run_audio.pitch = Mathf.Lerp(min_rate, max_rate, rate);
        // Volume falls 0.05 each frame and Accel puts it back to 0.2, so with no throttle the
        // engine goes silent in four frames.
        run_audio.volume = Mathf.Max(0, run_audio.volume - 0.05f);

        // With 6000 × 3, distance is 18000. Once the car is more than 9000 below the camera's z,
        // it jumps 18000 along z.
        float distance = width * model_num;
        Vector3 my = transform.position;
        Vector3 cam = carCamera.transform.position;
        if (my.z + distance / 2 < cam.z)
        {
            my.z = my.z + distance;
            transform.position = my;
        }

        if (speed > 450)
        {
            speed = 450;
            scoreCount = scoreCount + 1;
            // scoreGet keeps ScoreUp to once in each window where timeRemain mod 50 floors to 0.
            if (Mathf.FloorToInt(manager.timeRemain % 50) == 0 && !scoreGet)
            {
                scoreGet = true;
                manager.ScoreUp();
            }
            else if (Mathf.FloorToInt(manager.timeRemain % 50) != 0)
            {
                scoreGet = false;
            }   
        }

        // The trigger and the stick each call Accel, so holding both accelerates twice in one
        // frame.
        if (Input.GetAxisRaw("L_R_Trigger") > 0)
            {
                Accel();
            }
        //　UP
        if (Input.GetAxisRaw("Vertical") > 0)
        {
            Accel();
        }
        // Down
        if (Input.GetAxisRaw("L_R_Trigger") < 0 || (Input.GetAxisRaw("L_R_Trigger") == 0 && Input.GetAxisRaw("Vertical") <= 0 && speed > 0))
        {
            // Also runs with the trigger and the stick released, so coasting sheds 5 speed per frame.
            Brake();
        }

        
    }

    void Accel()
    {
        accelCounter++;
        // Below 50, each call adds 0.2, so about 250 calls are needed to reach 50. After that each
        // call adds 3, so about 134 more reach 450.
        if (speed < 50)
        {
            run_audio.volume = 0.2f;
            speed += 0.2f;
            // The velocity is negative, so forward travel runs toward decreasing z.
            rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, -speed);
        }
        else
        {
            run_audio.volume = 0.2f;
            speed += 3;
            rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, -speed);
        }

        
    }

    void Brake()
    {
        soundM.Brake();
        speed -= 5;
        if (speed < 0)
        {
            soundM.Stop();
            speed = 0;
        }

        rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, -speed);
    }

    /// <summary>
    /// Stops the engine loop as well as the car. Update still sets its pitch and volume each frame.
    /// </summary>
    public void SpeedZero()
    {
        speed = 0;
        rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, -speed);
        run_audio.Stop();
    }
}
