// Stands in for Unity namespaces that the game only imports (UnityEngine.Events, UnityEngine.UI, UnityEngine.Serialization): nothing in them is used.
namespace UnityEngine.Events
{
    internal static class NamespaceMarker { }
}

namespace UnityEngine.UI
{
    internal static class NamespaceMarker { }
}

namespace UnityEngine.Serialization
{
    internal static class NamespaceMarker { }
}
