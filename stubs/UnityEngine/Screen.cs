// Stand-in for Unity's UnityEngine.Screen (no Unity on this machine); the host may set the size.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }
}
