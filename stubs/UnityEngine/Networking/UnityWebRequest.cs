// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest (no Unity on this machine): a real HttpClient GET, run in the background.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient s_Client = new HttpClient();

        private UnityWebRequestAsyncOperation m_Operation;
        // Set last by the background task; the other results are read only once it is true.
        private volatile bool m_Done;
        private bool m_NetworkError;
        private bool m_HttpError;
        private string m_Error;

        public UnityWebRequest(string url)
        {
            this.url = url;
            // Unity's URL-only constructor attaches no download handler, and only Get adds one;
            // this stub attaches one to every request.
            downloadHandler = new DownloadHandler();
        }

        public string url { get; }

        public DownloadHandler downloadHandler { get; set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri);
        }

        public bool isDone
        {
            get { return m_Done; }
        }

        public bool isNetworkError
        {
            get { return m_NetworkError; }
        }

        public bool isHttpError
        {
            get { return m_HttpError; }
        }

        public string error
        {
            get { return m_Error; }
        }

        // Starts the request once.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A repeated call returns the same operation here; Unity throws when a request is sent
            // a second time.
            if (m_Operation == null)
            {
                m_Operation = new UnityWebRequestAsyncOperation(this);
                Task.Run(Run);
            }
            return m_Operation;
        }

        private async Task Run()
        {
            string body = null;
            string error = null;
            bool network = false, http = false;
            try
            {
                using (HttpResponseMessage response = await s_Client.GetAsync(url).ConfigureAwait(false))
                {
                    body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        http = true;
                        error = "HTTP/1.1 " + (long)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                network = true;
                error = e.Message;
            }
            m_NetworkError = network;
            m_HttpError = http;
            m_Error = error;
            if (downloadHandler != null)
            {
                downloadHandler.text = body;
            }
            m_Done = true;
        }

        // Nothing to release; the request runs to its end.
        public void Dispose()
        {
        }
    }
}
