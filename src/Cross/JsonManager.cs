using UnityEngine;
using System;
using System.Collections;

using LitJson;

namespace Cross
{
    /// <summary>
    /// Sends the game server's requests: the name/value pairs are posted as form fields, and the JSON
    /// reply is read by JsonOperation.GetJson. Success or failure runs first, then finally.
    /// </summary>
    public class JsonManager : MonoBehaviour
    {
        /// <summary>
        /// When set (for example "http://127.0.0.1:8080"), every request goes to this host with the
        /// path of its URL; the URLs in the code stay as they are.
        /// </summary>
        public static string Host = string.Empty;

        static JsonManager instance;

        static JsonManager Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("JsonManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<JsonManager>();
                }
                return instance;
            }
        }

        public static JsonOperation Create(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params object[] post)
        {
            if (!string.IsNullOrEmpty(Host))
            {
                url = Host.TrimEnd('/') + new Uri(url).PathAndQuery;
            }
            return new JsonOperation(url, success, failure, @finally, post);
        }

        internal static void Run(IEnumerator routine)
        {
            Instance.StartCoroutine(routine);
        }
    }

    public class JsonOperation
    {
        readonly Action<JsonOperation> success;
        readonly Action<JsonOperation> failure;
        readonly Action<JsonOperation> @finally;
        readonly object[] post;

        public JsonOperation(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, object[] post)
        {
            Url = url;
            this.success = success;
            this.failure = failure;
            this.@finally = @finally;
            this.post = post ?? new object[0];
        }

        public string Url { get; private set; }
        public string Text { get; private set; }
        public string Error { get; private set; }
        public bool IsDone { get; private set; }

        public void Start()
        {
            JsonManager.Run(Send());
        }

        IEnumerator Send()
        {
            // Pairs whose value is null are left out of the form.
            WWWForm form = new WWWForm();
            for (int i = 0; i + 1 < post.Length; i += 2)
            {
                if (post[i] != null && post[i + 1] != null) { form.AddField(post[i].ToString(), post[i + 1].ToString()); }
            }

            WWW www = new WWW(Url, form);
            yield return www;

            Text = www.text;
            Error = www.error;
            IsDone = true;

            if (string.IsNullOrEmpty(Error))
            {
                if (success != null) { success(this); }
            }
            else
            {
                Debug.Log("JsonOperation " + Url + " : " + Error);
                if (failure != null) { failure(this); }
            }
            if (@finally != null) { @finally(this); }
        }

        /// <summary>
        /// The reply as T, or null when the request failed or the reply is not T's JSON.
        /// </summary>
        public T GetJson<T>()
        {
            if (!string.IsNullOrEmpty(Error) || string.IsNullOrEmpty(Text)) { return default(T); }
            try
            {
                return JsonMapper.ToObject<T>(Text);
            }
            catch (Exception e)
            {
                Debug.Log("JsonOperation.GetJson<" + typeof(T).Name + "> : " + e.Message);
                return default(T);
            }
        }
    }
}
