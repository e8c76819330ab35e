using UnityEngine;

/// <summary>
/// Damage indicator of the player, added by SimplePlayerHealth.Start. Setup keeps the canvas the
/// indicators go on, the indicator prefab, how fast they fade and the player they point from.
/// </summary>
public class HurtHUD : MonoBehaviour
{
    Transform canvas;               // The UI canvas the indicators are placed on.
    GameObject hurtPrefab;          // A prefab with UI elements for indicating damage.
    float decayFactor;              // How fast an indicator fades.
    Transform player;               // The player the indicators point from.

    public void Setup(Transform canvas, GameObject hurtPrefab, float decayFactor, Transform player)
    {
        this.canvas = canvas;
        this.hurtPrefab = hurtPrefab;
        this.decayFactor = decayFactor;
        this.player = player;
    }
}
