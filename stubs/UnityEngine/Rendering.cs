// Stand-in for the Unity engine: rendering types. There is no renderer: they only hold values; a
// camera maps screen points to rays and world points to the screen.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        /// <summary>The first enabled camera tagged MainCamera in the scene.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.AllLive())
                    if (g.tag == "MainCamera" && g.activeInHierarchy)
                    {
                        Camera c = g.GetComponent<Camera>();
                        if (!(c is null) && c.enabled) return c;
                    }
                return null;
            }
        }

        /// <summary>The ray from the camera through a screen point: a perspective view of fieldOfView (vertical) over the whole screen, as WorldToScreenPoint maps.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
            Vector3 d = new Vector3((2f * position.x / Screen.width - 1f) * t * aspect, (2f * position.y / Screen.height - 1f) * t, 1f);
            return new Ray(transform.position, transform.rotation * d);
        }

        /// <summary>Screen pixels (x, y) of a world point, and its depth (z) in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
            return new Vector3((v.x / (v.z * t * aspect) + 1f) * 0.5f * Screen.width, (v.y / (v.z * t) + 1f) * 0.5f * Screen.height, v.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public class Renderer : Component
    {
        private Material m_material;
        public bool enabled { get; set; } = true;
        public Material material { get { return m_material ?? (m_material = new Material { name = name }); } set { m_material = value; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return new[] { material }; } set { if (value != null && value.Length > 0) material = value[0]; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class ParticleRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        private Vector3[] m_positions = new Vector3[0];
        public void SetVertexCount(int count) { System.Array.Resize(ref m_positions, System.Math.Max(0, count)); }
        public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Light : Behaviour
    {
        public LightShadows shadows { get; set; }
    }

    public sealed class RenderSettings : Object
    {
        public static bool fog { get; set; }
    }
}
