using UnityEngine;

namespace EnemyAI
{
    /// <summary>
    /// Stats shared by all NPCs, stored as an asset.
    /// </summary>
    public class GeneralStats : ScriptableObject
    {
        // Layers of cover objects; CoverLookup is set up with it and they block sight.
        [Tooltip("Layers of cover objects.")]
        public LayerMask coverMask;
        // Layers of other objects that block sight.
        [Tooltip("Layers of obstacles that block sight.")]
        public LayerMask obstacleMask;
        // Height above the NPC's feet that sight rays start from, to see over cover.
        [Tooltip("Height above the NPC's feet that sight rays start from.")]
        public float aboveCoverHeight = 1.5f;
    }
}
