/*
 * Abstract ScriptableObject action run on a StateController; OnEnableAction does nothing unless
 * overridden.
 */
using UnityEngine;

namespace EnemyAI
{
	public abstract class Action : ScriptableObject
	{
        public abstract void Act(StateController controller);
        public virtual void OnEnableAction(StateController controller) { }
    }
}
