/*
 * Tracks an AI car's hit points, destroying asteroids that hit it and then the car itself with a
 * sound and explosion once HP runs out. The car is also removed when the game manager's goalOnce
 * flag is set.
 */
using UnityEngine;

public class AICarHP : MonoBehaviour
{

    private GameObject soundManager;
    private SoundManager soundM;
    public int HP = 100;
    public GameObject effect;

    private GameObject gameManager;
    private GameManager manager;

    void Start()
    {
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();

        soundManager = GameObject.Find("SoundManager");
        soundM = soundManager.GetComponent<SoundManager>();

    }

    void Update()
    {
        if (manager.goalOnce == true)
        {
            Destroy(gameObject);
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Asteroid" || collision.gameObject.tag == "BigAsteroid")
        {
            Destroy(collision.gameObject);
            // Each asteroid hit costs 25, so the default 100 HP takes four hits to reach zero.
            HP -= 25;
            if (HP <= 0)
            {
                soundM.AsteroidDestroy();
                GameObject explosion = Instantiate(effect, transform.position, Quaternion.identity);
                // The explosion clone is removed after 1.8 seconds.
                Destroy(explosion, 1.8f);
                Destroy(gameObject);
            }
        }

        if (collision.gameObject.tag=="Tornado")
        {
            Destroy(collision.gameObject);
        }


    }
}
