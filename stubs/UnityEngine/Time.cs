// Stand-in for Unity's UnityEngine.Time (no Unity on this machine); advanced by Engine.Step.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        private static float s_DeltaTime = 1f / 60f;
        private static int s_FrameCount;

        public static float time { get { return (float)s_Time; } }

        public static float deltaTime
        {
            get { return s_DeltaTime; }
            internal set { s_DeltaTime = value; }
        }

        public static int frameCount
        {
            get { return s_FrameCount; }
            internal set { s_FrameCount = value; }
        }
    }
}
