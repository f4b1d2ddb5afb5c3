// Stand-in for Unity's Input: the state that the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<string> Held = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// The fingers the host puts down.
        /// </summary>
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetButton(string buttonName)
        {
            return Held.Contains(buttonName);
        }

        /// <summary>
        /// The host holds or lets go of a button.
        /// </summary>
        public static void SetButton(string buttonName, bool held)
        {
            if (held) Held.Add(buttonName);
            else Held.Remove(buttonName);
        }

        internal static void Reset()
        {
            Held.Clear();
            mousePosition = Vector3.zero;
            touches = new Touch[0];
        }
    }
}
