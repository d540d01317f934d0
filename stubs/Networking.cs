// Stand-in for Unity's UnityWebRequest: reads local files only, as there is no network.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        readonly string url;

        UnityWebRequest(string url) => this.url = url;

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            if (File.Exists(path))
            {
                downloadHandler.text = File.ReadAllText(path);
            }
            else
            {
                downloadHandler.text = "";
                Debug.LogError("UnityWebRequest failed: Cannot connect to destination host " + url);
            }
            // Returns an operation that is already done, where Unity's request runs asynchronously
            // and finishes in a later frame.
            return new UnityWebRequestAsyncOperation { isDone = true, webRequest = this };
        }

        // Nothing native to release here.
        public void Dispose()
        {
        }
    }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }
}
