// Stand-in for the Unity engine: asset types. TextAsset holds a file's bytes/text; the art types
// (textures, materials, meshes, sounds, shaders, animator controllers) only hold their values.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;

        public TextAsset() : this(new byte[0]) { }

        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }

        internal TextAsset(byte[] bytes) { m_bytes = bytes ?? new byte[0]; }

        public byte[] bytes { get { return (byte[])m_bytes.Clone(); } }

        public string text { get { return WWW.DecodeText(m_bytes); } }

        public override string ToString() { return text; }
    }

    public class Texture : Object
    {
        public int width { get; set; } = 1;
        public int height { get; set; } = 1;
        public TextureWrapMode wrapMode { get; set; }
    }

    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

    public enum TextureFormat { ARGB32 = 5, RGBA32 = 4, RGB24 = 3 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        internal Texture2D() { }

        public void Apply() { }
    }

    public class Shader : Object
    {
        /// <summary>
        /// This always gives a new Shader carrying the name. Unity returns null when no shader of
        /// that name is found.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { if (!IsNull(source)) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; renderQueue = source.renderQueue; name = source.name; } }

        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public int renderQueue { get; set; } = 2000;

        /// <summary>
        /// Only "_Color" is stored, and every other property name is dropped. SetFloat below
        /// ignores everything. Unity accepts any property the shader has.
        /// </summary>
        public void SetColor(string propertyName, Color color) { if (propertyName == "_Color") this.color = color; }
        public void SetFloat(string propertyName, float value) { }
        public void SetTexture(string propertyName, Texture texture) { if (propertyName == "_MainTex") mainTexture = texture; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
    }

    public class Mesh : Object
    {
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
    }

    public class ScriptableObject : Object
    {
    }

    public class RuntimeAnimatorController : Object { }
}

namespace UnityEngine.Audio
{
    public class AudioResource : UnityEngine.Object { }
}

namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, MPEG = 13, OGGVORBIS = 14, WAV = 20 }

    public class AudioClip : UnityEngine.Audio.AudioResource
    {
        public float length { get; set; }
    }
}
