/*
 * Bridges a native Android alert dialog to Unity. Paramater is serializable so it can be filled in
 * the inspector, and it holds the icon, title, message, up to three Button entries and extra
 * arguments. Show(Paramater) unpacks every button into text, GameObject, method and value, and
 * leaves empty strings where a button is absent. The flat Show overload then joins the extra
 * arguments with underscores, replaces each GameObject by its name and invokes show on the Java
 * object that AndroidBase creates from ClassName. Nothing is returned and failures are swallowed,
 * so a dialog that cannot be shown simply does not appear.
 */
using System;
using UnityEngine;

namespace Cross.Android
{
    /// <summary>
    /// AlertDialog呼び出し
    /// </summary>
    public class AlertDialog : AndroidBase<AlertDialog>
    {
        /// <summary>
        /// AndroidBase基底からCall()するためのClass名
        /// </summary>
        protected override string ClassName
        {
            get
            {
                // AndroidBase builds its AndroidJavaObject from this fully qualified Java class
                // name on the first ExistAndroidJavaObject check, so if the Android build has no
                // such class every Show returns without effect.
                return "com.obveza.utility.Dialog";
            }
        }

        /// <summary>
        /// Paramaterクラスをインスタンスで利用する
        /// </summary>
        /// <param name="paramater"></param>
        public static void Show(Paramater paramater)
        {
            // A null parameter set is ignored rather than producing an empty dialog.
            if (paramater == null)
                return;

            // 該当ボタンのテキストを取得
            // 00の場合はnull
            string positiveText = string.Empty;
            string neutralText = string.Empty;
            string negativeText = string.Empty;

            // GameObject
            GameObject positiveGameObject = null;
            GameObject neutralGameObject = null;
            GameObject negativeGameObject = null;

            // Methodテキスト
            string positiveMethod = string.Empty;
            string neutralMethod = string.Empty;
            string negativeMethod = string.Empty;

            // Valueテキスト
            string positiveValue = string.Empty;
            string neutralValue = string.Empty;
            string negativeValue = string.Empty;

            // Positive
            Paramater.Button button = paramater.PositiveButton;
            // A button left null keeps the empty-string defaults and a null GameObject, so the
            // flat overload sends an empty text, object name, method and value for that slot.
            if (button != null)
            {
                positiveText = button.Text;
                positiveGameObject = button.GameObject;
                positiveMethod = button.Method;
                positiveValue = button.Value;
            }

            // Neutral
            button = paramater.NeutralButton;
            if (button != null)
            {
                neutralText = button.Text;
                neutralGameObject = button.GameObject;
                neutralMethod = button.Method;
                neutralValue = button.Value;
            }

            // Negative
            button = paramater.NegativeButton;
            if (button != null)
            {
                negativeText = button.Text;
                negativeGameObject = button.GameObject;
                negativeMethod = button.Method;
                negativeValue = button.Value;
            }

            // 表示
            AlertDialog.Show((int)paramater.Icon // Icon
                , paramater.Title // Title
                , paramater.Message // Message
                , positiveText, positiveGameObject, positiveMethod, positiveValue
                , neutralText, neutralGameObject, neutralMethod, neutralValue
                , negativeText, negativeGameObject, negativeMethod, negativeValue
                , paramater.Params
                );
        }

        /// <summary>
        /// 各ボタンのテキストを受け取り
        /// Nullを受付（指定がない場合は非表示）
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="positiveText"></param>
        /// <param name="neutralText"></param>
        /// <param name="negativeText"></param>
        /// <param name="params"></param>
        public static void Show(int icon, string title, string message
            , string positiveText, GameObject positiveGameObject, string positiveMethod, string positiveValue
            , string neutralText, GameObject neutralGameObject, string neutralMethod, string neutralValue
            , string negativeText, GameObject negativeGameObject, string negativeMethod, string negativeValue
            , params object[] @params)
        {
            // Skip中は処理しない
            if (Skip)
                return;

            // AndroidJavaObjectが存在しないなら
            if (!ExistAndroidJavaObject)
                return;

            // @param連結
            string _params = string.Empty;
            // Extra arguments are flattened into one underscore-joined string because only that
            // single value is passed on; for example params {3, "a"} gives "3" and then "3_a".
            if (@params != null && @params.Length > 0)
            {
                for (int i = 0, len = @params.Length; i < len; i++)
                {
                    // A null element contributes only an underscore, so {1, null, 2} builds "1",
                    // then "1_", then "1__2", which puts the value after a null one separator
                    // further along.
                    if (@params[i] == null)
                        _params += "_";
                    else if (string.IsNullOrEmpty(_params))
                        _params += @params[i].ToString();
                    else
                        _params += "_" + @params[i].ToString();
                }
            }

            try
            {
                // AndroidJavaObject.Call resolves the Java method by name and argument types, so
                // these sixteen arguments in this order are the contract with the native class:
                // icon, title and message, then text, object name, method and value for positive,
                // neutral and negative, then the joined params. Only GameObject names are passed,
                // and a missing object becomes an empty name.
                Call("show"
                    , icon
                    , title
                    , message
                    , positiveText
                    , positiveGameObject == null ? string.Empty : positiveGameObject.name
                    , positiveMethod
                    , positiveValue
                    , neutralText
                    , neutralGameObject == null ? string.Empty : neutralGameObject.name
                    , neutralMethod
                    , neutralValue
                    , negativeText
                    , negativeGameObject == null ? string.Empty : negativeGameObject.name
                    , negativeMethod
                    , negativeValue
                    , _params
                    );
            }
            catch { }
        }

