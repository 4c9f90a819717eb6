/*
 * Sends a menu to a static Show method of a Java class. The item list is packed into four parallel
 * underscore-joined strings: texts, icon numbers, target object names and method names.
 */
using System;
using UnityEngine;

namespace Cross.Android
{
    /// <summary>
    /// Quit用Menu
    /// (※)com.obveza.utility.MenuActivity
    /// </summary>
    public class AndroidMenu : AndroidBase<AndroidMenu>
    {
        /// <summary>
        /// AndroidBase基底からCall()するためのClass名
        /// </summary>
        protected override string ClassName
        {
            get
            {
                return "com.obveza.utility.MenuActivity";
            }
        }

        /// <summary>
        /// [Static]
        /// MenuのItem構造体配列を受け取りMenuを表示する
        /// </summary>
        /// <param name="item"></param>
        public static void Open(Item[] item)
        {
            string text = string.Empty;
            string icon = string.Empty;
            string gameObject = string.Empty;
            string method = string.Empty;

            // The first non-null item is written without a separator and each later one is
            // prefixed with Split, so a null item leaves no segment while an empty field leaves an
            // empty one. For items (text "Quit", icon 0, no target, method "Finish") and (text
            // "Back", nothing else), text becomes "Quit_Back", icon "_", gameObject "_" and method
            // "Finish_".
            bool first = true;
            for (int i = 0, len = item.Length; i < len; i++)
            {
                if (item[i] == null)
                    continue;

                if (first)
                {
                    first = false;

                    if (!string.IsNullOrEmpty(item[i].text))
                        text = item[i].text;

                    if (item[i].icon != 0)
                        icon = ((int)item[i].icon).ToString();

                    if (item[i].target != null && !string.IsNullOrEmpty(item[i].target.name))
                        gameObject = item[i].target.name;

                    if (!string.IsNullOrEmpty(item[i].method))
                        method = item[i].method;
                }
                else
                {
                    // A text that contains an underscore adds an extra separator to the joined
                    // string, which shifts the segments that follow once the string is split on
                    // Split.
                    text += Split + (!string.IsNullOrEmpty(item[i].text) ? item[i].text : string.Empty);
                    icon += Split + (item[i].icon != 0 ? ((int)item[i].icon).ToString() : string.Empty);
                    gameObject += Split + (item[i].target != null && !string.IsNullOrEmpty(item[i].target.name) ? item[i].target.name : string.Empty);
                    method += Split + (!string.IsNullOrEmpty(item[i].method) ? item[i].method : string.Empty);
                }
            }

            // ex
            // "すらいむ to メニュー ",3,"GameManager","ShowStatusWindow","_";
            CallStatic("Show", text, icon, gameObject, method, Split);
        }

        /// <summary>
        /// MenuのItemを表す構造体
        /// </summary>
        [Serializable]
        public class Item
        {
            public string text;
            /// <summary>
            /// An icon whose underlying value is 0 is sent as an empty segment rather than as "0".
            /// </summary>
            public R.drawable icon;
            public GameObject target;
            public string method;
        }
    }
}
