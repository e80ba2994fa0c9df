// Stand-in for Unity's UnityEngine.Debug (no Unity on this machine); messages go to Engine.Log.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log.Add("[Log] " + Text(message));
        }

        public static void LogError(object message)
        {
            Engine.Log.Add("[Error] " + Text(message));
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
