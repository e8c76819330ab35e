// Replacement for Realistic Car Controller's dashboard inputs: the component the game looks up on the dashboard canvas.
using UnityEngine;

public class RCC_DashboardInputs : MonoBehaviour
{
}
