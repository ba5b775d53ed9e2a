// Stand-in for the Unity engine: physics. There is no physics world: RaycastAll hits the colliders
// (boxes, and character controllers as the box round their capsule, rotation left out) that are
// enabled on active objects of the mask's layers; the other casts hit nothing; colliders hold values,
// CharacterController.Move moves the transform, landing on the ground plane y = 0,
// and sends OnTriggerEnter / OnTriggerExit to the trigger boxes (BoxCollider.isTrigger) it comes into or
// leaves, by plain overlap of their axis-aligned bounds.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider is null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject g in Engine.AllLive())
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0)
                {
                    continue;
                }
                foreach (Collider c in g.GetComponents<Collider>())
                {
                    float d;
                    if (c.enabled && c.Hit(ray, out d) && d <= maxDistance)
                    {
                        hits.Add(new RaycastHit { collider = c, point = ray.GetPoint(d), distance = d });
                    }
                }
            }
            return hits.ToArray();
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) { return new Collider[0]; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>The collider's world box: centre and half size (not Unity API).</summary>
        internal virtual void Box(out Vector3 centre, out Vector3 half) { centre = transform.position; half = Vector3.zero; }

        /// <summary>Whether RAY enters the world box, and at what distance DISTANCE (0 when it starts inside) (not Unity API).</summary>
        internal bool Hit(Ray ray, out float distance)
        {
            Box(out Vector3 c, out Vector3 h);
            float near = 0f, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i] - c[i], d = ray.direction[i], e = Mathf.Abs(h[i]);
                if (Mathf.Abs(d) < 1e-6f)
                {
                    if (Mathf.Abs(o) > e) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (-e - o) / d, t2 = (e - o) / d;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    public class BoxCollider : Collider
    {
        /// <summary>Every box made (not Unity API); CharacterController.Move looks for triggers among them.</summary>
        internal static readonly List<BoxCollider> s_all = new List<BoxCollider>();

        public BoxCollider() { s_all.Add(this); }

        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>A live, enabled trigger box on an active scene object (not Unity API).</summary>
        internal bool IsLiveTrigger
        {
            get { return !m_destroyed && enabled && isTrigger && !(m_gameObject is null) && m_gameObject.activeInHierarchy; }
        }

        internal override void Box(out Vector3 c, out Vector3 half)
        {
            c = transform.TransformPoint(center);
            half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
        }

        /// <summary>Whether the box's world bounds (rotation left out) overlap the box CENTRE +- HALF (not Unity API).</summary>
        internal bool Overlaps(Vector3 centre, Vector3 half)
        {
            Box(out Vector3 c, out Vector3 s);
            return Mathf.Abs(c.x - centre.x) <= Mathf.Abs(s.x) + half.x
                && Mathf.Abs(c.y - centre.y) <= Mathf.Abs(s.y) + half.y
                && Mathf.Abs(c.z - centre.z) <= Mathf.Abs(s.z) + half.z;
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Moves by MOTION but not below the ground, which in the placeholder maps is the plane
        /// y = 0 (their walk grids are flat at 0): a fall (the controllers' downward pull) lands there.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            if (p.y < 0f && motion.y < 0f)
            {
                p.y = Mathf.Min(0f, transform.position.y);
            }
            transform.position = p;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            Triggers();
            return CollisionFlags.CollidedBelow;
        }

        /// <summary>The box round the controller's capsule.</summary>
        internal override void Box(out Vector3 centre, out Vector3 half)
        {
            Vector3 s = transform.lossyScale;
            centre = transform.TransformPoint(center);
            half = new Vector3(radius * Mathf.Abs(s.x), Mathf.Max(height * 0.5f, radius) * Mathf.Abs(s.y), radius * Mathf.Abs(s.z));
        }

        /// <summary>The trigger boxes the controller is in.</summary>
        private readonly List<BoxCollider> m_inTriggers = new List<BoxCollider>();

        /// <summary>
        /// As Unity does after a move: the scripts of a trigger box the controller's bounds (its
        /// capsule's box) came into get OnTriggerEnter(this controller), those of one it left
        /// OnTriggerExit. A box that was switched off or destroyed is dropped without a call.
        /// </summary>
        private void Triggers()
        {
            m_inTriggers.RemoveAll(b => !b.IsLiveTrigger);
            if (!enabled)
            {
                return;
            }
            Box(out Vector3 centre, out Vector3 half);
            foreach (BoxCollider box in BoxCollider.s_all.ToArray())
            {
                if (!box.IsLiveTrigger || box.m_gameObject == m_gameObject)
                {
                    continue;
                }
                bool inside = box.Overlaps(centre, half);
                bool was = m_inTriggers.Contains(box);
                if (inside && !was)
                {
                    m_inTriggers.Add(box);
                    box.m_gameObject.SendMessage("OnTriggerEnter", this, SendMessageOptions.DontRequireReceiver);
                }
                else if (!inside && was)
                {
                    m_inTriggers.Remove(box);
                    box.m_gameObject.SendMessage("OnTriggerExit", this, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    public class NavMeshPath
    {
        private Vector3[] m_corners = new Vector3[0];
        public Vector3[] corners { get { return m_corners; } }
        public void ClearCorners() { m_corners = new Vector3[0]; }
        internal void Set(Vector3[] c) { m_corners = c; }
    }

    public static class NavMesh
    {
        /// <summary>No navigation mesh: the path is the straight line from source to target.</summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.Set(new[] { sourcePosition, targetPosition });
            return true;
        }
    }
}
