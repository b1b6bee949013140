// A stand-in for the Unity engine's input: Host sets which keys and mouse buttons are held and
// how far the mouse moved for each frame; Down and Up come from comparing with the frame before.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        W,
        A,
        S,
        D,
        R,
        Space,
        LeftShift,
        Escape,
        Mouse0,
        Mouse1
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> before = new HashSet<KeyCode>();
        static float mouseX;
        static float mouseY;

        internal static void NextFrame(IEnumerable<KeyCode> keys, float moveX, float moveY)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
            mouseX = moveX;
            mouseY = moveY;
        }

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return Held(KeyCode.D) - Held(KeyCode.A);
                case "Vertical":
                    return Held(KeyCode.W) - Held(KeyCode.S);
                case "Mouse X":
                    return mouseX;
                case "Mouse Y":
                    return mouseY;
            }
            return 0f;
        }

        static float Held(KeyCode key) => held.Contains(key) ? 1f : 0f;

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonUp(int button) => !held.Contains(KeyCode.Mouse0 + button) && before.Contains(KeyCode.Mouse0 + button);
    }
}
