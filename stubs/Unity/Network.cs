// Stand-in of the host, Unity (not the real engine): WWW posts a form over HTTP in the background and
// is done when the reply (or the error) is in; a coroutine waits on it with "yield return".
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        static int inFlight;
        volatile bool done;

        /// <summary>Requests not yet answered (not a Unity API): the start waits on them so game time does not run ahead.</summary>
        public static int InFlight { get { return inFlight; } }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            System.Threading.Interlocked.Increment(ref inFlight);
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage reply = await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                    {
                        text = await reply.Content.ReadAsStringAsync();
                        if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
                    }
                }
                catch (Exception e) { error = e.Message; text = string.Empty; }
                done = true;
                System.Threading.Interlocked.Decrement(ref inFlight);
            });
        }

        public string url { get; private set; }
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return done; } }
        public override bool keepWaiting { get { return !done; } }
    }
}
