/*
 * Exposes device and app facts read from a static Java helper: advertising and device ids, model,
 * MAC address, package, country codes, version, installed-app checks and storage directories.
 * Every accessor follows the same pattern. When no Java object exists or Skip is set, or when the
 * Java call throws, it returns a fallback (an empty string, -1 or false). Callers therefore cannot
 * tell a failed lookup from an empty answer. Each read makes a new native call; nothing is cached.
 */
namespace Cross.Android
{
    /// <summary>
    /// ユーザーデータ
    /// </summary>
    public class UserData : AndroidBase<UserData>
    {
        protected override string ClassName { get { return "com.obveza.utility.UserData"; } }

        /// <summary>
        /// 広告ID
        /// </summary>
        public static string AdvertisingId
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getAdvertisingId");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// 端末固有ID
        /// </summary>
        public static string DeviceId
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getDeviceId");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// デバイスモデル
        /// </summary>
        public static string DeviceModel
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getDeviceModel");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// MAC
        /// </summary>
        public static string MacAddress
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getMacAddress");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// パッケージ名
        /// </summary>
        public static string PackageName
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getPackageName");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// 国コード
        /// </summary>
        public static string CountryCode
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getCountryCode");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// SIMの国コード
        /// </summary>
        public static string CountryCodeSim
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getCountryCodeSim");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// SIMを優先にした言語
        /// </summary>
        public static string CountryCodeSimOrLanguage
        {
            get
            {
                // Prefers the SIM country; a null or empty SIM value falls back to CountryCode,
                // which may itself be empty.
                var value = CountryCodeSim;
                return string.IsNullOrEmpty(value) ? CountryCode : value;
            }
        }

        /// <summary>
        /// VersionCode
        /// </summary>
        public static int VersionCode
        {
            get
            {
                // -1 is the fallback both when the helper is unavailable and when the call fails.
                if (ExistAndroidJavaObject == false || Skip == true) return -1;
                int value;
                try
                {
                    value = CallStatic<int>("getVersionCode");
                }
                catch
                {
                    value = -1;
                }
                return value;
            }
        }

        /// <summary>
        /// VersionName
        /// </summary>
        public static string VersionName
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getVersionName");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// Japaneseならばtrue
        /// </summary>
        public static bool IsJapanese
        {
            get {
                var country = CountryCode;
                // An empty country means not Japanese; otherwise the lowercased code is compared
                // with "jp", so "JP" also matches.
                if (string.IsNullOrEmpty(country)) return false;
                return (CountryCode.ToLower() == "jp");
            }
        }

        /// <summary>
        /// 指定したアプリケーション名のアプリケーションがインストールされているか
        /// </summary>
        /// <param name="applicationName"></param>
        /// <returns></returns>
        public static bool IsExistApplicationFromApplicationName(string applicationName)
        {
            // Returns false both when the app is absent and when the check could not run.
            if (ExistAndroidJavaObject == false || Skip == true) return false;
            bool value;
            try
            {
                value = CallStatic<bool>("isExistApplicationFromApplicationName", applicationName);
            }
            catch
            {
                value = false;
            }
            return value;
        }

        /// <summary>
        /// 指定したパッケージ名のアプリケーションがインストールされているか
        /// </summary>
        /// <param name="packageName"></param>
        /// <returns></returns>
        public static bool IsExistApplicationFromPackageName(string packageName)
        {
            if (ExistAndroidJavaObject == false || Skip == true) return false;
            bool value;
            try
            {
                value = CallStatic<bool>("isExistApplicationFromPackageName", packageName);
            }
            catch
            {
                value = false;
            }
            return value;
        }

        /// <summary>
        /// SDカードのディレクトリ
        /// </summary>
        public static string ExternalStorageDirectory
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getExternalStorageDirectory");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// SDカードが空いてなかったら内蔵のディレクトリ
        /// </summary>
        public static string SaveStorageDirectory
        {
            get
            {
                if (ExistAndroidJavaObject == false || Skip == true) return string.Empty;
                string value;
                try
                {
                    value = CallStatic<string>("getSaveStorageDirectory");
                }
                catch
                {
                    value = string.Empty;
                }
                return value;
            }
        }
    }
}
