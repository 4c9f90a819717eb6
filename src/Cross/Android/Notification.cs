/*
 * Schedules local Android notifications through a Java helper class. The texts and delays come
 * from per-country lists set in the inspector: jpParameter when Utility.CountryCode is JP,
 * usParameter otherwise. The enabled flag is stored in PlayerPrefs under UseKey and mirrored into
 * the singleton's use field. Unity lifecycle messages drive the schedule: pending notifications
 * are cancelled at start and whenever the pause state changes, and they are set again when the app
 * is paused or quits while enabled. The static helpers reach Java only when ExistAndroidJavaObject
 * is true and Skip is false.
 */
using UnityEngine;
using System;

namespace Cross.Android
{
    /// <summary>
    /// 通知バー
    /// </summary>
    public class Notification : AndroidBase<Notification>
    {
        public const string UseKey = "Notification.UseKey";

        [SerializeField]
        private bool use = true;

        [SerializeField]
        private System.Collections.Generic.List<Parameter> jpParameter = null;

        [SerializeField]
        private System.Collections.Generic.List<Parameter> usParameter = null;

        protected override string ClassName { get { return "com.obveza.notification.Notification"; } }

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC; the when and time values are expressed on this clock.
        /// </summary>
        private static long CurrentTimeMillis { get { return (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalMilliseconds; } }

        /// <summary>
        /// 有効状態
        /// </summary>
        public static bool Use
        {
            get {
                // Without a singleton instance, notifications count as disabled.
                if (Singleton<Notification>.Instance == null) return false;

                // The stored preference wins over the inspector value, which is only the default
                // used before anything has been saved.
                Singleton<Notification>.Instance.use
                    = (PlayerPrefs.GetInt(UseKey, Singleton<Notification>.Instance.use ? 1 : 0) == 1);

                return Singleton<Notification>.Instance.use;
            }
            set
            {
                // Enabling schedules the current country's notifications at once and disabling
                // cancels them; this happens before the choice is saved.
                if (value)
                {
                    SetNotification();
                }
                else
                {
                    CancelNotification();
                }

                // Save writes the preference to disk so the choice survives an abrupt exit.
                PlayerPrefs.SetInt(UseKey, value ? 1 : 0);
                PlayerPrefs.Save();

                Singleton<Notification>.Instance.use = value;
            }
        }

        #region デリゲート関数

        /// <summary>
        /// 起動時
        /// </summary>
        private void Start()
        {
            // When the app opens with notifications enabled, clears notifications still scheduled
            // from the previous session.
            if(Use)CancelNotification();
        }

        /// <summary>
        /// ポーズ状態が変わった時
        /// </summary>
        /// <param name="pause"></param>
        private void OnApplicationPause(bool pause)
        {
            // Cancels on both pause and resume, so returning to the app clears the queue, while
            // pausing schedules again from the current time.
            CancelNotification();

            if (Use)
            {
                if (pause)
                {
                    SetNotification();
                }
            }
        }

        /// <summary>
        /// 終了時
        /// </summary>
        private void OnApplicationQuit()
        {
            // Quitting also schedules again, so the delays count from the moment of exit.
            CancelNotification();

            if (Use)
            {
                SetNotification();
            }
        }

        #endregion

        #region static 関数

        /// <summary>
        /// 通知バーのセット
        /// </summary>
        private static void SetNotification()
        {
            if (Singleton<Notification>.Instance == null) return;

            System.Collections.Generic.List<Parameter> parameter = null;

            // Only JP selects the Japanese list; every other country code, including an empty one,
            // uses usParameter.
            if (Utility.CountryCode == CountryCode.JP.ToString())
            {
                parameter = Singleton<Notification>.Instance.jpParameter;
            }
            else
            {
                parameter = Singleton<Notification>.Instance.usParameter;
            }

            if (parameter == null || parameter.Count <= 0) return;
            for (int i = 0, max = parameter.Count; i < max; i++)
            {
                if (parameter[i] == null) continue;
                var p = parameter[i];
                // Init recalculates when and time from the delay string, so each schedule counts
                // from now.
                p.Init();
                SetNotificationSchedule(p.id, p.ticker, p.title, p.text, p.when, p.time);
            }
        }

        /// <summary>
        /// 通知バーのキャンセル
        /// </summary>
        private static void CancelNotification()
        {
            if (Singleton<Notification>.Instance == null) return;
            // Cancels everything first, then also cancels the scheduled entry for each listed id.
            CancelNotificationAll();

            System.Collections.Generic.List<Parameter> parameter = null;

            if (Utility.CountryCode == CountryCode.JP.ToString())
            {
                parameter = Singleton<Notification>.Instance.jpParameter;
            }
            else
            {
                parameter = Singleton<Notification>.Instance.usParameter;
            }

            if (parameter == null || parameter.Count <= 0) return;
            for (int i = 0, max = parameter.Count; i < max; i++)
            {
                if (parameter[i] == null) continue;
                var p = parameter[i];
                CancelNotificationSchedule(p.id);
            }
        }

        /// <summary>
        /// 指定ID通知バー設定
        /// </summary>
        /// <param name="parameter"></param>
        public static void SetNotificationSchedule(Parameter parameter)
        {
            if (parameter == null) return;
            SetNotificationSchedule(parameter.id, parameter.ticker, parameter.title, parameter.text, parameter.when, parameter.time);
        }

        /// <summary>
        /// 指定ID通知バー設定
        /// </summary>
        /// <param name="delay"></param>
        public static void SetNotificationSchedule(int id, string ticker, string title, string text, long delay)
        {
            // delay is in milliseconds; both when and time become now plus delay, so 60000 fires
            // one minute later.
            var time = CurrentTimeMillis + delay;
            SetNotificationSchedule(id, ticker, title, text, time, time);
        }

        /// <summary>
        /// 指定ID通知バー設定
        /// </summary>
        /// <param name="id"></param>
        /// <param name="title"></param>
        /// <param name="text"></param>
        /// <param name="when"></param>
        /// <param name="time"></param>
        public static void SetNotificationSchedule(int id, string ticker, string title, string text, long when, long time)
        {
            if (ExistAndroidJavaObject == false || Skip == true) return;
            Call("setNotificationSchedule", id, ticker, title, text, when, time);
        }

        /// <summary>
        /// 全通知バーキャンセル
        /// </summary>
        public static void CancelNotificationAll()
        {
            if (ExistAndroidJavaObject == false || Skip == true) return;
            Call("cancelNotificationAll");
        }

        /// <summary>
        /// 指定ID通知バーキャンセル
        /// </summary>
        /// <param name="id"></param>
        public static void CancelNotification(int id)
        {
            if (ExistAndroidJavaObject == false || Skip == true) return;
            Call("cancelNotification", id);
        }

        /// <summary>
        /// 指定ID通知バー予約キャンセル
        /// </summary>
        public static void CancelNotificationSchedule(int id)
        {
            if (ExistAndroidJavaObject == false || Skip == true) return;
            Call("cancelNotificationSchedule", id);
        }
        #endregion

        #region Parameter クラス
        [Serializable]
        public class Parameter
        {
            public enum DelayType
            {
                Second,
                Minute,
                Hour,
                Day,
                Week,
                Month,
                Year
            }

            public int id;
            public string ticker;
            public string title;
            public string text;

            /// <summary>
            /// Delay count as text; Init parses it and multiplies it by the unit given in
            /// delayType.
            /// </summary>
            public string delay;
            public DelayType delayType;

            /// <summary>
            /// Both are epoch milliseconds; every constructor and Init set them to the same value.
            /// </summary>
            public long when;
            public long time;

            /// <summary>
            /// delay is in milliseconds from the moment of construction.
            /// </summary>
            public Parameter(int id, string ticker, string title, string text, long delay)
            {
                this.id = id;
                this.ticker = ticker;
                this.title = title;
                this.text = text;
                var time = CurrentTimeMillis + delay;
                this.when = time;
                this.time = time;
            }

            public Parameter(int id, string ticker, string title, string text, long when, long time)
            {
                this.id = id;
                this.ticker = ticker;
                this.title = title;
                this.text = text;
                this.when = when;
                this.time = time;
            }

            public void Init()
            {
                long d = 0;
                // A delay that does not parse leaves when and time as they were, whether set by a
                // constructor or loaded from serialized data.
                if (long.TryParse(delay, out d) == false) return;
                // Converts the count to milliseconds: 2 with Hour gives 2 * 1000 * 60 * 60 =
                // 7,200,000. Month counts as 30 days and Year as 365 days.
                switch (delayType)
                {
                    case DelayType.Second: d = d * 1000; break;
                    case DelayType.Minute: d = d * 1000 * 60; break;
                    case DelayType.Hour: d = d * 1000 * 60 * 60; break;
                    case DelayType.Day: d = d * 1000 * 60 * 60 * 24; break;
                    case DelayType.Week: d = d * 1000 * 60 * 60 * 24 * 7; break;
                    case DelayType.Month: d = d * 1000 * 60 * 60 * 24 * 30; break;
                    case DelayType.Year: d = d * 1000 * 60 * 60 * 24 * 365; break;
                }
                var time = CurrentTimeMillis + d;
                this.when = time;
                this.time = time;
            }
        }
        #endregion
    }
}
