using UnityEngine;

namespace EnemyAI
{
    /// <summary>
    /// Base for state transition decisions stored as assets; StateController.TransitionToState
    /// takes the one that asked for the transition.
    /// </summary>
    public abstract class Decision : ScriptableObject
    {
    }
}
