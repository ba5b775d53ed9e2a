// Stand-in for the Unity engine: the engine's sub-namespaces that src names in `using` lines
// but takes no type from. An internal placeholder makes each namespace exist.
namespace UnityEngine.SceneManagement { internal static class NamespacePlaceholder { } }
namespace UnityEngine.UI { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Networking { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Events { internal static class NamespacePlaceholder { } }
