// Stand-in for UnityEngine.WWW and WWWForm: real HTTP through System.Net.Http, started at construction.
// A coroutine that yields a WWW resumes once the request is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        internal HttpContent Content() { return new FormUrlEncodedContent(fields); }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        byte[] body = new byte[0];
        string failure;
        volatile bool done;

        /// <summary>GET url.</summary>
        public WWW(string url) : this(url, (HttpContent)null) { }
        /// <summary>POST the form, application/x-www-form-urlencoded.</summary>
        public WWW(string url, WWWForm form) : this(url, form.Content()) { }
        WWW(string url, HttpContent content)
        {
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage r = content == null
                        ? await client.GetAsync(url, cancel.Token)
                        : await client.PostAsync(url, content, cancel.Token))
                    {
                        body = await r.Content.ReadAsByteArrayAsync(cancel.Token);
                        if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
                }
                catch (Exception e) { failure = e.Message; }
                done = true;
            });
        }

        public bool isDone { get { return done; } }
        /// <summary>Null on success; the failure or the HTTP status otherwise.</summary>
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done ? body : new byte[0]; } }
        /// <summary>
        /// Always decoded as UTF-8, while Unity's WWW follows the charset named in the response's
        /// Content-Type.
        /// </summary>
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public override bool keepWaiting { get { return !done; } }
        public void Dispose() { if (!done) cancel.Cancel(); }
    }
}
