// Stand-in for Unity's Time, driven by the player loop's fixed step rather than the wall clock.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        public static int frameCount { get; private set; }
        public static float time { get; private set; }
        /// <summary>
        /// Same value in every callback, whereas Unity returns fixedDeltaTime while FixedUpdate
        /// runs.
        /// </summary>
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
            realtimeSinceStartup += step;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
            time = 0;
            deltaTime = 0;
            unscaledDeltaTime = 0;
            realtimeSinceStartup = 0;
        }
    }
}
