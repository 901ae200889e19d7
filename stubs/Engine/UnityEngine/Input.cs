// Stands in for Unity's UnityEngine.Input, KeyCode, Cursor and CursorLockMode: a touch screen with no keyboard. The first
// touch (the host's press on FairyGUI's Stage) is reported as mouse button 0, from the frame after it changed.
namespace UnityEngine
{
    public enum KeyCode { None = 0, W = 119 }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Input
    {
        static int s_DownFrame = -1, s_UpFrame = -1;

        internal static void Press(bool down)
        {
            if (down) s_DownFrame = Time.frameCount + 1;
            else s_UpFrame = Time.frameCount + 1;
        }

        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_DownFrame == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_UpFrame == Time.frameCount; }
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
    }
}
