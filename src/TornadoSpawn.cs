using UnityEngine;

/// <summary>
/// Spawns tornados ahead of the player, as CrateSpawn does crates. The tornado prefab's trigger is
/// tagged "tornado"; a car that enters it loses time and destroys it.
/// </summary>
public class TornadoSpawn : MonoBehaviour {

    GameObject player;

    public GameObject tornado;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player1");
        if(player == null)
        {
            player = GameObject.FindGameObjectWithTag ("Player2");
        }

        if(player == null)
        {
            player = GameObject.FindGameObjectWithTag ("Player3");
        }

        if(player == null)
        {
            player = GameObject.FindGameObjectWithTag ("Player4");
        }

        if(player == null)
        {
            player = GameObject.FindGameObjectWithTag ("Player5");
        }
    }

    // Update is called once per frame
    void Update () {
        // A 1 in 600 chance per frame: at 60 frames a second, about one tornado every 10 seconds.
        if (Random.Range (0, 600) == 0)
        {
            // Like the crates: 115 units ahead and one unit up, in a random lane from -4 to 3.
            int random = Random.Range (-4, 4);
            Vector3 spawnPoint = player.transform.position + player.transform.up + player.transform.right * random + player.transform.forward * 115f;
            Instantiate (tornado, spawnPoint, Quaternion.identity);
        }
    }
}
