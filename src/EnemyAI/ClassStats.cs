using UnityEngine;

namespace EnemyAI
{
    /// <summary>
    /// Stats of one NPC class, stored as an asset.
    /// </summary>
    public class ClassStats : ScriptableObject
    {
    }
}
