// Stand-in for Unity's UnityEngine.Time (no Unity on this machine); advanced by Engine.Step.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;

        public static float time { get { return (float)s_Time; } }

        // Engine.Step advances one fixed frame.
        public static float deltaTime
        {
            get { return 1f / 60f; }
        }

        public static int frameCount { get; internal set; }
    }
}
