// Stand-in for Unity's UnityEngine.Networking.UnityWebRequestAsyncOperation (no Unity on this machine).
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        private readonly UnityWebRequest m_Request;

        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            m_Request = request;
        }

        public override bool isDone
        {
            get { return m_Request.isDone; }
        }
    }
}
