/*
 * Shows and closes a native Android progress dialog through a Java helper class. IsShow records
 * whether the last successful call opened or closed the dialog. Paramater holds an icon, title and
 * message that can be edited in the inspector, for use with the Show overload that takes it.
 */
using UnityEngine;
using System;

namespace Cross.Android
{
    /// <summary>
    /// 進捗ダイアログ
    /// </summary>
    public class ProgressDialog : AndroidBase<ProgressDialog>
    {
        protected override string ClassName { get { return "com.obveza.utility.ProgressDialog"; } }

        /// <summary>
        /// Changes only after a native call returns without throwing; calls that are skipped,
        /// unavailable or failing leave it untouched.
        /// </summary>
        public static bool IsShow { get; private set; }

        /// <summary>
        /// 進捗ダイアログの開始
        /// </summary>
        /// <param name="paramater"></param>
        public static void Show(ProgressDialog.Paramater paramater)
        {
            if (paramater == null) return;
            // The icon enum is passed as its integer value.
            Show((int)paramater.Icon, paramater.Title, paramater.Message);
        }

        /// <summary>
        /// 進捗ダイアログの開始
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public static void Show(int icon, string title, string message)
        {
            if (Skip == true) return;
            if (ExistAndroidJavaObject == false) return;

            // Any exception from the call is discarded, so Show never throws to its caller.
            try
            {
                Call("show", icon, title, message);
                IsShow = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 進捗ダイアログの終了
        /// </summary>
        public static void Close()
        {
            if (Skip == true) return;
            if (ExistAndroidJavaObject == false) return;

            try
            {
                // As in Show, errors are swallowed, and IsShow stays true if closing fails.
                Call("close");
                IsShow = false;
            }
            catch
            {
            }
        }

        [Serializable]
        public class Paramater
        {
            /// <summary>
            /// Defaults to the alert icon with an empty title and message.
            /// </summary>
            [SerializeField]
            private R.drawable icon = R.drawable.ic_dialog_alert;
            [SerializeField]
            private string title = string.Empty;
            [SerializeField]
            private string message = string.Empty;

            public Paramater() { }
            public Paramater(R.drawable icon, string title, string message)
            {
                this.icon = icon;
                this.title = title;
                this.message = message;
            }

            public R.drawable Icon { get { return icon; } }
            public string Title { get { return title; } }
            public string Message { get { return message; } }
        }

    }
}
