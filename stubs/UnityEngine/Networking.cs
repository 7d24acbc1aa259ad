/*
 * Stand-in for the Unity engine's web requests (a host that is not rebuilt): only the members that
 * the app calls. The transfer is real (http and https through HttpClient, file:// by copying) and
 * is finished when SendWebRequest returns; a failed one leaves no file and sets error.
 */
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
    }

    public class DownloadHandlerFile : DownloadHandler
    {
        internal string mPath;

        public DownloadHandlerFile(string pPath) { mPath = pPath; }
    }

    public class UnityWebRequestAsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public string error { get; private set; }

        public UnityWebRequest(string pUrl) { url = pUrl; }

        public void Dispose() { }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            string lPath = ((DownloadHandlerFile)downloadHandler).mPath;
            try
            {
                Uri lUri = new Uri(url);
                if (lUri.IsFile)
                {
                    File.Copy(lUri.LocalPath, lPath, true);
                }
                else
                {
                    using HttpResponseMessage lResponse = new HttpClient().Send(new HttpRequestMessage(HttpMethod.Get, lUri));
                    lResponse.EnsureSuccessStatusCode();
                    using FileStream lOut = File.Create(lPath);
                    lResponse.Content.ReadAsStream().CopyTo(lOut);
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                File.Delete(lPath);
            }
            return new UnityWebRequestAsyncOperation();
        }
    }
}
