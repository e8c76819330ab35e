using UnityEngine;

namespace EnemyAI
{
    /// <summary>
    /// Alert source that NPCs hear through StateController.AlertCallback.
    /// </summary>
    public class AlertManagement : MonoBehaviour
    {
    }
}
