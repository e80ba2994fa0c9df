// Stand-in for MIVITO GameCenter's MIVITO.GameCenter.Scripts.Util.Singleton<T> (lazily created instance).
namespace MIVITO.GameCenter.Scripts.Util
{
    public static class Singleton<T> where T : class, new()
    {
        private static T sInstance;

        public static T Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new T();
                }
                return sInstance;
            }
        }
    }
}
