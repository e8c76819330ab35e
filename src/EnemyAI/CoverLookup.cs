using UnityEngine;

namespace EnemyAI
{
    /// <summary>
    /// Cover spot search shared by all NPCs, on the "GameController" object. StateController sets it
    /// up once, with the first NPC's cover layers.
    /// </summary>
    public class CoverLookup : MonoBehaviour
    {
        // Layers of the cover objects.
        LayerMask coverMask;

        public void Setup(LayerMask coverMask)
        {
            this.coverMask = coverMask;
        }
    }
}
