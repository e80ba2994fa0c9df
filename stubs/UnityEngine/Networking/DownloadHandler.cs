// Stand-in for Unity's UnityEngine.Networking.DownloadHandler (no Unity on this machine).
namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        // The response body once the request is done (null before).
        public string text { get; internal set; }
    }
}
