// Stand-in for Unity's physics, written for this game and kept plain: no gravity and no collision
// response. Each step moves bodies by their velocity, then reports new contacts between colliders
// of different bodies (OnCollisionEnter, or OnTriggerEnter where one is a trigger); Linecast finds
// the nearest enabled collider on a segment.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2,
    }

    public class Rigidbody : Component
    {
        [SerializeField]
        private float m_Mass = 1;
        [SerializeField]
        private bool m_IsKinematic;
        [SerializeField]
        private Vector3 m_CenterOfMass;
        private Vector3 m_Velocity;
        private Vector3 m_AngularVelocity;

        public Rigidbody()
        {
            Physics.bodies.Add(this);
        }

        public Vector3 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        public Vector3 angularVelocity
        {
            get { return m_AngularVelocity; }
            set { m_AngularVelocity = value; }
        }

        public float mass
        {
            get { return m_Mass; }
            set { m_Mass = Mathf.Max(value, 1e-7f); }
        }

        public bool isKinematic
        {
            get { return m_IsKinematic; }
            set { m_IsKinematic = value; }
        }

        /// <summary>
        /// Only stores the value, which stays zero until set, and the step here never reads it.
        /// Unity derives the centre of mass from the attached colliders until a value is assigned.
        /// </summary>
        public Vector3 centerOfMass
        {
            get { return m_CenterOfMass; }
            set { m_CenterOfMass = value; }
        }

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    m_Velocity += force * (Time.deltaTime / m_Mass);
                    break;
                case ForceMode.Acceleration:
                    m_Velocity += force * Time.deltaTime;
                    break;
                case ForceMode.Impulse:
                    m_Velocity += force / m_Mass;
                    break;
                default:
                    m_Velocity += force;
                    break;
            }
        }

        /// <summary>
        /// Every mode but VelocityChange is scaled by Time.deltaTime, and no mode divides by
        /// inertia. In Unity, Force and Impulse are divided by the inertia tensor, and Impulse and
        /// VelocityChange are not scaled by time.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            m_AngularVelocity += mode == ForceMode.VelocityChange ? torque : torque * Time.deltaTime;
        }

        public void Sleep()
        {
            m_Velocity = Vector3.zero;
            m_AngularVelocity = Vector3.zero;
        }

        /// <summary>
        /// Mass becomes the density times the volume of the body's colliders.
        /// </summary>
        public void SetDensity(float density)
        {
            float volume = 0;
            foreach (Collider collider in GetComponentsInChildren<Collider>(true))
            {
                if (collider.attachedRigidbody == this)
                {
                    volume += collider.Volume;
                }
            }
            mass = density * volume;
        }
    }

    public class Collider : Component
    {
        [SerializeField]
        private bool m_Enabled = true;
        [SerializeField]
        private bool m_IsTrigger;
        [SerializeField]
        private Vector3 m_Center;

        public Collider()
        {
            Physics.colliders.Add(this);
        }

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTransform)
                {
                    Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        internal Vector3 WorldCenter
        {
            get { return transform.TransformPoint(m_Center); }
        }

        internal virtual float Volume
        {
            get { return 0; }
        }

        /// <summary>
        /// Radius of a sphere around WorldCenter that holds the whole collider.
        /// </summary>
        internal virtual float BoundingRadius
        {
            get { return 0; }
        }

        internal virtual bool OverlapsSphere(Vector3 point, float radius)
        {
            return (point - WorldCenter).magnitude <= radius + BoundingRadius;
        }

        internal virtual bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, out float distance)
        {
            distance = 0;
            return false;
        }

        protected static float MaxAbs(Vector3 v)
        {
            return Mathf.Max(Mathf.Abs(v.x), Mathf.Max(Mathf.Abs(v.y), Mathf.Abs(v.z)));
        }
    }

    /// <summary>
    /// A segment that starts inside a collider does not hit it.
    /// </summary>
    public class SphereCollider : Collider
    {
        [SerializeField]
        private float m_Radius = 0.5f;

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        internal override float BoundingRadius
        {
            get { return m_Radius * MaxAbs(transform.lossyScale); }
        }

        internal override float Volume
        {
            get { return 4f / 3f * Mathf.PI * Mathf.Pow(BoundingRadius, 3); }
        }

        internal override bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, out float distance)
        {
            distance = 0;
            Vector3 m = origin - WorldCenter;
            float r = BoundingRadius;
            float b = Vector3.Dot(m, direction);
            float c = Vector3.Dot(m, m) - r * r;
            if (c <= 0)
            {
                return false;
            }
            float disc = b * b - c;
            if (b > 0 || disc < 0)
            {
                return false;
            }
            distance = -b - Mathf.Sqrt(disc);
            return distance <= maxDistance;
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField]
        private Vector3 m_Size = Vector3.one;

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        internal override float BoundingRadius
        {
            get { return Vector3.Scale(m_Size * 0.5f, transform.lossyScale).magnitude; }
        }

        internal override float Volume
        {
            get
            {
                Vector3 s = Vector3.Scale(m_Size, transform.lossyScale);
                return Mathf.Abs(s.x * s.y * s.z);
            }
        }

        /// <summary>
        /// The closest point of the box to the sphere's centre, found in the box's own space.
        /// </summary>
        internal override bool OverlapsSphere(Vector3 point, float radius)
        {
            Vector3 local = transform.InverseTransformPoint(point);
            Vector3 min = center - m_Size * 0.5f;
            Vector3 max = center + m_Size * 0.5f;
            Vector3 closest = new Vector3(Mathf.Clamp(local.x, min.x, max.x), Mathf.Clamp(local.y, min.y, max.y), Mathf.Clamp(local.z, min.z, max.z));
            return (transform.TransformPoint(closest) - point).magnitude <= radius;
        }

        internal override bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, out float distance)
        {
            distance = 0;
            Vector3 o = transform.InverseTransformPoint(origin);
            Vector3 e = transform.InverseTransformPoint(origin + direction * maxDistance);
            Vector3 d = e - o;
            Vector3 min = center - m_Size * 0.5f;
            Vector3 max = center + m_Size * 0.5f;
            float enter = 0;
            float exit = 1;
            float[] os = { o.x, o.y, o.z };
            float[] ds = { d.x, d.y, d.z };
            float[] mins = { min.x, min.y, min.z };
            float[] maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i];
                float t2 = (maxs[i] - os[i]) / ds[i];
                enter = Mathf.Max(enter, Mathf.Min(t1, t2));
                exit = Mathf.Min(exit, Mathf.Max(t1, t2));
                if (enter > exit)
                {
                    return false;
                }
            }
            distance = enter * maxDistance;
            return enter > 0;
        }
    }

    public class Collision
    {
        public Rigidbody rigidbody { get; internal set; }
        public Collider collider { get; internal set; }
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        private static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        private static bool Live(Component c)
        {
            return !c.destroyed && c.gameObject.activeInHierarchy;
        }

        private static List<(Collider collider, Rigidbody body, Vector3 center, float radius)> snapshot;
        private static int snapshotFrame = -1;

        /// <summary>
        /// The enabled colliders as they stand after this frame's step or, before it, as the frame
        /// began; queries check a candidate again before they report it.
        /// </summary>
        private static List<(Collider collider, Rigidbody body, Vector3 center, float radius)> Snapshot()
        {
            if (snapshotFrame != Time.frameCount)
            {
                snapshot = ActiveColliders();
                snapshotFrame = Time.frameCount;
            }
            return snapshot;
        }

        private static List<(Collider collider, Rigidbody body, Vector3 center, float radius)> ActiveColliders()
        {
            colliders.RemoveAll(c => c.destroyed);
            var result = new List<(Collider, Rigidbody, Vector3, float)>();
            foreach (Collider c in colliders)
            {
                if (c.enabled && Live(c))
                {
                    result.Add((c, c.attachedRigidbody, c.WorldCenter, c.BoundingRadius));
                }
            }
            return result;
        }

        internal static void Simulate(float deltaTime)
        {
            bodies.RemoveAll(b => b.destroyed);
            var moving = new HashSet<Rigidbody>();
            foreach (Rigidbody body in bodies.ToList())
            {
                if (!Live(body) || body.isKinematic)
                {
                    continue;
                }
                if (body.velocity.sqrMagnitude > 0)
                {
                    body.transform.position += body.velocity * deltaTime;
                    moving.Add(body);
                }
                Vector3 w = body.angularVelocity;
                if (w.sqrMagnitude > 0)
                {
                    body.transform.rotation = Quaternion.AngleAxis(w.magnitude * deltaTime * Mathf.Rad2Deg, w.normalized) * body.transform.rotation;
                }
            }
            var active = ActiveColliders();
            snapshot = active;
            snapshotFrame = Time.frameCount;
            // Contacts that end are dropped without any message. Unity also sends OnTriggerExit
            // and OnCollisionExit, and Stay messages while the colliders keep touching.
            contacts.RemoveWhere(pair => !StillTouching(pair.Item1, pair.Item2));
            var started = new List<(Collider, Collider)>();
            foreach (var a in active)
            {
                // A contact can start only from a collider whose body moved by its velocity this
                // step. So a kinematic body, a body moved through its Transform or one that only
                // rotated starts no contact itself. Unity does report triggers for kinematic
                // bodies moved by Transform.
                if (a.body == null || !moving.Contains(a.body))
                {
                    continue;
                }
                foreach (var b in active)
                {
                    if (b.body == a.body || (b.center - a.center).magnitude > a.radius + b.radius)
                    {
                        continue;
                    }
                    if (!Touching(a.collider, b.collider))
                    {
                        continue;
                    }
                    var key = Key(a.collider, b.collider);
                    if (contacts.Add(key))
                    {
                        started.Add(key);
                    }
                }
            }
            foreach (var (a, b) in started)
            {
                Report(a, b);
            }
        }

        private static (Collider, Collider) Key(Collider a, Collider b)
        {
            return a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
        }

        private static bool Touching(Collider a, Collider b)
        {
            if (a is SphereCollider)
            {
                return b.OverlapsSphere(a.WorldCenter, a.BoundingRadius);
            }
            if (b is SphereCollider)
            {
                return a.OverlapsSphere(b.WorldCenter, b.BoundingRadius);
            }
            // Two colliders where neither is a sphere count as touching once their bounding
            // spheres overlap. For two boxes, that can report a contact before the boxes
            // themselves meet. Unity tests the actual shapes.
            return (a.WorldCenter - b.WorldCenter).magnitude <= a.BoundingRadius + b.BoundingRadius;
        }

        private static bool StillTouching(Collider a, Collider b)
        {
            return a.enabled && b.enabled && Live(a) && Live(b) && Touching(a, b);
        }

        private static void Report(Collider a, Collider b)
        {
            if (!StillTouching(a, b))
            {
                return;
            }
            if (a.isTrigger || b.isTrigger)
            {
                SendTrigger(a, b);
                if (Live(b) && Live(a))
                {
                    SendTrigger(b, a);
                }
                return;
            }
            SendCollision(a, b);
            if (Live(b) && Live(a))
            {
                SendCollision(b, a);
            }
        }

        private static GameObject Receiver(Collider c)
        {
            Rigidbody body = c.attachedRigidbody;
            return body != null ? body.gameObject : c.gameObject;
        }

        private static void SendTrigger(Collider to, Collider other)
        {
            var receivers = new List<GameObject> { to.gameObject };
            if (Receiver(to) != to.gameObject)
            {
                receivers.Add(Receiver(to));
            }
            foreach (GameObject go in receivers)
            {
                foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
                {
                    if (Live(behaviour) && Live(other))
                    {
                        Engine.Send(behaviour, "OnTriggerEnter", new object[] { other });
                    }
                }
            }
        }

        private static void SendCollision(Collider to, Collider other)
        {
            var collision = new Collision { rigidbody = other.attachedRigidbody, collider = other, gameObject = other.gameObject };
            foreach (MonoBehaviour behaviour in Receiver(to).GetComponents<MonoBehaviour>())
            {
                if (Live(behaviour) && Live(other))
                {
                    Engine.Send(behaviour, "OnCollisionEnter", new object[] { collision });
                }
            }
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            Vector3 segment = end - start;
            float length = segment.magnitude;
            if (length <= 0)
            {
                return false;
            }
            Vector3 direction = segment / length;
            bool found = false;
            float best = float.MaxValue;
            // Every enabled collider is a candidate, whatever its layer. Unity's Linecast, with
            // its default mask, skips colliders on the Ignore Raycast layer.
            foreach (var c in Snapshot())
            {
                Vector3 toCenter = c.center - start;
                float along = Mathf.Clamp(Vector3.Dot(toCenter, direction), 0, length);
                if ((start + direction * along - c.center).magnitude > c.radius || !c.collider.enabled || !Live(c.collider))
                {
                    continue;
                }
                if (c.collider.Raycast(start, direction, length, out float distance) && distance < best)
                {
                    best = distance;
                    found = true;
                    hitInfo = new RaycastHit { collider = c.collider, distance = distance, point = start + direction * distance };
                }
            }
            return found;
        }
    }

    public struct LayerMask
    {
        private static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            // An unknown name is added to the list and gets the next index, with no limit. Unity
            // returns -1 for a layer name that is not defined and has at most 32 layers.
            if (!names.Contains(layerName))
            {
                names.Add(layerName);
            }
            return names.IndexOf(layerName);
        }
    }
}
