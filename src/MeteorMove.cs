/*
 * Moves a meteor toward a point picked once, at spawn, ahead of and just below the player's car.
 * When the meteor hits a road or border, it plays a sound, leaves an explosion and removes itself.
 */
using UnityEngine;

public class MeteorMove : MonoBehaviour
{
    GameObject player;
    private GameObject soundManager;
    private SoundManager soundM;
    private int meteorDistance;
    private float meteorSpeed;
    private float meteorDestroy;
    private CarSoundControl carS;
    public GameObject effect;






    public Vector3 meteorPoint;
    // Start is called before the first frame update
    void Start()
    {
        // Big asteroids are destroyed after 0.1 s on impact and the others after 0.2 s.
        if (this.gameObject.tag == "BigAsteroid")
        {
            meteorDistance = 7;
            meteorSpeed = 0;
            meteorDestroy = 0.1f;
        }
        else
        {
            meteorDistance = 5;
            meteorSpeed = 0;
            meteorDestroy = 0.2f;
        }
        soundManager = GameObject.Find("SoundManager");
        soundM = soundManager.GetComponent<SoundManager>();
        // Uses the first player found among the tags Player1 to Player5.
        player = GameObject.FindWithTag("Player1");
        if (player == null)
        {
            player = GameObject.FindWithTag("Player2");
        }
        if (player == null)
        {
            player = GameObject.FindWithTag("Player3");
        }
        if (player == null)
        {
            player = GameObject.FindWithTag("Player4");
        }
        if (player == null)
        {
            player = GameObject.FindWithTag("Player5");
        }
        carS = player.GetComponent<CarSoundControl>();
        int nowpos = Random.Range(-13, 14);
        int distance = Random.Range(25, 30);
        float spe = Random.Range(2.8f, 4.0f);
        // The forward term reduces to distance + speed/spe. At car speed 60, distance 25 and spe
        // 3, the target is 25 + 20 = 45 units ahead. It is also one unit below the car and 13 to
        // -13 units to the side, so faster cars get targets further ahead.
        meteorPoint = player.transform.position + player.transform.up * -1 + player.transform.right * nowpos + player.transform.forward * (carS.speed - (carS.speed - distance) + (carS.speed / spe));
        meteorSpeed = Random.Range(0.1f, 1.5f);
    }

    // Update is called once per frame
    void Update()
    {
        int t = Random.Range(-13, 14);

        // This term is rolled again every frame, so the step size varies from frame to frame.
        float speed = Random.Range(0.5f, 1.3f);
        // Both random terms are scaled by the frame time, so a meteor falls as fast at any frame
        // rate.
        transform.position = Vector3.MoveTowards(
            transform.position, meteorPoint, (speed + meteorSpeed) * 70.0f * Time.deltaTime
            );
    }

    private void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag == "Road")
        {
            soundM.AsteroidDestroy();
            GameObject explosion = Instantiate(effect, this.transform.position, Quaternion.identity);
            // The explosion is parented to the surface it hit, so it moves with that surface until
            // it is destroyed after 1.9 s.
            explosion.transform.parent = collision.transform;
            Destroy(this.gameObject, meteorDestroy);
            Destroy(explosion, 1.9f);
        }
        if (collision.gameObject.tag == "Border")
        {
            soundM.AsteroidDestroy();
            GameObject explosion = Instantiate(effect, this.transform.position, Quaternion.identity);
            explosion.transform.parent = collision.transform;
            Destroy(this.gameObject, meteorDestroy);
            Destroy(explosion, 1.9f);
        }
    }

}
