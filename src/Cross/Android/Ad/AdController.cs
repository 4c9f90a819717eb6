/*
 * Wraps Android ad plugins in a Unity component. AdController picks an ad network for its slot,
 * drives a Java plugin object through load, show and close calls, and reports results through
 * events. Play stores the flags and callbacks. Load asks AdManager.Judge for a one-based company
 * index, builds the matching AdAndroidJavaObject subclass and passes it screen coordinates or
 * timing settings. Each subclass names its Java class and adds its own IDs from
 * AdManager.AdInfomationData, while the base class creates the Java object lazily and packs
 * arguments into flat arrays. The public On* methods set IsLoaded and fire LoadEvent, ShowEvent
 * and CloseEvent, and a static list of controllers lets CloseAd and RemoveAd act on every
 * controller of one AdSetting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cross.Android.Ad
{
    /// <summary>
    /// One controller serves one ad slot. adSetting selects the table row, adType the kind of ad,
    /// and adAndroidJavaObject holds the plugin object for the current load until Close or
    /// OnLoadFailure drops it.
    /// </summary>
    public class AdController : AndroidButton
    {
        public class Scale
        {
            public static readonly Vector3 Icon = new Vector3(80, 80, 1);
            public static readonly Vector3 Banner = new Vector3(450, 80, 1);
            public static readonly Vector3 Rectangle = new Vector3(300, 250, 1);
        }

        /// <summary>
        /// Chooses which Load and Show method is called and which class-name property AJO reads.
        /// Rectangle has no branch in the company switch of Load, so no new object is built for it
        /// there.
        /// </summary>
        public enum AdType
        {
            Icon,
            Banner,
            Rectangle,
            Interstitial,
            Dialog,
        }

        /// <summary>
        /// The order matches the Icon branch of the judged-index switch in Load and the Icon case
        /// in Log: index 0 is Nend, 1 Aster, 2 GameFeat, 3 DirectTap.
        /// </summary>
        public enum Icon
        {
            Nend,
            Aster,
            GameFeat,
            DirectTap,
        }

        /// <summary>
        /// The order matches the Banner branch in Load and Log: index 0 builds Mediation, 1 Nend, 2
        /// InMobi.
        /// </summary>
        public enum Banner
        {
            Mediation,
            Nend,
            InMobi,
        }

        public enum Interstitial
        {
            AdMob,
            GameFeat,
            Nend,
            ObveZa,
            AppliPromotion,
            Mediation,
        }

        /// <summary>
        /// Used only when AdManager.IsConnect is true: index 0 is AdMob and 1 is Nend. Log prints
        /// these names only while connected.
        /// </summary>
        public enum Dialog
        {
            AdMob,
            Nend,
        }

        /// <summary>
        /// SelectedCompany returns this from the runtime type of the current ad object, and None
        /// when there is none. These values are not the judged indices used by the per-type enums.
        /// </summary>
        public enum Company
        {
            None,
            Mediation,
            AdMob,
            Nend,
            Aster,
            GameFeat,
            DirectTap,
            ObveZa,
            AppliPromotion,
            InMobi,
        }

        /// <summary>
        /// Cast to int, this is the row id that Status looks up in AdManager.AdTable and the key
        /// passed to AdManager.Judge. CloseAd and RemoveAd also group controllers by it.
        /// </summary>
        [HideInInspector]
        public AdSetting adSetting;

        [HideInInspector]
        public AdType adType;

        /// <summary>
        /// Zero-based index from the last Judge result, -1 when nothing was judged. Only Log reads
        /// it, through the per-type enum order, so -1 adds no company name to the message.
        /// </summary>
        [HideInInspector]
        public int adCompany = 0;

        /// <summary>
        /// Its position and lossyScale give the screen rectangle for icon, banner and rectangle
        /// loads. Without a target or a camera, AdSquare returns an all-zero Square.
        /// </summary>
        [HideInInspector]
        public GameObject target;

        [HideInInspector]
        public Camera camera;

        /// <summary>
        /// When true, OnEnable queues a Show or a Load to run in the next LateUpdate.
        /// </summary>
        [HideInInspector]
        public bool onEnable = true;

        /// <summary>
        /// When true, disabling the component closes the current ad.
        /// </summary>
        [HideInInspector]
        public bool onDisable = true;

        /// <summary>
        /// When true, OnClick runs Play with the stored load and show flags.
        /// </summary>
        [HideInInspector]
        public bool onClick = true;

        /// <summary>
        /// Play overwrites load and show with its arguments. OnEnable, OnLoadSuccess and the
        /// AppliPromotion branch of Load read them later.
        /// </summary>
        [HideInInspector]
        public bool load;

        [HideInInspector]
        public bool show;

        /// <summary>
        /// When true, both close callbacks start a new Load through OnCloseFinally.
        /// </summary>
        [HideInInspector]
        public bool showLaterLoad;

        /// <summary>
        /// When true, Positive quits the application.
        /// </summary>
        [HideInInspector]
        public bool applicationQuit;

        [HideInInspector]
        public bool openUrl;

        /// <summary>
        /// These are passed only to the Java load of an interstitial. The Load overloads that take
        /// progress and timeOut overwrite loadProgress and loadTimeOut, but no method writes
        /// loadLimit.
        /// </summary>
        [HideInInspector]
        public bool loadProgress = true;

        [HideInInspector]
        public float loadLimit = 0.5f;

        [HideInInspector]
        public float loadTimeOut = 5.0f;

        /// <summary>
        /// Show copies its arguments into these three. showProgress also affects loading, because
        /// the show flag sent with an interstitial load is show &amp;&amp; showProgress.
        /// </summary>
        [HideInInspector]
        public bool showProgress = true;

        [HideInInspector]
        public float showLimit = 0.5f;

        [HideInInspector]
        public float showTimeOut = 5.0f;

        /// <summary>
        /// Describes a native alert. ShowDialog flattens it into fifteen values, sends each
        /// button's GameObject by name, and uses empty strings for a button that is null.
        /// </summary>
        [Serializable]
        public class AlertDialog
        {
            [Serializable]
            public class Button
            {
                public GameObject gameObject;

                public string text = string.Empty;

                public string method = string.Empty;

                public string value = string.Empty;

                public Button()
                {

                }

                public Button(string text, GameObject gameObject, string method, string value)
                {
                    this.text = text;
                    this.gameObject = gameObject;
                    this.method = method;
                    this.value = value;
                }
            }

            /// <summary>
            /// Sent as its int value by ShowDialog.
            /// </summary>
            public R.drawable icon = R.drawable.ic_dialog_alert;

            public string title = string.Empty;

            public string message = string.Empty;

            public Button positiveButton;

            public Button neutralButton;

            public Button negativeButton;

            public object[] @params;

            public AlertDialog()
            {

            }

            public AlertDialog(R.drawable icon, string title, string message, Button positiveButton, Button neutralButton, Button negativeButton, params object[] @params)
            {
                this.icon = icon;
                this.title = title;
                this.message = message;
                this.positiveButton = positiveButton;
                this.neutralButton = neutralButton;
                this.negativeButton = negativeButton;
                this.@params = @params;
            }
        }

        /// <summary>
        /// Load and Show pick the Japanese or English instance by Utility.Japanese. Load with an
        /// alertDialog argument writes that argument back into the instance for the current
        /// language.
        /// </summary>
        public AlertDialog alertDialogJapanese;

        public AlertDialog alertDialogEnglish;

        /// <summary>
        /// Pixel rectangle as AdSquare builds it. x grows to the right, and top and bottom are
        /// counted down from the top edge of the screen.
        /// </summary>
        public struct Square
        {
            public int left;

            public int top;

            public int right;

            public int bottom;

            public Square(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }
        }

        /// <summary>
        /// Base for one plugin object per load. A subclass overrides the class-name property of
        /// each ad type it supports and the matching public Load method that adds its own IDs.
        /// Every Java call goes through Call, which reports a failed call to the callback given at
        /// construction.
        /// </summary>
        public abstract class AdAndroidJavaObject
        {
            /// <summary>
            /// AJO appends a dot and the subclass's class name for the current AdType to this
            /// prefix.
            /// </summary>
            private const string PackageName = "com.obveza.ad";

            /// <summary>
            /// AJO creates this on first use and reuses it for every later call.
            /// </summary>
            private AndroidJavaObject ajo;

            /// <summary>
            /// Invoked with false only when Call cannot reach the Java object or the call throws. A
            /// successful call never invokes it.
            /// </summary>
            private Action<bool> Finally;

            /// <summary>
            /// Joins the subclass-specific extras into the single last string of a load call.
            /// </summary>
            private const string Split = "_";

            /// <summary>
            /// With no callback, a failed call is only logged.
            /// </summary>
            public AdAndroidJavaObject(AdType adType)
            {
                Initialize(adType, null);
            }

            public AdAndroidJavaObject(AdType adType, Action<bool> @finally)
            {
                Initialize(adType, @finally);
            }

            /// <summary>
            /// These name properties default to null. A subclass that does not override one leaves
            /// AJO with only the prefix and a dot as the class name for that ad type.
            /// </summary>
            protected virtual string Icon
            {
                get;
                set;
            }

            protected virtual string Banner
            {
                get;
                set;
            }

            protected virtual string Rectangle
            {
                get;
                set;
            }

            protected virtual string Interstitial
            {
                get;
                set;
            }

            protected virtual string Dialog
            {
                get;
                set;
            }

            public AdType AdType
            {
                get;
                private set;
            }

            /// <summary>
            /// A new GUID is made in Initialize for each instance and sent as the second value of
            /// every load call. Load builds a new instance each time, so each load gets its own Id.
            /// </summary>
            public string Id
            {
                get;
                private set;
            }

            /// <summary>
            /// While ajo is still null, each access repeats the lookup, so a Java class that cannot
            /// be created is tried and logged again on every call.
            /// </summary>
            private AndroidJavaObject AJO
            {
                get
                {
                    if (ajo == null)
                    {
                        string pkg = PackageName + ".";

                        switch (AdType)
                        {
                            case AdType.Icon:
                                pkg += Icon;
                                break;
                            case AdType.Banner:
                                pkg += Banner;
                                break;
                            case AdType.Rectangle:
                                pkg += Rectangle;
                                break;
                            case AdType.Interstitial:
                                pkg += Interstitial;
                                break;
                            case AdType.Dialog:
                                pkg += Dialog;
                                break;
                        }

                        // Any exception from the constructor is swallowed here. The null check
                        // below turns the failure into a log line.
                        try
                        {
                            ajo = new AndroidJavaObject(pkg);
                        }
                        catch
                        {

                        }

                        if (ajo == null)
                        {
                            Debug.Log("Cross.Android.Ad.AdController.AdAndroidJavaObject.AJO : \"" + pkg + "\" not exist.");
                        }
                    }

                    return ajo;
                }
            }

            /// <summary>
            /// Both constructors use this, so AdType, the callback and a fresh Id are always set
            /// before any call.
            /// </summary>
            private void Initialize(AdType adType, Action<bool> @finally)
            {
                AdType = adType;
                Finally = @finally;
                Id = Guid.NewGuid().ToString();
            }

            /// <summary>
            /// The public Load methods in the base do nothing. An object asked to load a type its
            /// subclass does not override sends nothing and fires no callback, not even the failure
            /// callback.
            /// </summary>
            public virtual void LoadInterstitial(GameObject manager, bool show, bool progress, float limit, float timeOut)
            {

            }

            /// <summary>
            /// Sends seven values: the manager name, Id, show, progress, limit, timeOut, and the
            /// joined extras.
            /// </summary>
            protected void LoadInterstitial(GameObject manager, bool show, bool progress, float limit, float timeOut, params object[] args)
            {
                Call("load", ToObjectArray(manager, Id, show, progress, limit, timeOut, args));
            }

            /// <summary>
            /// Banner, icon and rectangle loads share one layout: manager name, Id, left, top,
            /// right, bottom, then the joined extras.
            /// </summary>
            public virtual void LoadBanner(GameObject manager, Square square)
            {

            }

            protected void LoadBanner(GameObject manager, Square square, params object[] args)
            {
                Call("load", ToObjectArray(manager, Id, square.left, square.top, square.right, square.bottom, args));
            }

            public virtual void LoadIcon(GameObject manager, Square square)
            {

            }

            protected void LoadIcon(GameObject manager, Square square, params object[] args)
            {
                Call("load", ToObjectArray(manager, Id, square.left, square.top, square.right, square.bottom, args));
            }

            public virtual void LoadRectangle(GameObject manager, Square square)
            {

            }

            protected void LoadRectangle(GameObject manager, Square square, params object[] args)
            {
                Call("load", ToObjectArray(manager, Id, square.left, square.top, square.right, square.bottom, args));
            }

            public virtual void LoadDialog(GameObject manager)
            {

            }

            /// <summary>
            /// Sends three values: the manager name, Id, and the joined extras.
            /// </summary>
            protected void LoadDialog(GameObject manager, params object[] args)
            {
                Call("load", ToObjectArray(manager, Id, args));
            }

            /// <summary>
            /// The base Show methods forward straight to Call. Of all the subclasses, only
            /// AppliPromotion overrides one of them.
            /// </summary>
            public virtual void ShowInterstitial()
            {
                Call("show");
            }

            /// <summary>
            /// Sends progress, limit and timeOut as three separate values, without the manager name
            /// or Id.
            /// </summary>
            public virtual void ShowInterstitial(bool progress, float limit, float timeOut)
            {
                Call("show", progress, limit, timeOut);
            }

            public virtual void ShowBanner()
            {
                Call("show");
            }

            public virtual void ShowIcon()
            {
                Call("show");
            }

            public virtual void ShowRectangle()
            {
                Call("show");
            }

            /// <summary>
            /// Returns with no Java call and no callback when alertDialog is null. Missing buttons
            /// and button GameObjects become empty strings instead of failing.
            /// </summary>
            public virtual void ShowDialog(AlertDialog alertDialog)
            {
                if (alertDialog == null)
                {
                    return;
                }

                string positiveText = string.Empty;
                string positiveGameObject = string.Empty;
                string positiveMethod = string.Empty;
                string positiveValue = string.Empty;

                string neutralText = string.Empty;
                string neutralGameObject = string.Empty;
                string neutralMethod = string.Empty;
                string neutralValue = string.Empty;

                string negativeText = string.Empty;
                string negativeGameObject = string.Empty;
                string negativeMethod = string.Empty;
                string negativeValue = string.Empty;

                if (alertDialog.positiveButton != null)
                {
                    positiveText = alertDialog.positiveButton.text;
                    positiveGameObject = alertDialog.positiveButton.gameObject != null ? alertDialog.positiveButton.gameObject.name : string.Empty;
                    positiveMethod = alertDialog.positiveButton.method;
                    positiveValue = alertDialog.positiveButton.value;
                }

                if (alertDialog.neutralButton != null)
                {
                    neutralText = alertDialog.neutralButton.text;
                    neutralGameObject = alertDialog.neutralButton.gameObject != null ? alertDialog.neutralButton.gameObject.name : string.Empty;
                    neutralMethod = alertDialog.neutralButton.method;
                    neutralValue = alertDialog.neutralButton.value;
                }

                if (alertDialog.negativeButton != null)
                {
                    negativeText = alertDialog.negativeButton.text;
                    negativeGameObject = alertDialog.negativeButton.gameObject != null ? alertDialog.negativeButton.gameObject.name : string.Empty;
                    negativeMethod = alertDialog.negativeButton.method;
                    negativeValue = alertDialog.negativeButton.value;
                }

                // The order is icon, title and message, then text, GameObject name, method and
                // value for the positive, neutral and negative buttons in turn.
                Call("show", ToObjectArray((int)alertDialog.icon, alertDialog.title, alertDialog.message, positiveText, positiveGameObject, positiveMethod, positiveValue, neutralText, neutralGameObject, neutralMethod, neutralValue, negativeText, negativeGameObject, negativeMethod, negativeValue));
            }

            public virtual void Close()
            {
                Call("close");
            }

            /// <summary>
            /// Returns true only when the Java object exists and the call returned without an
            /// exception.
            /// </summary>
            protected bool Call(string methodName, params object[] args)
            {
                bool isCall = false;

                if (AJO != null)
                {
                    try
                    {
                        AJO.Call(methodName, args);

                        isCall = true;
                    }
                    catch
                    {
                        // The message shows only the package prefix and the method name, not the
                        // full class name.
                        Debug.Log("Cross.Android.Ad.AdController.AdAndroidJavaObject.Call : \"" + PackageName + "." + methodName + "\" not exist.");
                    }
                }

                // Only a failure reaches the callback here. A success does not call it.
                if (!isCall && Finally != null)
                {
                    Finally(isCall);
                }

                return isCall;
            }

            /// <summary>
            /// The manager goes by name, or as an empty string when null. For the extras, a null
            /// element adds a bare separator, and any later element is prefixed with the separator
            /// once parameters is non-empty. For args ("a", null, "b") the string goes "a", "a_",
            /// "a__b". For (null, "b") it goes "_", then "__b". With args null or empty, the last
            /// value is an empty string.
            /// </summary>
            private object[] ToObjectArray(GameObject manager, string id, int left, int top, int right, int bottom, params object[] args)
            {
                List<object> result = new List<object>();

                result.Add(manager != null ? manager.name : string.Empty);
                result.Add(id);
                result.Add(left);
                result.Add(top);
                result.Add(right);
                result.Add(bottom);

                string parameters = string.Empty;

                if (args != null && args.Length > 0)
                {
                    for (int i = 0, n = args.Length; i < n; i++)
                    {
                        if (args[i] == null)
                        {
                            parameters += Split;
                        }
                        else if (string.IsNullOrEmpty(parameters))
                        {
                            parameters += args[i].ToString();
                        }
                        else
                        {
                            parameters += Split + args[i].ToString();
                        }
                    }
                }

                result.Add(parameters);

                return result.ToArray();
            }

            /// <summary>
            /// Builds the same layout as the Square overload, with the four interstitial settings
            /// in place of the rectangle.
            /// </summary>
            private object[] ToObjectArray(GameObject manager, string id, bool show, bool progress, float limit, float timeOut, params object[] args)
            {
                List<object> result = new List<object>();

                result.Add(manager != null ? manager.name : string.Empty);
                result.Add(id);
                result.Add(show);
                result.Add(progress);
                result.Add(limit);
                result.Add(timeOut);

                string parameters = string.Empty;

                if (args != null && args.Length > 0)
                {
                    for (int i = 0, n = args.Length; i < n; i++)
                    {
                        if (args[i] == null)
                        {
                            parameters += Split;
                        }
                        else if (string.IsNullOrEmpty(parameters))
                        {
                            parameters += args[i].ToString();
                        }
                        else
                        {
                            parameters += Split + args[i].ToString();
                        }
                    }
                }

                result.Add(parameters);

                return result.ToArray();
            }

            private object[] ToObjectArray(GameObject manager, string id, bool progress, float limit, float timeOut, params object[] args)
            {
                List<object> result = new List<object>();

                result.Add(manager != null ? manager.name : string.Empty);
                result.Add(id);
                result.Add(progress);
                result.Add(limit);
                result.Add(timeOut);

                string parameters = string.Empty;

                if (args != null && args.Length > 0)
                {
                    for (int i = 0, n = args.Length; i < n; i++)
                    {
                        if (args[i] == null)
                        {
                            parameters += Split;
                        }
                        else if (string.IsNullOrEmpty(parameters))
                        {
                            parameters += args[i].ToString();
                        }
                        else
                        {
                            parameters += Split + args[i].ToString();
                        }
                    }
                }

                result.Add(parameters);

                return result.ToArray();
            }

            /// <summary>
            /// Used by dialog loads: the manager name, Id and the joined extras only.
            /// </summary>
            private object[] ToObjectArray(GameObject manager, string id, params object[] args)
            {
                List<object> result = new List<object>();

                result.Add(manager != null ? manager.name : string.Empty);
                result.Add(id);

                string parameters = string.Empty;

                if (args != null && args.Length > 0)
                {
                    for (int i = 0, n = args.Length; i < n; i++)
                    {
                        if (args[i] == null)
                        {
                            parameters += Split;
                        }
                        else if (string.IsNullOrEmpty(parameters))
                        {
                            parameters += args[i].ToString();
                        }
                        else
                        {
                            parameters += Split + args[i].ToString();
                        }
                    }
                }

                result.Add(parameters);

                return result.ToArray();
            }

            /// <summary>
            /// Builds the fifteen-value array that ShowDialog sends, in parameter order.
            /// </summary>
            private object[] ToObjectArray(int iconId, string title, string message, string positiveText, string positiveGameObject, string positiveMethod, string positiveValue, string neutralText, string neutralGameObject, string neutralMethod, string neutralValue, string negativeText, string negativeGameObject, string negativeMethod, string negativeValue)
            {
                List<object> result = new List<object>();

                result.Add(iconId);
                result.Add(title);
                result.Add(message);
                result.Add(positiveText);
                result.Add(positiveGameObject);
                result.Add(positiveMethod);
                result.Add(positiveValue);
                result.Add(neutralText);
                result.Add(neutralGameObject);
                result.Add(neutralMethod);
                result.Add(neutralValue);
                result.Add(negativeText);
                result.Add(negativeGameObject);
                result.Add(negativeMethod);
                result.Add(negativeValue);

                return result.ToArray();
            }
        }

        /// <summary>
        /// Supports Banner and Interstitial and sends one extra, the ad unit id. With no
        /// AdManager.AdInfomationData, both loads return without a call or a callback.
        /// </summary>
        public class Mediation : AdAndroidJavaObject
        {
            public Mediation(AdType adType, Action<bool> @finally) : base(adType, @finally)
            {
            }

            protected override string Banner
            {
                get
                {
                    return "MediationBunnerManager";
                }
            }

            protected override string Interstitial
            {
                get
                {
                    return "MediationInterstitialManager";
                }
            }

            public override void LoadBanner(GameObject manager, Square square)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadBanner(manager, square, AdManager.AdInfomationData.mediation.banner.adUnitId);
            }

            public override void LoadInterstitial(GameObject manager, bool show, bool progress, float limit, float timeOut)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadInterstitial(manager, show, progress, limit, timeOut, AdManager.AdInfomationData.mediation.interstitial.adUnitId);
            }
        }

        /// <summary>
        /// Supports Interstitial and Dialog. Each load returns silently when
        /// AdManager.AdInfomationData is null.
        /// </summary>
        public class AdMob : AdAndroidJavaObject
        {
            public AdMob(AdType adType, Action<bool> @finally) : base(adType, @finally)
            {
            }

            protected override string Interstitial
            {
                get
                {
                    return "AdMobInterstitial";
                }
            }

            protected override string Dialog
            {
                get
                {
                    return "AdMobDialog";
                }
            }

            public override void LoadInterstitial(GameObject manager, bool show, bool progress, float limit, float timeOut)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadInterstitial(manager, show, progress, limit, timeOut, AdManager.AdInfomationData.adMob.interstitial.adUnitId);
            }

            public override void LoadDialog(GameObject manager)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                // The unit id and the size cast to int are joined with the separator, so unit id
                // "u" and size value 2 give "u_2".
                LoadDialog(manager, AdManager.AdInfomationData.adMob.dialog.adUnitId, (int)AdManager.AdInfomationData.adMob.dialog.size);
            }
        }

        /// <summary>
        /// Supports Banner, Interstitial, Icon and Dialog. Every load sends spotID and apiKey
        /// joined as "spotID_apiKey", and each returns silently when AdManager.AdInfomationData is
        /// null.
        /// </summary>
        public class Nend : AdAndroidJavaObject
        {
            public Nend(AdType adType, Action<bool> @finally) : base(adType, @finally)
            {
            }

            protected override string Banner
            {
                get
                {
                    return "NendBanner";
                }
            }

            protected override string Interstitial
            {
                get
                {
                    return "NendInterstitial";
                }
            }

            protected override string Icon
            {
                get
                {
                    return "NendIcon";
                }
            }

            protected override string Dialog
            {
                get
                {
                    return "NendDialog";
                }
            }

            public override void LoadBanner(GameObject manager, Square square)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadBanner(manager, square, AdManager.AdInfomationData.nend.banner.spotID, AdManager.AdInfomationData.nend.banner.apiKey);
            }

            public override void LoadInterstitial(GameObject manager, bool show, bool progress, float limit, float timeOut)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadInterstitial(manager, show, progress, limit, timeOut, AdManager.AdInfomationData.nend.interstitial.spotID, AdManager.AdInfomationData.nend.interstitial.apiKey);
            }

            public override void LoadIcon(GameObject manager, Square square)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadIcon(manager, square, AdManager.AdInfomationData.nend.icon.spotID, AdManager.AdInfomationData.nend.icon.apiKey);
            }

            public override void LoadDialog(GameObject manager)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadDialog(manager, AdManager.AdInfomationData.nend.dialog.spotID, AdManager.AdInfomationData.nend.dialog.apiKey);
            }
        }

        /// <summary>
        /// Supports Icon only and sends the mediaCode as the single extra.
        /// </summary>
        public class Aster : AdAndroidJavaObject
        {
            public Aster(AdType adType, Action<bool> @finally) : base(adType, @finally)
            {
            }

            protected override string Icon
            {
                get
                {
                    return "AsterIcon";
                }
            }

            public override void LoadIcon(GameObject manager, Square square)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadIcon(manager, square, AdManager.AdInfomationData.aster.icon.mediaCode);
            }
        }

        /// <summary>
        /// Supports Interstitial and Icon. The icon load sends span as its extra.
        /// </summary>
        public class GameFeat : AdAndroidJavaObject
        {
            public GameFeat(AdType adType, Action<bool> @finally) : base(adType, @finally)
            {
            }

            protected override string Interstitial
            {
                get
                {
                    return "GameFeatInterstitial";
                }
            }

            protected override string Icon
            {
                get
                {
                    return "GameFeatIcon";
                }
            }

            public override void LoadInterstitial(GameObject manager, bool show, bool progress, float limit, float timeOut)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                // The null literal binds as the whole params array, so nothing is joined and the
                // last value sent is an empty string.
                LoadInterstitial(manager, show, progress, limit, timeOut, null);
            }

            public override void LoadIcon(GameObject manager, Square square)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadIcon(manager, square, AdManager.AdInfomationData.gameFeat.icon.span);
            }
        }

        /// <summary>
        /// Supports Icon only and sends the appCode as the single extra.
        /// </summary>
        public class DirectTap : AdAndroidJavaObject
        {
            public DirectTap(AdType adType, Action<bool> @finally) : base(adType, @finally)
            {
            }

            protected override string Icon
            {
                get
                {
                    return "DirectTapIcon";
                }
            }

            public override void LoadIcon(GameObject manager, Square square)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadIcon(manager, square, AdManager.AdInfomationData.directTap.icon.appCode);
            }
        }

        /// <summary>
        /// Supports Interstitial and Dialog. It does not override LoadDialog, so a dialog load
        /// sends nothing, and ShowDialog creates the Java object on its first call.
        /// </summary>
        public class ObveZa : AdAndroidJavaObject
        {
            public ObveZa(AdType adType, Action<bool> @finally) : base(adType, @finally)
            {

            }

            /// <summary>
            /// Load uses this constructor for interstitials and passes the table row's string01 as
            /// url. Dialogs use the constructor without a url.
            /// </summary>
            public ObveZa(AdType adType, string url, Action<bool> @finally) : base(adType, @finally)
            {
                this.Url = url;
            }

            protected override string Interstitial
            {
                get
                {
                    return "ObveZaInterstitial";
                }
            }

            protected override string Dialog
            {
                get
                {
                    return "AdDialogNormal";
                }
            }

            protected string Url
            {
                get;
                private set;
            }

            /// <summary>
            /// Unlike the other subclasses, this does not check AdManager.AdInfomationData. A null
            /// Url becomes a single null extra, so the last value sent is "_".
            /// </summary>
            public override void LoadInterstitial(GameObject manager, bool show, bool progress, float limit, float timeOut)
            {
                LoadInterstitial(manager, show, progress, limit, timeOut, Url);
            }
        }

        /// <summary>
        /// Has no Java class name of its own and overrides only ShowInterstitial. Load never sends
        /// a native load for it and reports success at once.
        /// </summary>
        public class AppliPromotion : AdAndroidJavaObject
        {
            public AppliPromotion(AdType adType, Action<bool> @finally) : base(adType, @finally)
            {
            }

            public override void ShowInterstitial()
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                // isClose is set to true and the Android app key comes from the loaded data.
                // Missing data makes the method return before the wall opens.
                APUnityPluginSetting setting = new APUnityPluginSetting();
                setting.setParam(APUnityPluginSetting.isClose, true);
                setting.setParam(APUnityPluginSetting.AndroidAppKey, AdManager.AdInfomationData.appliPromotion.interstitial.androidAppKey);
                APUnityPlugin.ShowAppliPromotionWall(setting);
            }
        }

        public class InMobi : AdAndroidJavaObject
        {
            public InMobi(AdType adType, Action<bool> @finally) : base(adType, @finally)
            {
            }

            protected override string Banner
            {
                get
                {
                    return "InMobiBanner";
                }
            }

            public override void LoadBanner(GameObject manager, Square square)
            {
                if (AdManager.AdInfomationData == null)
                {
                    return;
                }

                LoadBanner(manager, square, AdManager.AdInfomationData.inMobi.banner.appId);
            }
        }

        /// <summary>
        /// Controllers that have called Play, Load or Show. The list is created on the first add,
        /// and destroyed entries are pruned whenever it is scanned.
        /// </summary>
        public static List<AdController> AdControllerList
        {
            get;
            private set;
        }

        /// <summary>
        /// Empty until an ad object exists, then that object's GUID, so it changes with every Load.
        /// </summary>
        public string Id
        {
            get
            {
                return adAndroidJavaObject != null ? adAndroidJavaObject.Id : string.Empty;
            }
        }

        private AdAndroidJavaObject adAndroidJavaObject;

        /// <summary>
        /// Called with true when Judge produced a company index and false when it did not.
        /// </summary>
        public Action<bool> JudgeEvent
        {
            get;
            set;
        }

        /// <summary>
        /// Load(result, ...) replaces this with its result argument. Load() passes the current
        /// value back in, so handlers combined by Play survive that path.
        /// </summary>
        public Action<bool> LoadEvent
        {
            get;
            set;
        }

        /// <summary>
        /// Each Show overload replaces this with its result argument, which is null for Show() and
        /// Show(alertDialog).
        /// </summary>
        public Action<bool> ShowEvent
        {
            get;
            set;
        }

        public Action<bool> CloseEvent
        {
            get;
            set;
        }

        /// <summary>
        /// Only OnLoadSuccess sets this to true. Play, Load and Close clear it.
        /// </summary>
        public bool IsLoaded
        {
            get;
            set;
        }

        /// <summary>
        /// Returns null when the table is missing or empty, or when no row matches.
        /// </summary>
        public AdTable.Status Status
        {
            get
            {
                if (AdManager.AdTable == null || AdManager.AdTable.list == null || AdManager.AdTable.list.Length <= 0)
                {
                    return null;
                }

                AdTable.Status result = null;

                int id = (int)adSetting;

                AdTable.Status[] list = AdManager.AdTable.list;
                for (int i = 0, n = list.Length; i < n; i++)
                {
                    if (list[i] == null)
                    {
                        continue;
                    }

                    if (list[i].id == id)
                    {
                        result = list[i];
                        break;
                    }
                }

                // Outside Japanese, a row whose id is 1000 higher replaces the match when it
                // exists. For adSetting 3, row 1003 is used if present, otherwise row 3.
                if (!Utility.Japanese)
                {
                    for (int i = 0, n = list.Length; i < n; i++)
                    {
                        if (list[i] == null)
                        {
                            continue;
                        }

                        if (list[i].id == id + 1000)
                        {
                            result = list[i];
                            break;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// The subclasses do not derive from one another, so the order of these checks does not
        /// change the result.
        /// </summary>
        public Company SelectedCompany
        {
            get
            {
                if (adAndroidJavaObject is Mediation)
                {
                    return Company.Mediation;
                }
                else if (adAndroidJavaObject is AdMob)
                {
                    return Company.AdMob;
                }
                else if (adAndroidJavaObject is Nend)
                {
                    return Company.Nend;
                }
                else if (adAndroidJavaObject is Aster)
                {
                    return Company.Aster;
                }
                else if (adAndroidJavaObject is GameFeat)
                {
                    return Company.GameFeat;
                }
                else if (adAndroidJavaObject is DirectTap)
                {
                    return Company.DirectTap;
                }
                else if (adAndroidJavaObject is ObveZa)
                {
                    return Company.ObveZa;
                }
                else if (adAndroidJavaObject is AppliPromotion)
                {
                    return Company.AppliPromotion;
                }
                else if (adAndroidJavaObject is InMobi)
                {
                    return Company.InMobi;
                }

                return Company.None;
            }
        }

        private bool Skip
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Rectangle of the target object on screen, in the layout that the Java load calls
        /// receive.
        /// </summary>
        private Square AdSquare
        {
            get
            {
                if (target == null || camera == null)
                {
                    return default(Square);
                }

                // The target is treated as a rectangle centred on its position with its lossyScale
                // as the size, so each corner lies half the scale away on x and y, at the target's
                // depth.
                Vector3 topLeft = new Vector3(target.transform.position.x - target.transform.lossyScale.x * 0.5f, target.transform.position.y + target.transform.lossyScale.y * 0.5f, target.transform.position.z);
                Vector3 bottomRight = new Vector3(target.transform.position.x + target.transform.lossyScale.x * 0.5f, target.transform.position.y - target.transform.lossyScale.y * 0.5f, target.transform.position.z);

                // World to viewport and back to screen gives pixel coordinates with the origin at
                // the bottom-left.
                topLeft = camera.ViewportToScreenPoint(camera.WorldToViewportPoint(topLeft));
                bottomRight = camera.ViewportToScreenPoint(camera.WorldToViewportPoint(bottomRight));

                // Subtracting from Screen.height flips y, so top and bottom count down from the
                // top edge. On a screen 1920 high, a corner at y 1800 gives top 120. All values
                // are truncated to int.
                return new Square((int)topLeft.x, (int)(Screen.height - topLeft.y), (int)bottomRight.x, (int)(Screen.height - bottomRight.y));
            }
        }

        /// <summary>
        /// The two shortest overloads use the load and show fields set in the inspector.
        /// </summary>
        public virtual void Play()
        {
            Play(null);
        }

        public virtual void Play(Action<bool> @finally)
        {
            Play(load, show, null, null, null, null, @finally);
        }

        public virtual void Play(Action<bool> judgeResult, Action<bool> loadResult, Action<bool> showResult, Action<bool> closeResult)
        {
            Play(load, show, judgeResult, loadResult, showResult, closeResult);
        }

        public virtual void Play(bool load, bool show, Action<bool> judgeResult, Action<bool> loadResult, Action<bool> showResult, Action<bool> closeResult)
        {
            Play(load, show, judgeResult, loadResult, showResult, closeResult, null);
        }

        public virtual void Play(bool load, bool show, Action<bool> judgeResult, Action<bool> loadResult, Action<bool> showResult, Action<bool> closeResult, Action<bool> @finally)
        {
            // The controller is registered with AdManager and added to the static list before any
            // load starts, so CloseAd and RemoveAd can reach it.
            AdManager.RegisterAdController(this);
            AddAdControllerList(this);

            this.load = load;
            this.show = show;
            // Stored for the private Finally, which Load also hands to each ad object as its
            // failure callback.
            this.@finally = @finally;

            IsLoaded = false;

            // Activating an inactive object runs OnEnable. With onEnable and load set, that queues
            // a Load for the next LateUpdate in addition to the Load below.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            JudgeEvent = judgeResult;
            LoadEvent = loadResult;
            ShowEvent = showResult;
            CloseEvent = closeResult;

            // Shared by both wrappers, so once either has called Finally, neither calls it again.
            bool exe = false;

            // Judge and load results only end the sequence when they are false. A true result lets
            // the flow go on toward show or close.
            Action<bool> judgeLoadFinally = delegate (bool result)
            {
                if (exe || result || this.@finally == null)
                {
                    return;
                }

                exe = true;
                Finally(result);
            };

            JudgeEvent = (Action<bool>)Delegate.Combine(JudgeEvent, judgeLoadFinally);
            LoadEvent = (Action<bool>)Delegate.Combine(LoadEvent, judgeLoadFinally);

            // Show and close end the sequence on any result, true or false.
            Action<bool> showCloseFinally = delegate (bool result)
            {
                if (exe || this.@finally == null)
                {
                    return;
                }

                exe = true;
                Finally(result);
            };

            ShowEvent = (Action<bool>)Delegate.Combine(ShowEvent, showCloseFinally);
            CloseEvent = (Action<bool>)Delegate.Combine(CloseEvent, showCloseFinally);

            if (this.load)
            {
                Load();
            }
        }

        /// <summary>
        /// Close tears down any current ad object first and, when one existed, clears IsLoaded
        /// before the check below.
        /// </summary>
        public virtual void Load()
        {
            Close();

            if (IsLoaded)
            {
                return;
            }

            // The AdTable argument is ignored. The delegate reloads with whatever LoadEvent holds
            // when it runs.
            Action<AdTable> execute = delegate (AdTable adTable)
            {
                Load(LoadEvent);
            };

            // If AdManager is not ready, the load is deferred onto AdManager.StartExecute rather
            // than run now. Remove comes before Combine so that an equal delegate already queued
            // is dropped before this one is added.
            if (AdManager.IsLoaded)
            {
                execute(null);
            }
            else
            {
                AdManager.StartExecute = (Action<AdTable>)Delegate.Remove(AdManager.StartExecute, execute);
                AdManager.StartExecute = (Action<AdTable>)Delegate.Combine(AdManager.StartExecute, execute);
            }
        }

        /// <summary>
        /// These overloads fill the missing settings from the fields and the dialog for the current
        /// language.
        /// </summary>
        public void Load(Action<bool> result)
        {
            Load(result, loadProgress, loadTimeOut, Utility.Japanese ? alertDialogJapanese : alertDialogEnglish);
        }

        public void Load(Action<bool> result, bool progress, float timeOut)
        {
            Load(result, progress, timeOut, Utility.Japanese ? alertDialogJapanese : alertDialogEnglish);
        }

        /// <summary>
        /// Overwrites LoadEvent, loadProgress, loadTimeOut and the dialog for the current language,
        /// then asks AdManager.Judge which company to use for adSetting.
        /// </summary>
        public void Load(Action<bool> result, bool progress, float timeOut, AlertDialog alertDialog)
        {
            LoadEvent = result;
            loadProgress = progress;
            loadTimeOut = timeOut;

            if (Utility.Japanese)
            {
                alertDialogJapanese = alertDialog;
            }
            else
            {
                alertDialogEnglish = alertDialog;
            }

            AdManager.RegisterAdController(this);
            AddAdControllerList(this);

            IsLoaded = false;

            AdManager.Judge(adSetting, delegate (int ad, AdTable.Status status)
            {
                // Judge answers one-based, with 0 or less meaning none. A result of 3 becomes
                // index 2, which is Nend for banners and interstitials and GameFeat for icons. A
                // result of 0 becomes -1, which is not judged.
                ad--;

                adCompany = ad;

                bool judged = ad >= 0;

                if (JudgeEvent != null)
                {
                    JudgeEvent(judged);
                }

                // This reports the failure but does not return. For Banner, Icon and Interstitial,
                // -1 also reaches OnLoadFailure in the switch below.
                if (!judged)
                {
                    if (LoadEvent != null)
                    {
                        LoadEvent(false);
                    }
                }

                // The objects built here receive the controller's private Finally. A failed Java
                // call therefore ends the sequence that Play started.
                switch (adType)
                {
                    case AdType.Banner:

                        if (ad == 0)
                        {
                            adAndroidJavaObject = new Mediation(adType, Finally);
                        }
                        else if (ad == 1)
                        {
                            adAndroidJavaObject = new Nend(adType, Finally);
                        }
                        else if (ad == 2)
                        {
                            adAndroidJavaObject = new InMobi(adType, Finally);
                        }
                        else
                        {
                            OnLoadFailure();
                            return;
                        }

                        break;

                    case AdType.Icon:

                        if (ad == 0)
                        {
                            adAndroidJavaObject = new Nend(adType, Finally);
                        }
                        else if (ad == 1)
                        {
                            adAndroidJavaObject = new Aster(adType, Finally);
                        }
                        else if (ad == 2)
                        {
                            adAndroidJavaObject = new GameFeat(adType, Finally);
                        }
                        else if (ad == 3)
                        {
                            adAndroidJavaObject = new DirectTap(adType, Finally);
                        }
                        else
                        {
                            OnLoadFailure();
                            return;
                        }

                        break;

                    case AdType.Interstitial:

                        // The index order must match the Interstitial enum (AdMob, GameFeat, Nend,
                        // ObveZa, AppliPromotion, Mediation).
                        if (ad == 0)
                        {
                            adAndroidJavaObject = new AdMob(adType, Finally);
                        }
                        else if (ad == 1)
                        {
                            adAndroidJavaObject = new GameFeat(adType, Finally);
                        }
                        else if (ad == 2)
                        {
                            adAndroidJavaObject = new Nend(adType, Finally);
                        }
                        else if (ad == 3)
                        {
                            adAndroidJavaObject = new ObveZa(adType, status.string01, Finally);
                        }
                        else if (ad == 4)
                        {
                            // No native load exists for this company, so success is reported at
                            // once. OnLoadSuccess never auto-shows interstitials, which is why
                            // show is checked here.
                            adAndroidJavaObject = new AppliPromotion(adType, Finally);

                            OnLoadStart();
                            OnLoadSuccess();

                            if (show)
                            {
                                Show();
                            }

                            return;
                        }
                        else if (ad == 5)
                        {
                            adAndroidJavaObject = new Mediation(adType, Finally);
                        }
                        else
                        {
                            OnLoadFailure();
                            return;
                        }

                        break;

                    case AdType.Dialog:

                        // When offline, a dialog always uses the ObveZa plugin, whatever index
                        // was judged. Online, any index other than 0 or 1, including -1, also
                        // lands on ObveZa.
                        if (AdManager.IsConnect)
                        {
                            if (ad == 0)
                            {
                                adAndroidJavaObject = new AdMob(adType, Finally);
                            }
                            else if (ad == 1)
                            {
                                adAndroidJavaObject = new Nend(adType, Finally);
                            }
                            else
                            {
                                adAndroidJavaObject = new ObveZa(adType, Finally);
                            }
                        }
                        else
                        {
                            adAndroidJavaObject = new ObveZa(adType, Finally);
                        }

                        break;
                }

                // Rectangle has no case above, so the previous value of adAndroidJavaObject is
                // passed on. After the Close in Load() that is null, and the private Load returns.
                Load(adAndroidJavaObject, adType);
            });
        }

        /// <summary>
        /// Sends the load that matches adType. A null object is skipped without a callback.
        /// </summary>
        private void Load(AdAndroidJavaObject adAndroidJavaObject, AdType adType)
        {
            if (adAndroidJavaObject == null)
            {
                return;
            }

            switch (adType)
            {
                case AdType.Icon:
                    adAndroidJavaObject.LoadIcon(AdManager.GameObject, AdSquare);
                    break;
                case AdType.Banner:
                    adAndroidJavaObject.LoadBanner(AdManager.GameObject, AdSquare);
                    break;
                case AdType.Rectangle:
                    adAndroidJavaObject.LoadRectangle(AdManager.GameObject, AdSquare);
                    break;
                case AdType.Interstitial:
                    // The Java side gets show only when showProgress is also true, together with
                    // the three load settings.
                    adAndroidJavaObject.LoadInterstitial(AdManager.GameObject, show && showProgress, loadProgress, loadLimit, loadTimeOut);
                    break;
                case AdType.Dialog:
                    adAndroidJavaObject.LoadDialog(AdManager.GameObject);
                    break;
            }
        }

        /// <summary>
        /// These overloads fill the missing settings from the fields and the dialog for the current
        /// language.
        /// </summary>
        public void Show()
        {
            Show(null, showProgress, showLimit, showTimeOut, Utility.Japanese ? alertDialogJapanese : alertDialogEnglish);
        }

        public void Show(Action<bool> result)
        {
            Show(result, showProgress, showLimit, showTimeOut, Utility.Japanese ? alertDialogJapanese : alertDialogEnglish);
        }

        public void Show(Action<bool> result, bool showProgress, float showLimit, float showTimeOut)
        {
            Show(result, showProgress, showLimit, showTimeOut, Utility.Japanese ? alertDialogJapanese : alertDialogEnglish);
        }

        public void Show(AlertDialog alertDialog)
        {
            Show(null, showProgress, showLimit, showTimeOut, alertDialog);
        }

        /// <summary>
        /// Shows the loaded ad through the method for adType. The stored show settings change only
        /// when an ad object exists.
        /// </summary>
        public void Show(Action<bool> result, bool progress, float limit, float timeOut, AlertDialog alertDialog)
        {
            ShowEvent = result;

            // With nothing loaded, the caller hears false at once, and the settings passed in are
            // not stored.
            if (adAndroidJavaObject == null)
            {
                if (ShowEvent != null)
                {
                    ShowEvent(false);
                }

                return;
            }

            showProgress = progress;
            showLimit = limit;
            showTimeOut = timeOut;

            AdManager.RegisterAdController(this);
            AddAdControllerList(this);

            switch (adType)
            {
                case AdType.Icon:
                    adAndroidJavaObject.ShowIcon();
                    break;
                case AdType.Banner:
                    adAndroidJavaObject.ShowBanner();
                    break;
                case AdType.Rectangle:
                    adAndroidJavaObject.ShowRectangle();
                    break;
                case AdType.Interstitial:

                    // The wall reports nothing back, so show success and a successful close are
                    // raised locally in that order. CloseEvent gets true, and showLaterLoad can
                    // start a reload.
                    if (adAndroidJavaObject is AppliPromotion)
                    {
                        adAndroidJavaObject.ShowInterstitial();

                        OnShowSuccess();

                        OnCloseStart();
                        OnCloseSuccess();
                    }
                    else
                    {
                        adAndroidJavaObject.ShowInterstitial(progress, limit, timeOut);
                    }

                    break;
                case AdType.Dialog:

                    // The table override runs only when the dialog has a neutral button and a
                    // Status row exists.
                    if (alertDialog != null && alertDialog.neutralButton != null && Status != null)
                    {
                        // Button labels for the dialog come from the table row. Neutral is always
                        // overwritten, while positive and negative, where they exist, keep their
                        // own text when the row's field is empty.
                        alertDialog.neutralButton.text = Status.string02;

                        if (alertDialog.positiveButton != null) alertDialog.positiveButton.text = !string.IsNullOrEmpty(Status.string03) ? Status.string03 : alertDialog.positiveButton.text;
                        if (alertDialog.negativeButton != null) alertDialog.negativeButton.text = !string.IsNullOrEmpty(Status.string04) ? Status.string04 : alertDialog.negativeButton.text;

                    }

                    adAndroidJavaObject.ShowDialog(alertDialog);
                    break;
                // Reached only for adType values outside the enum.
                default:

                    if (ShowEvent != null)
                    {
                        ShowEvent(false);
                    }

                    break;
            }
        }

        /// <summary>
        /// CloseEvent is replaced but not invoked here, and Close itself raises no callback.
        /// </summary>
        public void Close(Action<bool> result)
        {
            CloseEvent = result;

            Close();
        }

        /// <summary>
        /// After this, Show reports false until a new Load builds another object.
        /// </summary>
        public void Close()
        {
            if (adAndroidJavaObject == null)
            {
                return;
            }

            adAndroidJavaObject.Close();

            IsLoaded = false;

            adAndroidJavaObject = null;
        }

        /// <summary>
        /// Runs the single queued action once, after the base LateUpdate, then clears the slot.
        /// </summary>
        protected override void LateUpdate()
        {
            base.LateUpdate();

            if (lateUpdate == null)
            {
                return;
            }

            lateUpdate();

            lateUpdate = null;
        }

        /// <summary>
        /// When the ad is loaded, a Show is queued only if show is set. Otherwise a Load is queued
        /// only if load is set. The action runs in the next LateUpdate, not inside OnEnable.
        /// </summary>
        protected virtual void OnEnable()
        {
            if (onEnable)
            {
                if (IsLoaded)
                {
                    if (show)
                    {
                        lateUpdate = Show;
                    }
                }
                else if (load)
                {
                    lateUpdate = Load;
                }
            }
        }

        protected virtual void OnDisable()
        {
            if (onDisable)
            {
                Close();
            }
        }

        protected virtual void OnClick()
        {
            if (onClick)
            {
                Play();
            }
        }

        /// <summary>
        /// Only dialogs react here, and they do so by showing without loading first.
        /// </summary>
        protected override void Execute()
        {
            if (adType == AdType.Dialog)
            {
                Show();
            }
        }

        /// <summary>
        /// The public On* methods raise the events. In the shown code, only the AppliPromotion
        /// paths call them directly.
        /// </summary>
        public void OnLoadStart()
        {
            Log("OnLoadStart");
        }

        /// <summary>
        /// Non-interstitial ads show as soon as they load when show is set. Interstitials get the
        /// show flag with their load call instead.
        /// </summary>
        public void OnLoadSuccess()
        {
            IsLoaded = true;

            Log("OnLoadSuccess");

            if (LoadEvent != null)
            {
                LoadEvent(true);
            }

            if (show && adType != AdType.Interstitial)
            {
                Show();
            }
        }

        /// <summary>
        /// Drops the ad object, so a later Show reports false. IsLoaded is left unchanged.
        /// </summary>
        public void OnLoadFailure()
        {
            adAndroidJavaObject = null;

            Log("OnLoadFailure");

            if (LoadEvent != null)
            {
                LoadEvent(false);
            }
        }

        public void OnShowStart()
        {
            Log("OnShowStart");
        }

        public void OnShowSuccess()
        {
            Log("OnShowSuccess");

            if (ShowEvent != null)
            {
                ShowEvent(true);
            }
        }

        public void OnShowFailure()
        {
            Log("OnShowFailure");

            if (ShowEvent != null)
            {
                ShowEvent(false);
            }
        }

        public void OnCloseStart()
        {
            Log("OnCloseStart");
        }

        /// <summary>
        /// Both close callbacks end in OnCloseFinally, so a reload with showLaterLoad happens
        /// whether the close succeeded or not.
        /// </summary>
        public void OnCloseSuccess()
        {
            Log("OnCloseSuccess");

            if (CloseEvent != null)
            {
                CloseEvent(true);
            }

            OnCloseFinally();
        }

        public void OnCloseFailure()
        {
            Log("OnCloseFailure");

            if (CloseEvent != null)
            {
                CloseEvent(false);
            }

            OnCloseFinally();
        }

        protected void OnCloseFinally()
        {
            if (showLaterLoad)
            {
                Load();
            }
        }

        public void OnClickAd()
        {
            Log("OnClickAd");
        }

        public void OnLeaveApplication()
        {
            Log("OnLeaveApplication");
        }

        public void OnReturnFromAd()
        {
            Log("OnReturnFromAd");
        }

        /// <summary>
        /// Builds "type : company : event" from adType and adCompany, using the per-type enum
        /// order. An interstitial with adCompany 3 logs "Interstitial : ObveZa : OnLoadSuccess".
        /// Rectangle and an adCompany of -1 log only the type.
        /// </summary>
        private void Log(string add)
        {
            string message = adType.ToString();

            switch (adType)
            {
                case AdType.Icon:

                    if (adCompany == 0)
                    {
                        message += " : " + Icon.Nend.ToString();
                    }
                    else if (adCompany == 1)
                    {
                        message += " : " + Icon.Aster.ToString();
                    }
                    else if (adCompany == 2)
                    {
                        message += " : " + Icon.GameFeat.ToString();
                    }
                    else if (adCompany == 3)
                    {
                        message += " : " + Icon.DirectTap.ToString();
                    }

                    break;

                case AdType.Banner:

                    if (adCompany == 0)
                    {
                        message += " : " + Banner.Mediation.ToString();
                    }
                    else if (adCompany == 1)
                    {
                        message += " : " + Banner.Nend.ToString();
                    }
                    else if (adCompany == 2)
                    {
                        message += " : " + Banner.InMobi.ToString();
                    }

                    break;

                case AdType.Rectangle:

                    break;

                case AdType.Interstitial:

                    if (adCompany == 0)
                    {
                        message += " : " + Interstitial.AdMob.ToString();
                    }
                    else if (adCompany == 1)
                    {
                        message += " : " + Interstitial.GameFeat.ToString();
                    }
                    else if (adCompany == 2)
                    {
                        message += " : " + Interstitial.Nend.ToString();
                    }
                    else if (adCompany == 3)
                    {
                        message += " : " + Interstitial.ObveZa.ToString();
                    }
                    else if (adCompany == 4)
                    {
                        message += " : " + Interstitial.AppliPromotion.ToString();
                    }
                    else if (adCompany == 5)
                    {
                        message += " : " + Interstitial.Mediation.ToString();
                    }

                    break;

                case AdType.Dialog:

                    // This reads IsConnect at log time, not at the time the object was built.
                    if (AdManager.IsConnect)
                    {
                        if (adCompany == 0)
                        {
                            message += " : " + Dialog.AdMob.ToString();
                        }
                        else if (adCompany == 1)
                        {
                            message += " : " + Dialog.Nend.ToString();
                        }
                    }
                    else
                    {
                        message += " : " + "ObveZa";
                    }

                    break;
            }

            Debug.Log(message + " : " + add);
        }

        /// <summary>
        /// The value argument does not affect this; only applicationQuit decides.
        /// </summary>
        protected virtual void Positive(string value)
        {
            if (applicationQuit)
            {
                Application.Quit();
            }
        }

        protected virtual void Neutral(string value)
        {
            // This opens the row's string01 as a URL, the same field the ObveZa interstitial
            // receives, and only when openUrl is enabled and the value is non-empty.
            if (openUrl && Status != null && !string.IsNullOrEmpty(Status.string01))
            {
                Application.OpenURL(Status.string01);
            }
        }

        /// <summary>
        /// Ignores null, creates the list on first use, and adds a controller at most once.
        /// </summary>
        private static void AddAdControllerList(AdController adController)
        {
            if (adController == null)
            {
                return;
            }

            if (AdControllerList == null)
            {
                AdControllerList = new List<AdController>();
            }

            // The scan runs backward so RemoveAt does not skip entries. It stops at a match, so
            // destroyed entries below that index stay until a later scan.
            for (int i = AdControllerList.Count - 1; i >= 0; i--)
            {
                if (AdControllerList[i] == null)
                {
                    AdControllerList.RemoveAt(i);
                }
                else if (AdControllerList[i] == adController)
                {
                    return;
                }
            }

            AdControllerList.Add(adController);
        }

        /// <summary>
        /// Closes every listed controller with this adSetting and keeps them in the list. Destroyed
        /// entries are pruned along the way.
        /// </summary>
        public static void CloseAd(AdSetting adSetting)
        {
            if (AdControllerList == null)
            {
                return;
            }

            for (int i = AdControllerList.Count - 1; i >= 0; i--)
            {
                if (AdControllerList[i] == null)
                {
                    AdControllerList.RemoveAt(i);
                }
                else if (AdControllerList[i].adSetting == adSetting)
                {
                    AdControllerList[i].Close();
                }
            }
        }

        /// <summary>
        /// Closes the matching controllers first, then destroys each matching component and removes
        /// it from the list.
        /// </summary>
        public static void RemoveAd(AdSetting adSetting)
        {
            CloseAd(adSetting);

            if (AdControllerList == null)
            {
                return;
            }

            for (int i = AdControllerList.Count - 1; i >= 0; i--)
            {
                if (AdControllerList[i] == null)
                {
                    AdControllerList.RemoveAt(i);
                }
                else if (AdControllerList[i].adSetting == adSetting)
                {
                    // Destroy gets the component, so the GameObject it sits on remains.
                    Destroy(AdControllerList[i]);
                    AdControllerList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// One-shot: the stored callback is cleared after its first call, so later results are
        /// ignored until Play stores a new one.
        /// </summary>
        private void Finally(bool result)
        {
            if (@finally == null)
            {
                return;
            }

            @finally(result);
            @finally = null;
        }

        /// <summary>
        /// A single slot, so a second queued action before the next LateUpdate replaces the first.
        /// </summary>
        private System.Action lateUpdate;

        /// <summary>
        /// Set by Play and consumed by Finally.
        /// </summary>
        private Action<bool> @finally;
    }
}
