// Stand-in for Unity's UnityEngine.SceneManagement namespace (no Unity on this machine): src only imports it, nothing is used.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
