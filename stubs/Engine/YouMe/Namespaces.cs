// Stands in for namespaces of the YouMe SDK that the game imports but uses nothing from (YouMeVoiceAPIDefine, YomeToolSpace).
namespace YouMeVoiceAPIDefine
{
    internal static class NamespaceMarker { }
}

namespace YomeToolSpace
{
    internal static class NamespaceMarker { }
}
