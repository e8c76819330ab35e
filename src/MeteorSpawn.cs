/*
 * Spawns meteors ahead of the player's car each frame, on a random roll. Each frame a number from
 * 0 to meteorCount - 1 is drawn. Below 10, a meteor comes from all but the last two prefabs. From
 * 11 to 14, it comes from any prefab, but only once the score is above 1500.
 */
using UnityEngine;

public class MeteorSpawn : MonoBehaviour
{
    private Vector3 spawnPoint;
    private Vector3 sPoint;
    private GameObject player;
    private AudioSource audioSource;
    public AudioClip meteorFall;
    public int meteorCount;
    public GameObject[] meteor;
    private GameObject gameManager;
    private GameManager manager;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.Find("GameManager");
        manager = gameManager.GetComponent<GameManager>();
        audioSource = this.GetComponent<AudioSource>();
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
    }

    // Update is called once per frame
    void Update()
    {
        //生成頻度
        int spawnNumber = Random.Range(0, meteorCount);
        // The spawn point is 250 units ahead, 60 to 89 units up and 20 to 19 units to the side.
        int nowpos = Random.Range(-20, 20);
        int height = Random.Range(60, 90);
        // The integer upper bound is exclusive, so the last two prefabs are left out here.
        // meteorNumber2 below can pick any prefab.
        int meteorNumber = Random.Range(0, meteor.Length - 2);
        int meteorNumber2 = Random.Range(0, meteor.Length);
        spawnPoint = player.transform.position + player.transform.up * height + player.transform.right * nowpos + player.transform.forward * 250;

        // With meteorCount 100, this gives about a 10% chance per frame. A larger meteorCount
        // makes spawns rarer, and a draw of exactly 10 or of 15 and above spawns nothing.
        if (spawnNumber < 10)
        {
            audioSource.clip = meteorFall;
            audioSource.loop = true;
            audioSource.pitch = 1.0f;
            audioSource.Play();
            Instantiate(meteor[meteorNumber], spawnPoint, Quaternion.identity);
        }
        if (spawnNumber > 10 && spawnNumber < 15 && manager.score > 1500)
        {
            audioSource.clip = meteorFall;
            // Half pitch marks the second kind of fall.
            audioSource.pitch = 0.5f;
            audioSource.loop = true;
            audioSource.Play();
            Instantiate(meteor[meteorNumber2], spawnPoint, Quaternion.identity);
        }



    }


}
