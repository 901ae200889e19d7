// Stands in for the Highlighting System asset's namespace, which the game imports but uses nothing from.
namespace HighlightingSystem
{
    internal static class NamespaceMarker { }
}
