// Stands in for Unity's UnityEngine.Input, KeyCode, Cursor and CursorLockMode: a touch screen with no keyboard or mouse, nothing pressed.
namespace UnityEngine
{
    public enum KeyCode { None = 0, W = 119 }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
    }
}
