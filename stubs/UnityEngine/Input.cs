// Stand-in for the Unity engine: the keys and axes, set by the host; a key is down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static float horizontal;
        private static float vertical;

        public static bool anyKeyDown { get; private set; }

        public static float GetAxisRaw(string axisName)
        {
            return axisName == "Horizontal" ? horizontal : vertical;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        // Holds the movement keys; pressing one that wasn't held is a key down
        public static void HoldAxes(float horizontalValue, float verticalValue)
        {
            if ((horizontalValue != 0 && horizontalValue != horizontal) || (verticalValue != 0 && verticalValue != vertical))
            {
                anyKeyDown = true;
            }
            horizontal = horizontalValue;
            vertical = verticalValue;
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
            anyKeyDown = true;
        }

        internal static void ClearKeysDown()
        {
            keysDown.Clear();
            anyKeyDown = false;
        }
    }
}
