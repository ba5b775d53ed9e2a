// Stand-in for the Unity engine: physics. There is no physics world: casts hit nothing,
// colliders hold values, CharacterController.Move moves the transform, landing on the ground plane y = 0,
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
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return new RaycastHit[0]; }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) { return new Collider[0]; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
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

        /// <summary>Whether the box's world bounds (rotation left out) overlap the box CENTRE +- HALF (not Unity API).</summary>
        internal bool Overlaps(Vector3 centre, Vector3 half)
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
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
        public bool isGrounded { get { return true; } }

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
            Vector3 s = transform.lossyScale;
            Vector3 centre = transform.TransformPoint(center);
            Vector3 half = new Vector3(radius * Mathf.Abs(s.x), Mathf.Max(height * 0.5f, radius) * Mathf.Abs(s.y), radius * Mathf.Abs(s.z));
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
