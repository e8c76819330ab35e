// Stand-in for Unity's Input and KeyCode (plain): keys pressed and axes held by Host
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// This stub has only a few members, numbered from zero. Unity's KeyCode has many more, with
    /// other integer values, so casts to int differ.
    /// </summary>
    public enum KeyCode
    {
        None,
        Joystick1Button0,
        Joystick1Button1,
        Joystick1Button2,
        Joystick1Button3,
        Joystick1Button4,
        Joystick1Button6
    }

    public static class Input
    {
        static HashSet<string> down = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void Press(string key)
        {
            down.Add(key);
        }

        internal static void SetAxis(string axis, float value)
        {
            axes[axis] = value;
        }

        internal static void EndFrame()
        {
            down.Clear();
        }

        internal static void Reset()
        {
            down.Clear();
            axes.Clear();
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key.ToString());
        }

        /// <summary>
        /// A key counts only in the frame Host presses it, because EndFrame clears the set. Unity's
        /// GetKey stays true for as long as the key is held.
        /// </summary>
        public static bool GetKey(string name)
        {
            return down.Contains(name);
        }

        public static bool GetKey(KeyCode key)
        {
            return down.Contains(key.ToString());
        }

        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }
    }
}
