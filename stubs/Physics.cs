// Stand-in for Unity's physics and navigation (not Unity's code): axis-aligned boxes, rays,
// trigger and collision messages, plain rigidbody and character-controller motion, and a
// NavMeshAgent that walks straight to its destination.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 Center => Vector3.zero;
        internal virtual Vector3 Size => Vector3.one;
        /// <summary>
        /// The box stays axis-aligned and ignores the object's rotation and scale, while Unity's
        /// colliders turn and scale with their object.
        /// </summary>
        internal Vector3 Min => transform.position + Center - Size * 0.5f;
        internal Vector3 Max => transform.position + Center + Size * 0.5f;
        internal bool Live => enabled && !destroyed && go.Live;
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parentTr)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 Center => center;
        internal override Vector3 Size => size;
    }

    /// <summary>A placeholder unit box: there are no meshes here.</summary>
    public class MeshCollider : Collider
    {
        public bool convex;
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        Vector3 frameMotion, lastVelocity;
        internal override Vector3 Center => center;
        /// <summary>
        /// This is a box as wide as the capsule and as tall as its height, while Unity's
        /// CharacterController is a capsule.
        /// </summary>
        internal override Vector3 Size => new Vector3(radius * 2, height, radius * 2);

        /// <summary>Last frame's motion per second.</summary>
        public Vector3 velocity => lastVelocity;

        public void Move(Vector3 motion)
        {
            // The object moves the whole motion without any collision test and the method returns
            // nothing, while Unity's Move slides along colliders and returns CollisionFlags.
            transform.position = transform.position + motion;
            frameMotion = frameMotion + motion;
        }

        internal void EndFrame()
        {
            lastVelocity = Time.deltaTime > 0 ? frameMotion / Time.deltaTime : Vector3.zero;
            frameMotion = Vector3.zero;
        }

        /// <summary>Its bottom lies within 0.1 above the top of a solid collider under it, or inside it.</summary>
        public bool isGrounded
        {
            get
            {
                Vector3 min = Min, max = Max;
                foreach (var c in Physics.Colliders())
                {
                    if (c == this || c.isTrigger || c.transform.root == transform.root) continue;
                    Vector3 cMin = c.Min, cMax = c.Max;
                    if (min.x > cMax.x || max.x < cMin.x || min.z > cMax.z || max.z < cMin.z) continue;
                    if (min.y <= cMax.y + 0.1f && min.y >= cMin.y) return true;
                }
                return false;
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;

        public void AddForce(Vector3 force) => velocity = velocity + force * Time.fixedDeltaTime / mass;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() => touching.Clear();

        internal static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (var go in EngineHost.objects)
                if (go.Live)
                    foreach (var c in go.components)
                        if (c is Collider col && col.enabled && !col.destroyed) list.Add(col);
            return list;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (var c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (Hit(c.Min, c.Max, origin, dir, best, out float dist, out Vector3 normal))
                {
                    best = dist;
                    found = true;
                    hitInfo = new RaycastHit { point = origin + dir * dist, normal = normal, distance = dist, collider = c };
                }
            }
            return found;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
            => Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);

        /// <summary>Slab test; a box that holds the origin, or lies behind it, is not hit, as in Unity.</summary>
        static bool Hit(Vector3 min, Vector3 max, Vector3 o, Vector3 d, float maxDist, out float dist, out Vector3 normal)
        {
            dist = 0; normal = Vector3.zero;
            if (o.x > min.x && o.x < max.x && o.y > min.y && o.y < max.y && o.z > min.z && o.z < max.z) return false;
            float tMin = 0, tMax = maxDist;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            int axis = -1; float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return false;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                float near = Mathf.Min(t1, t2), far = Mathf.Max(t1, t2);
                if (near > tMin) { tMin = near; axis = i; sign = ds[i] > 0 ? -1 : 1; }
                tMax = Mathf.Min(tMax, far);
                if (tMin > tMax) return false;
            }
            if (tMax <= 1e-6f) return false;
            dist = tMin;
            if (axis >= 0) normal = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
            return true;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
            return aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;
        }

        static bool Moves(Collider c) => c is CharacterController || c.attachedRigidbody != null;
        static bool Dynamic(Collider c) => c.attachedRigidbody is Rigidbody rb && !rb.isKinematic;

        /// <summary>One fixed step: move rigidbodies, then send trigger and collision messages.</summary>
        internal static void Step()
        {
            foreach (var go in EngineHost.objects.ToArray())
                if (go.Live && go.GetComponent<Rigidbody>() is Rigidbody rb && !rb.isKinematic)
                {
                    if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0, -9.81f * Time.fixedDeltaTime, 0);
                    // Bodies pass straight through other colliders, while Unity's solver stops and
                    // separates them at contacts.
                    go.transform.position = go.transform.position + rb.velocity * Time.fixedDeltaTime;
                }
            var all = Colliders();
            touching.RemoveWhere(p => !p.Item1.Live || !p.Item2.Live);
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.transform.root == b.transform.root) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (trigger ? !(Moves(a) || Moves(b)) : !(Dynamic(a) || Dynamic(b))) continue;
                    var pair = (a, b);
                    bool overlap = Overlap(a, b);
                    if (overlap && touching.Add(pair))
                    {
                        if (trigger) { Send(a, b, "OnTriggerEnter"); }
                        else
                        {
                            EngineHost.SendTo(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
                            EngineHost.SendTo(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
                        }
                    }
                    else if (!overlap && touching.Remove(pair) && trigger) Send(a, b, "OnTriggerExit");
                }
        }

        static void Send(Collider a, Collider b, string message)
        {
            EngineHost.SendTo(a.gameObject, message, b);
            if (b.Live || message == "OnTriggerExit") EngineHost.SendTo(b.gameObject, message, a);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public float acceleration = 8;
        public Vector3 destination;
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            // This always returns true and never checks that the target can be reached, while
            // Unity's returns false when the path request fails.
            return true;
        }

        /// <summary>
        /// Each frame: straight toward the destination on the ground plane, facing the way. It ends
        /// inside stoppingDistance by its braking distance, as a braking agent does.
        /// </summary>
        internal void Tick()
        {
            if (!hasDestination) return;
            Vector3 to = destination - transform.position;
            to.y = 0;
            float distance = to.magnitude;
            float stop = Mathf.Max(0, stoppingDistance - speed * speed / (2 * acceleration));
            if (distance <= stop || distance < 1e-4f) return;
            // The agent moves at full speed from the first frame, and acceleration only sets the
            // stop margin, while Unity's agent speeds up at that rate.
            float step = Mathf.Min(speed * Time.deltaTime, distance - stop);
            transform.position = transform.position + to.normalized * step;
            // The agent faces its heading at once, while Unity's agent turns at its angularSpeed.
            transform.rotation = Quaternion.LookRotation(to.normalized);
        }
    }
}
