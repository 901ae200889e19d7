// Stands in for Unity's physics (Physics, colliders, CharacterController, Rigidbody): rays and triggers meet the colliders of the
// active objects, each taken as its world box; nothing is simulated but a CharacterController's moves over a flat ground.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static readonly HashSet<KeyValuePair<Collider, Collider>> s_Touching = new HashSet<KeyValuePair<Collider, Collider>>();

        // The nearest collider box on the mask's layers that the ray enters within maxDistance (none it starts inside).
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default(RaycastHit);
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            foreach (Collider c in Colliders())
            {
                // UseGlobal hits triggers just as Collide does; Unity follows
                // Physics.queriesHitTriggers instead, which is true by default.
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore) continue;
                Bounds b = c.bounds;
                float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
                float near = 0f, far = maxDistance;
                int axis = -1;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (d[i] == 0f)
                    {
                        if (o[i] < min[i] || o[i] > max[i]) far = -1f;
                        continue;
                    }
                    float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                    if (Mathf.Min(t1, t2) > near) { near = Mathf.Min(t1, t2); axis = i; }
                    far = Mathf.Min(far, Mathf.Max(t1, t2));
                }
                if (axis < 0 || near > far || hitInfo.collider != null && near >= hitInfo.distance) continue;
                float[] n = new float[3];
                n[axis] = d[axis] > 0f ? -1f : 1f;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, normal = new Vector3(n[0], n[1], n[2]), distance = near, collider = c };
            }
            return hitInfo.collider != null;
        }
        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(ray, out RaycastHit hit, maxDistance, layerMask, queryTriggerInteraction);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        static IEnumerable<Collider> Colliders()
        {
            foreach (GameObject go in EngineHost.s_Objects.ToArray())
                if (!go.m_Destroyed && go.activeInHierarchy)
                    foreach (Component c in go.m_Components.ToArray())
                        if (c is Collider col && col.enabled && !c.m_Destroyed) yield return col;
        }

        // After each fixed step: a CharacterController or a collider with a Rigidbody whose box overlaps another box, one of the
        // two a trigger, sends OnTriggerEnter (first step), OnTriggerStay, and OnTriggerExit once apart, to both objects.
        internal static void Step()
        {
            List<Collider> all = new List<Collider>(Colliders());
            var touching = new HashSet<KeyValuePair<Collider, Collider>>();
            foreach (Collider a in all)
            {
                if (!(a is CharacterController) && a.GetComponent<Rigidbody>() == null) continue;
                foreach (Collider b in all)
                {
                    if (b.gameObject == a.gameObject || !a.isTrigger && !b.isTrigger || touching.Contains(new KeyValuePair<Collider, Collider>(b, a))) continue;
                    Bounds x = a.bounds, y = b.bounds;
                    if (x.min.x <= y.max.x && y.min.x <= x.max.x && x.min.y <= y.max.y && y.min.y <= x.max.y && x.min.z <= y.max.z && y.min.z <= x.max.z)
                        touching.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            }
            foreach (var p in touching)
            {
                if (!s_Touching.Contains(p)) Send(p, "OnTriggerEnter");
                if (p.Key && p.Value) Send(p, "OnTriggerStay");
            }
            foreach (var p in s_Touching)
                if (!touching.Contains(p) && p.Key && p.Value && p.Key.gameObject.activeInHierarchy && p.Value.gameObject.activeInHierarchy) Send(p, "OnTriggerExit");
            s_Touching.Clear();
            s_Touching.UnionWith(touching);
        }

        static void Send(KeyValuePair<Collider, Collider> p, string message)
        {
            p.Key.gameObject.SendMessage(message, p.Value, SendMessageOptions.DontRequireReceiver);
            if (p.Key && p.Value) p.Value.gameObject.SendMessage(message, p.Key, SendMessageOptions.DontRequireReceiver);
        }

        public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layermask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            // Always false, with no collider tested; Unity reports whether the box overlaps any
            // collider on the mask's layers.
            return false;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        /// <summary>
        /// Always a miss with an empty hit; Unity casts the ray against this one collider.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        // World-space box around a local box, as Unity reports a collider's bounds.
        protected Bounds WorldBounds(Vector3 localCenter, Vector3 localSize)
        {
            Vector3 e = localSize * 0.5f;
            Bounds b = new Bounds(transform.TransformPoint(localCenter), Vector3.zero);
            for (int i = 0; i < 8; i++)
                b.Encapsulate(transform.TransformPoint(localCenter + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
            return b;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds { get { return WorldBounds(center, size); } }
    }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }

        public override Bounds bounds { get { return WorldBounds(center, new Vector3(radius * 2f, height, radius * 2f)); } }

        // The only thing to meet is the ground, flat at height 0 (where Terrain.SampleHeight puts it): a move that would take
        // the controller's bottom below it stops there and reports Below; otherwise the controller goes the whole way.
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            transform.position = start + motion;
            float below = bounds.min.y;
            collisionFlags = below < 0f ? CollisionFlags.Below : CollisionFlags.None;
            if (below < 0f) transform.position -= new Vector3(0f, below, 0f);
            float dt = Time.deltaTime;
            velocity = dt > 0f ? (transform.position - start) / dt : Vector3.zero;
            return collisionFlags;
        }
    }

    /// <summary>
    /// useGravity and drag are only stored: nothing here applies gravity or drag to velocity, as
    /// Unity's physics step does.
    /// </summary>
    public class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }

        // Only the velocity change is applied at once; nothing integrates it.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            float dt = Time.fixedDeltaTime;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * dt / mass; break;
                case ForceMode.Acceleration: velocity += force * dt; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
    }
}
