// Stand-in for the Unity engine (not Unity's code): UnityWebRequest sends a real HTTP GET through
// HttpClient, so the machine's proxy setting (http_proxy) applies.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string url;

        public UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public static string EscapeURL(string s) => Uri.EscapeDataString(s);

        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation(Send());

        async Task Send()
        {
            try
            {
                using HttpResponseMessage response = await client.GetAsync(url);
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                isHttpError = (int)response.StatusCode >= 400;
                error = isHttpError ? "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase : null;
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
        }
    }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    // A coroutine that yields it waits here for the answer, so runs do not race the network.
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly Task request;
        internal UnityWebRequestAsyncOperation(Task request) { this.request = request; }
        public override bool isDone { get { request.Wait(); return true; } }
    }
}
