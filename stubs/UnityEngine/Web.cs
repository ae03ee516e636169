// Stand-in for the Unity engine (not rebuilt here): WWW and WWWForm, doing real HTTP GET and POST
// through HttpClient, and reading local paths (StreamingAssets) from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));

        /// <summary>The fields url-encoded, as the form posts them.</summary>
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));

        public Dictionary<string, string> headers => new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<byte[]> task;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            task = Fetch(url, postData, headers);
        }

        public string url { get; }

        static async Task<byte[]> Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
                return await File.ReadAllBytesAsync(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null) request.Content = new ByteArrayContent(postData);
            foreach (var h in headers ?? new Dictionary<string, string>())
                if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
            using HttpResponseMessage response = await client.SendAsync(request);
            return await response.Content.ReadAsByteArrayAsync();
        }

        public bool isDone => task.IsCompleted;
        /// <summary>
        /// Stays at 0.5 until done, unlike Unity, which reports the transfer's actual progress.
        /// </summary>
        public float progress => isDone ? 1 : 0.5f;
        public override bool keepWaiting => !isDone;
        public byte[] bytes => task.IsCompletedSuccessfully ? task.Result : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        /// <summary>
        /// Does nothing, unlike Unity, whose Dispose aborts a request still in progress.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
}
