/*
 * Spawns crate prefabs 115 units ahead of the first Player-tagged object, one unit up, and shifted
 * sideways by a whole number from -4 to 3. Each frame rolls 0–799, and a spawn needs a roll under
 * 10 while the floored elapsed time modulo 5 is 0, which is the first second of every five.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CrateSpawn : MonoBehaviour {

	Vector3 spawnPoint;
	float counter;
	int crateRoll;

	GameObject player;

	public GameObject crate;

	bool crateBorn;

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
		counter = counter + Time.deltaTime;
		int random = Random.Range (-4, 4);
		crateRoll = Random.Range (0, 800);
		spawnPoint = player.transform.position + player.transform.up + player.transform.right * random + player.transform.forward * 115f;
		if (Mathf.FloorToInt (counter % 5) == 0 && crateRoll < 10 && crateBorn == false)
		{
			Instantiate (crate, spawnPoint, Quaternion.identity);
			// crateBorn is cleared on any frame that does not spawn, so it only blocks the very
			// next frame.
			crateBorn = true;
		}
		else
		{
			crateBorn = false;
		}
	}
}
