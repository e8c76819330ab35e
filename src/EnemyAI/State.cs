using UnityEngine;

namespace EnemyAI
{
    /// <summary>
    /// One state of the NPC state machine, stored as an asset. StateController runs DoActions each
    /// frame (only while the first action is named "PatrolAction") and OnEnableActions from its
    /// Awake.
    /// </summary>
    public class State : ScriptableObject
    {
        // Actions to run in this state, in order.
        [Tooltip("Actions to run in this state, in order.")]
        public Action[] actions;
        // Color of the sphere StateController draws above the NPC in the scene view.
        [Tooltip("Color of the state gizmo in the scene view.")]
        public Color sceneGizmoColor;

        // Runs every action's Act.
        public void DoActions(StateController controller)
        {
            for (int i = 0; i < actions.Length; i++)
            {
                actions[i].Act(controller);
            }
        }

        // Runs every action's OnEnableAction.
        public void OnEnableActions(StateController controller)
        {
            for (int i = 0; i < actions.Length; i++)
            {
                actions[i].OnEnableAction(controller);
            }
        }
    }
}
