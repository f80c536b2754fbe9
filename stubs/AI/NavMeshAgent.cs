// Stand-in for Unity's NavMeshAgent: while enabled it walks straight to its destination, stopping short by stoppingDistance.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3? destination;

        public float remainingDistance => destination == null ? 0f : Vector3.Distance(transform.position, destination.Value);

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Move()
        {
            float step = Math.Min(speed * Time.deltaTime, remainingDistance - stoppingDistance);
            if (step > 0)
            {
                transform.position += (destination.Value - transform.position).normalized * step;
            }
        }
    }
}
