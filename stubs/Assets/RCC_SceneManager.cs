// Replacement for Realistic Car Controller's scene manager: tells which car controller the player drives.
using UnityEngine;

public class RCC_SceneManager
{
    static readonly RCC_SceneManager instance = new RCC_SceneManager();
    static readonly string[] playerTags = { "Player1", "Player2", "Player3", "Player4", "Player5" };

    public static RCC_SceneManager Instance
    {
        get { return instance; }
    }

    // The enabled controller of the active player car (tags "Player1".."Player5", looked up in that
    // order), or null when there is none.
    public RCC_CarControllerV3 activePlayerVehicle
    {
        get
        {
            foreach (string playerTag in playerTags)
            {
                GameObject car = GameObject.FindGameObjectWithTag(playerTag);
                if (car == null)
                {
                    continue;
                }
                RCC_CarControllerV3 controller = car.GetComponent<RCC_CarControllerV3>();
                if (controller != null && controller.enabled)
                {
                    return controller;
                }
            }
            return null;
        }
    }
}
