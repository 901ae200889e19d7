// Stands in for Unity's UnityEditor namespace, which the game's editor helpers import without using anything in it.
namespace UnityEditor
{
    internal static class NamespaceMarker { }
}
