// Stand-in for Unity's Time (plain): every frame is a fixed 1/60 s
namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        internal static int frameCount;

        public static float deltaTime { get; internal set; } = 1f / 60f;

        public static float time
        {
            get { return (float)now; }
        }

        public static float smoothDeltaTime
        {
            // Always 1/60 here, whereas Unity smooths the measured frame times.
            get { return 1f / 60f; }
        }

        internal static void Reset()
        {
            now = 0;
            frameCount = 0;
            deltaTime = 1f / 60f;
        }
    }
}
