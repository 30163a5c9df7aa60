// Stand-in for Unity's UnityWebRequest: a real HTTP GET with HttpClient. The environment variable
// PROGRAM_WEB_REDIRECT ("https://from.example=http://127.0.0.1:8000") points a URL's scheme and
// host at another base address. Not Unity itself.
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequest : IDisposable
    {
        public const string RedirectVariable = "PROGRAM_WEB_REDIRECT";
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        string url;
        public Result result { get; private set; } = Result.InProgress;
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }

        static string Redirected(string uri)
        {
            string setting = Environment.GetEnvironmentVariable(RedirectVariable);
            int split = setting == null ? -1 : setting.IndexOf('=');
            if (split < 0) return uri;
            string from = setting.Substring(0, split).TrimEnd('/'), to = setting.Substring(split + 1).TrimEnd('/');
            return uri.StartsWith(from + "/", StringComparison.OrdinalIgnoreCase) ? to + uri.Substring(from.Length) : uri;
        }

        /// <summary>
        /// Waits for the response or the failure, so the operation is done when this returns and a
        /// coroutine that yields it goes on at the next frame, however fast the host runs frames.
        /// </summary>
        public AsyncOperation SendWebRequest()
        {
            try
            {
                using (HttpResponseMessage response = client.GetAsync(Redirected(url)).GetAwaiter().GetResult())
                {
                    downloadHandler.text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
                }
            }
            catch (Exception)
            {
                result = Result.ConnectionError;
            }
            return new AsyncOperation { isDone = true, progress = 1 };
        }

        /// <summary>Nothing is held between requests here.</summary>
        public void Dispose() { }
    }
}
