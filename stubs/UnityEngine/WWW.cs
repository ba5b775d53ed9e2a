// Stand-in for the Unity engine: WWW and WWWForm.
// - http(s): a real request with HttpClient on a background task (GET, or POST with a WWWForm);
//   isDone flips when it has finished. Host names listed in EngineDriver.HostOverrides are
//   replaced (e.g. the client's config host -> 127.0.0.1) before the request.
// - file:// URLs and plain paths are read at once, in the constructor (callers spin on isDone).
// - A URL ending in .unity3d gives .assetBundle: a local one is the folder of that name (see
//   AssetBundle); a missing local art bundle (name res_...) is a placeholder bundle; other missing
//   files give .error. A downloaded .unity3d is a bundle holding the body as one TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;


namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        private readonly string m_url;
        private volatile bool m_done;
        private byte[] m_bytes = new byte[0];
        private string m_error;
        private string m_bundleDir;
        private bool m_placeholderBundle;
        private AssetBundle m_bundle;

        public WWW(string url) : this(url, (byte[])null, null) { }

        public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_url = url;
            if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
            {
                System.Threading.Interlocked.Increment(ref EngineDriver.s_pendingRequests);
                System.Threading.Tasks.Task.Run(() => Http(url, postData, headers));
            }
            else ReadLocal(url);
        }

        public string url { get { return m_url; } }
        public bool isDone { get { return m_done; } }
        /// <summary>
        /// Jumps straight from 0 to 1 when the request ends. Unity's WWW reports fractions in
        /// between while downloading.
        /// </summary>
        public float progress { get { return m_done ? 1f : 0f; } }
        public override bool keepWaiting { get { return !m_done; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
        public string text { get { return m_done ? DecodeText(m_bytes) : ""; } }

        public AssetBundle assetBundle
        {
            get
            {
                if (!m_done || m_error != null) return null;
                if (m_bundle is null)
                {
                    string bname = BundleName(m_url);
                    if (m_bundleDir != null) m_bundle = new AssetBundle(m_bundleDir, bname);
                    else if (m_placeholderBundle) m_bundle = new AssetBundle((string)null, bname);
                    else if (IsBundleUrl(m_url)) m_bundle = new AssetBundle(new TextAsset(m_bytes) { name = bname }, bname);
                    else return null;
                }
                return m_bundle;
            }
        }

        public Texture2D texture { get { return new Texture2D(1, 1) { name = BundleName(m_url) }; } }

        /// <summary>
        /// Gives an empty clip named after the URL, and the stream and audio-type arguments of the
        /// other overloads are ignored. Unity decodes the downloaded audio.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD) { return new AudioClip { name = BundleName(m_url) }; }

        public AudioClip GetAudioClip(bool threeD, bool stream) { return GetAudioClip(threeD); }

        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return GetAudioClip(threeD); }

        /// <summary>
        /// Does nothing. An HTTP request still runs to the end and still counts in
        /// EngineDriver.s_pendingRequests, whereas Unity's Dispose aborts the download.
        /// </summary>
        public void Dispose() { }



        // ---- internals ----

        internal static string DecodeText(byte[] b)
        {
            if (b == null || b.Length == 0) return "";
            int start = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, start, b.Length - start);
        }

        private static string PathPart(string url)
        {
            string p = url ?? "";
            int q = p.IndexOfAny(new[] { '?', '#' });
            if (q >= 0) p = p.Substring(0, q);
            return p;
        }

        private static bool IsBundleUrl(string url) { return PathPart(url).EndsWith(".unity3d", StringComparison.OrdinalIgnoreCase); }

        private static string BundleName(string url)
        {
            string p = PathPart(url).TrimEnd('/');
            int s = p.LastIndexOfAny(new[] { '/', '\\' });
            string n = s >= 0 ? p.Substring(s + 1) : p;
            if (n.EndsWith(".unity3d", StringComparison.OrdinalIgnoreCase)) n = n.Substring(0, n.Length - 8);
            return n;
        }

        private void ReadLocal(string url)
        {
            try
            {
                string path = PathPart(url);
                if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    path = Uri.UnescapeDataString(path.Substring(7));
                    if (path.StartsWith("/") && path.Length > 2 && path[2] == ':') path = path.Substring(1); // file:///C:/...
                }
                string found = AssetFiles.Resolve(path);
                if (found != null && Directory.Exists(found))
                {
                    if (IsBundleUrl(url)) m_bundleDir = found;
                    else m_error = "Couldn't open file " + path;
                }
                else if (found != null) m_bytes = File.ReadAllBytes(found);
                else if (IsBundleUrl(url) && BundleName(url).StartsWith("res_", StringComparison.OrdinalIgnoreCase))
                    m_placeholderBundle = true; // missing art
                else m_error = "Couldn't open file " + path;
            }
            catch (Exception e) { m_error = e.Message; }
            m_done = true;
        }

        private async System.Threading.Tasks.Task Http(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                Uri uri = new Uri(url);
                if (EngineDriver.HostOverrides.TryGetValue(uri.Host, out string host))
                {
                    UriBuilder ub = new UriBuilder(uri) { Host = host };
                    uri = ub.Uri;
                }
                HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
                if (postData != null)
                {
                    ByteArrayContent content = new ByteArrayContent(postData);
                    string ctype = "application/x-www-form-urlencoded";
                    if (headers != null)
                        foreach (var kv in headers)
                        {
                            if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) ctype = kv.Value;
                            else req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                        }
                    content.Headers.TryAddWithoutValidation("Content-Type", ctype);
                    req.Content = content;
                }
                using (HttpResponseMessage resp = await s_http.SendAsync(req).ConfigureAwait(false))
                {
                    byte[] body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    m_bytes = body;
                    if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            finally
            {
                m_done = true;
                System.Threading.Interlocked.Decrement(ref EngineDriver.s_pendingRequests);
            }
        }
    }

    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var kv in m_fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }
}
