// Stand-in for Unity's Screen.
namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Settable here; Unity's width is read-only.
        /// </summary>
        public static int width = 800;
        public static int height = 600;
        public static float dpi = 96f;
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        internal static void Reset()
        {
            dpi = 96f;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }
}