        /// <summary>
        /// AlertDialog.Showに設定したい内容をまとめるクラス
        /// インスペクタ上から直接設定することが可能
        /// UnityEditorで絵文字は表示できないので注意
        /// </summary>
        [Serializable]
        public class Paramater
        {
            #region FiledValue
            /// <summary>
            /// This is the default icon for instances created by the inspector or the parameterless
            /// constructor; Show casts the R.drawable value to int before sending it.
            /// </summary>
            [SerializeField]
            R.drawable icon = R.drawable.ic_dialog_alert;

            [SerializeField]
            string title = string.Empty;

            [SerializeField]
            string message = string.Empty;

            [SerializeField]
            Button positiveButton;

            [SerializeField]
            Button neutralButton;

            [SerializeField]
            Button negativeButton;

            // その他の引数
            object[] @params;
            #endregion

            /// <summary>
            /// Leaves the fields at their initializers; the button fields are filled only if
            /// serialization supplies them.
            /// </summary>
            public Paramater() { }

            public Paramater(R.drawable icon, string title, string message, Button positiveButton, Button neutralButton, Button negativeButton, params object[] @params)
            {
                this.icon = icon;
                this.title = title;
                this.message = message;
                this.positiveButton = positiveButton;
                this.neutralButton = neutralButton;
                this.negativeButton = negativeButton;
                this.@params = @params;
            }

            #region Property
            /// <summary>
            /// The properties are read-only, so a Paramater's contents are fixed after construction
            /// or deserialization; a different dialog needs a new instance.
            /// </summary>
            public R.drawable Icon
            {
                get
                {
                    return this.icon;
                }
            }

            public string Title
            {
                get
                {
                    return title;
                }
            }

            public string Message
            {
                get
                {
                    return message;
                }
            }

            public Button PositiveButton
            {
                get
                {
                    return this.positiveButton;
                }
            }

            public Button NeutralButton
            {
                get
                {
                    return this.neutralButton;
                }
            }

            public Button NegativeButton
            {
                get
                {
                    return this.negativeButton;
                }
            }

            public object[] Params
            {
                get
                {
                    return @params;
                }
            }
            #endregion

            /// <summary>
            /// AlertDialogのボタン用
            /// </summary>
            [Serializable]
            public class Button
            {
                #region FiledValue
                /// <summary>
                /// Only this object's name crosses to Java; Show substitutes an empty string when
                /// it is null.
                /// </summary>
                [SerializeField]
                UnityEngine.GameObject gameObject;

                [SerializeField]
                string text = string.Empty;

                /// <summary>
                /// This method name is sent alongside the object's name. Callers in this code pass
                /// names of their own methods, and ServerDataDialogBase puts the dialog's lookup id
                /// in Value.
                /// </summary>
                [SerializeField]
                string method = string.Empty;

                [SerializeField]
                string value = string.Empty;
                #endregion

                public Button() { }

                /// <summary>
                /// Constructor for building buttons from code; the quit dialog, for example, passes
                /// an empty string as value.
                /// </summary>
                public Button(string text, UnityEngine.GameObject gameObject, string method, string value)
                {
                    this.text = text;
                    this.gameObject = gameObject;
                    this.method = method;
                    this.value = value;
                }

                #region Property
                public string Text
                {
                    get
                    {
                        return this.text;
                    }
                }

                public GameObject GameObject { get { return this.gameObject; } }

                public string Method
                {
                    get
                    {
                        return this.method;
                    }
                }

                public string Value
                {
                    get
                    {
                        return this.value;
                    }
                }
                #endregion
            }
        }
    }
}
