// Stand-in for Unity's navigation (plain, no nav mesh): an agent goes straight toward its destination
namespace UnityEngine.AI
{
    /// <summary>
    /// The area parameter is never used in this stub. Unity's NavMeshSurface builds a navigation
    /// mesh from the scene geometry, but here nothing is built.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool hasTarget;

        public float speed = 3.5f;
        public float stoppingDistance;

        public float remainingDistance
        {
            get { return hasTarget ? Vector3.Distance(transform.position, target) : 0f; }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasTarget = true;
            return true;
        }

        void Update()
        {
            if (!hasTarget || remainingDistance <= stoppingDistance)
                return;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }

    public class NavMeshSurface : Behaviour
    {
        public void BuildNavMesh()
        {
        }
    }
}
