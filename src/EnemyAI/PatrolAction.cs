using System.Collections.Generic;
using UnityEngine;

namespace EnemyAI
{
    /// <summary>
    /// Walks the NPC along its patrol route (StateController.patrolWayPoints) through its
    /// NavMeshAgent: it heads for the point at waypointIndex and, once there, moves on to the next,
    /// going back to the first after the last. The asset must be named "PatrolAction", as
    /// StateController checks that name.
    /// </summary>
    public class PatrolAction : Action
    {
        public override void Act(StateController controller)
        {
            Patrol(controller);
        }

        private void Patrol(StateController controller)
        {
            List<Transform> wayPoints = controller.patrolWayPoints;
            // No "Dummy" points: nowhere to go.
            if (wayPoints.Count == 0)
                return;
            // The route is rebuilt shorter after PatrolStart, so start it over.
            if (controller.waypointIndex >= wayPoints.Count)
            {
                controller.waypointIndex = 0;
            }

            controller.nav.SetDestination(wayPoints[controller.waypointIndex].position);
            if (controller.nav.remainingDistance <= controller.nav.stoppingDistance)
            {
                controller.waypointIndex = (controller.waypointIndex + 1) % wayPoints.Count;
            }
        }
    }
}
