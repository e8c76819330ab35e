// Replacement for Realistic Car Controller's AI waypoints container: only named as a field type by the game.
using UnityEngine;

public class RCC_AIWaypointsContainer : MonoBehaviour
{
}
