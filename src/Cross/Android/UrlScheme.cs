/*
 * Opens a URL through a static Java helper, appending an escaped suffix and passing a GameObject
 * name and a method name along with it.
 */
using UnityEngine;
using System;

namespace Cross.Android
{
    /// <summary>
    /// URLスキーム
    /// </summary>
    public class UrlScheme : AndroidBase<UrlScheme>
    {
        protected override string ClassName { get { return "com.obveza.utility.UrlScheme"; } }

        /// <summary>
        /// URLスキームの開く
        /// </summary>
        /// <param name="url"></param>
        /// <param name="add"></param>
        /// <param name="gameObject"></param>
        /// <param name="methodName"></param>
        public static void Open(string url, string add, GameObject gameObject, string methodName)
        {
            if (string.IsNullOrEmpty(url)) return;
            try
            {
                // add is escaped, then any remaining spaces and '#' signs are percent-encoded
                // before it is appended to url, which is left unchanged. A null add makes
                // EscapeUriString throw, and the empty catch discards that as it does every other
                // error. A null gameObject is sent as an empty name.
                CallStatic("open", url + Uri.EscapeUriString(add).Replace(" ", "%20").Replace("#", "%23"), gameObject == null ? string.Empty : gameObject.name, methodName);
            }
            catch
            {
            }
        }
    }
}
