// Stand-in for Unity's engine API: Input, keyed by the names that the scripts use.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<string> keysDown = new HashSet<string>();

        public static bool GetKeyDown(string name) => keysDown.Contains(name);

        public static bool GetKeyDown(KeyCode key)
        {
            switch (key)
            {
                case KeyCode.UpArrow: return GetKeyDown("up");
                case KeyCode.DownArrow: return GetKeyDown("down");
                default: return GetKeyDown(key.ToString().ToLowerInvariant());
            }
        }

        // A key pressed for one frame is held for that frame.
        public static float GetAxisRaw(string axisName)
        {
            string positive = axisName == "Horizontal" ? "right" : "up";
            string negative = axisName == "Horizontal" ? "left" : "down";
            return (keysDown.Contains(positive) ? 1 : 0) - (keysDown.Contains(negative) ? 1 : 0);
        }

        // Stand-in only: the key is down in the next frame that runs.
        public static void PressKey(string name)
        {
            keysDown.Add(name);
        }

        // Stand-in only: types into the focused InputField.
        public static void Type(string text)
        {
            InputField.focused?.Type(text);
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
        }
    }
}
