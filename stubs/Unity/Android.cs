// Stand-in of the device's Java side (not Android): AndroidJavaObject/AndroidJavaClass answer the
// methods the scripts call on the com.obveza.* classes. It records what was shown, gives the device
// values set in Values, and sends a pressed dialog or menu button back as the message the code named,
// on the next frame, as the device does; an ad answers load, show and close to the manager and id it was loaded with.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The Java classes named here are never reached: AndroidDevice answers every Call and
    /// CallStatic in-process through one switch on the class and method name, so static and
    /// instance calls behave alike and any method the switch does not list throws, unlike Unity,
    /// where these classes call into Java through JNI and CallStatic reaches a static method of the
    /// class.
    /// </summary>
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        protected internal readonly string className;
        internal string adManager, adId;

        /// <summary>
        /// The constructor arguments are ignored, and a class name not accepted by
        /// AndroidDevice.Knows throws here at once, whereas Unity passes the arguments to the Java
        /// constructor of that class.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            if (!AndroidDevice.Knows(className)) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            this.className = className;
        }

        public void Call(string methodName, params object[] args) { AndroidDevice.Answer(this, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)AndroidDevice.Answer(this, methodName, args); }
        public void CallStatic(string methodName, params object[] args) { AndroidDevice.Answer(this, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)AndroidDevice.Answer(this, methodName, args); }
        /// <summary>
        /// Dispose does nothing in this stub, while in Unity it releases the Java reference the
        /// object holds.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>The device side (not a Unity API).</summary>
    public static class AndroidDevice
    {
        public class Dialog
        {
            public string Title, Message;
            public string[] Text = new string[3], Target = new string[3], Method = new string[3], Value = new string[3];
        }

        /// <summary>Device values: country, countrySim, model, versionCode, versionName, storage and the ids.</summary>
        public static readonly Dictionary<string, string> Values = new Dictionary<string, string>
        {
            { "country", "US" }, { "countrySim", "" }, { "model", "StandIn" }, { "versionCode", "1" }, { "versionName", "1.0" },
            { "storage", "" }, { "advertisingId", "" }, { "deviceId", "" }, { "mac", "" }, { "package", "" },
        };
        public static readonly List<string> Log = new List<string>();
        public static Dialog ShownDialog;
        public static string[][] Menu;
        public static bool ProgressShown;
        public static readonly SortedDictionary<int, string> Scheduled = new SortedDictionary<int, string>();

        internal static bool Knows(string className)
        {
            return className.StartsWith("com.obveza.ad.") || new[] {
                "com.obveza.utility.Dialog", "com.obveza.utility.MenuActivity", "com.obveza.utility.ProgressDialog",
                "com.obveza.utility.UrlScheme", "com.obveza.utility.UserData", "com.obveza.notification.Notification",
                "com.obveza.analytics.AnalyticsManager" }.Contains(className);
        }

        static string S(object o) { return Convert.ToString(o); }
        static void Send(string target, string method, string value)
        {
            Engine.Post(() => { GameObject go = GameObject.Find(target); if (go != null) go.SendMessage(method, value, SendMessageOptions.DontRequireReceiver); });
        }

        /// <summary>Presses button 0 (positive), 1 (neutral) or 2 (negative) of the shown dialog.</summary>
        public static bool PressDialog(int which)
        {
            Dialog d = ShownDialog;
            if (d == null || string.IsNullOrEmpty(d.Text[which])) return false;
            ShownDialog = null;
            if (!string.IsNullOrEmpty(d.Method[which])) Send(d.Target[which], d.Method[which], d.Value[which]);
            return true;
        }

        public static bool PressMenu(int index)
        {
            string[][] m = Menu;
            if (m == null || index >= m[0].Length) return false;
            Menu = null;
            Send(m[2][index], m[3][index], string.Empty);
            return true;
        }

        internal static object Answer(AndroidJavaObject ajo, string method, object[] a)
        {
            string className = ajo.className;
            string cls = className.Substring(className.LastIndexOf('.') + 1);
            if (className == "com.obveza.utility.UserData")
            {
                switch (method)
                {
                    case "getVersionCode": return int.Parse(Values["versionCode"]);
                    case "getAdvertisingId": return Values["advertisingId"];
                    case "getDeviceId": return Values["deviceId"];
                    case "getDeviceModel": return Values["model"];
                    case "getMacAddress": return Values["mac"];
                    case "getPackageName": return Values["package"];
                    case "getCountryCode": return Values["country"];
                    case "getCountryCodeSim": return Values["countrySim"];
                    case "getVersionName": return Values["versionName"];
                    case "getExternalStorageDirectory":
                    case "getSaveStorageDirectory": return Values["storage"];
                    default: return false;
                }
            }
            if (className.StartsWith("com.obveza.ad."))
            {
                Log.Add("ad " + cls + " " + method);
                if (method == "load")
                {
                    string manager = ajo.adManager = S(a[0]), id = ajo.adId = S(a[1]);
                    Send(manager, "OnLoadStart", id);
                    Send(manager, "OnLoadSuccess", id);
                    if (a.Length > 2 && a[2] is bool show && show) { Log.Add("ad " + cls + " shown"); Send(manager, "OnShowSuccess", id); }
                }
                else if (ajo.adManager != null && (method == "show" || method == "close"))
                {
                    string step = method == "show" ? "OnShow" : "OnClose";
                    Send(ajo.adManager, step + "Start", ajo.adId);
                    Send(ajo.adManager, step + "Success", ajo.adId);
                }
                return null;
            }
            switch (cls + "." + method)
            {
                case "Dialog.show":
                    var d = new Dialog { Title = S(a[1]), Message = S(a[2]) };
                    for (int i = 0; i < 3; i++) { d.Text[i] = S(a[3 + i * 4]); d.Target[i] = S(a[4 + i * 4]); d.Method[i] = S(a[5 + i * 4]); d.Value[i] = S(a[6 + i * 4]); }
                    ShownDialog = d;
                    Log.Add("dialog \"" + d.Title + "\" \"" + d.Message + "\" buttons: " + string.Join(" | ", d.Text.Select(t => string.IsNullOrEmpty(t) ? "-" : t)));
                    break;
                case "MenuActivity.Show":
                    string split = S(a[4]);
                    Menu = Enumerable.Range(0, 4).Select(i => S(a[i]).Split(new[] { split }, StringSplitOptions.None)).ToArray();
                    Log.Add("menu " + string.Join(" | ", Menu[0]));
                    break;
                case "ProgressDialog.show": ProgressShown = true; Log.Add("progress \"" + S(a[1]) + "\" \"" + S(a[2]) + "\""); break;
                case "ProgressDialog.close": ProgressShown = false; Log.Add("progress closed"); break;
                case "UrlScheme.open": Log.Add("url scheme " + S(a[0])); break;
                case "Notification.setNotificationSchedule": Scheduled[(int)a[0]] = S(a[2]) + ": " + S(a[3]); Log.Add("notification scheduled " + a[0] + " \"" + S(a[3]) + "\""); break;
                case "Notification.cancelNotificationAll": if (Scheduled.Count > 0) Log.Add("notifications cancelled"); Scheduled.Clear(); break;
                case "Notification.cancelNotification":
                case "Notification.cancelNotificationSchedule": Scheduled.Remove((int)a[0]); break;
                case "AnalyticsManager.sendScreenView": Log.Add("analytics screen " + S(a[1])); break;
                case "AnalyticsManager.sendEvent": Log.Add("analytics event " + S(a[1]) + "/" + S(a[2]) + "/" + S(a[3])); break;
                default: throw new AndroidJavaException("java.lang.NoSuchMethodError: " + method);
            }
            return null;
        }
    }
}
