using UnityEngine;

namespace EnemyAI
{
    /// <summary>
    /// The NPC's animation controller; StateController adds it and sets the Animator flags
    /// "Strafe" and "Aim" through anim.
    /// </summary>
    public class EnemyAnimation : MonoBehaviour
    {
        // The NPC's Animator.
        [HideInInspector]
        public Animator anim;

        void Awake()
        {
            anim = GetComponent<Animator>();
        }
    }
}
