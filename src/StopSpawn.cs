using UnityEngine;

/// <summary>
/// Puts stop obstacles on the road ahead of the player; GameManager.FixedUpdate asks for one now
/// and then. The obstacle's trigger, tagged Stop, must sit two levels below the prefab's root,
/// since the car that hits it destroys the object two levels up.
/// </summary>
public class StopSpawn : MonoBehaviour {

    public GameObject stopObject;

    /// <summary>
    /// The obstacle appears 100 units ahead of the player, facing the way the player faces.
    /// </summary>
    public void SpawnStopObject(GameObject player)
    {
        Vector3 spawnPoint = player.transform.position + player.transform.forward * 100f;
        Instantiate(stopObject, spawnPoint, player.transform.rotation);
    }
}
