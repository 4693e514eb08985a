// Stand-in for Unity's physics and navigation, not Unity's code: boxes that do not turn, contacts
// found by overlap each frame (Host), rays against the boxes, bodies that glide until their drag
// stops them and agents that walk straight to their destination.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal bool IsLive() => this && enabled && gameObject.activeInHierarchy;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Min => transform.position + center - size / 2;
        internal Vector3 Max => transform.position + center + size / 2;

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
            for (int i = 0; i < 3; i++)
            {
                if (min[i] >= otherMax[i] || otherMin[i] >= max[i]) return false;
            }
            return true;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag = 1f;

        /// <summary>An impulse on a body of unit mass.</summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;

        void Update()
        {
            transform.position = transform.position + velocity * Time.deltaTime;
            velocity = velocity * Math.Max(0f, 1f - drag * Time.deltaTime);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest box in front of the origin; a box that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (BoxCollider box in GameObject.all.SelectMany(g => g.components).OfType<BoxCollider>().Where(b => b.IsLive()))
            {
                Vector3 min = box.Min, max = box.Max;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near > far || near < 0 || near > best) continue;
                best = near;
                hitInfo.collider = box;
            }
            return hitInfo.collider != null;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        Vector3 Remaining => hasPath ? new Vector3(destination.x - transform.position.x, 0, destination.z - transform.position.z) : Vector3.zero;
        public float remainingDistance => Remaining.magnitude;

        void Update()
        {
            float step = speed * Time.deltaTime;
            if (isStopped || step <= 0) return;
            Vector3 way = Remaining;
            transform.position = transform.position + (way.magnitude <= step ? way : way.normalized * step);
        }
    }
}
