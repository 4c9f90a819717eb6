using UnityEngine;

using Cross.Android;
using Cross.WebService;

namespace Cross
{
    /// <summary>
    /// The player's id and the device values that the services and dialogs read.
    /// </summary>
    public static class Utility
    {
        public const string GenerateIdKey = "Cross.Utility.GenerateIdKey";

        /// <summary>
        /// The generateId that the server gave at registration, kept in PlayerPrefs; empty before.
        /// </summary>
        public static string GenerateId
        {
            get
            {
                User user = WebService.Service.User;
                if (user != null && !string.IsNullOrEmpty(user.generateId) && user.generateId != PlayerPrefs.GetString(GenerateIdKey))
                {
                    PlayerPrefs.SetString(GenerateIdKey, user.generateId);
                    PlayerPrefs.Save();
                }
                return PlayerPrefs.GetString(GenerateIdKey);
            }
        }

        /// <summary>国コード (upper case, as CountryCode.JP.ToString())</summary>
        public static string CountryCode { get { return UserData.CountryCode.ToUpper(); } }

        /// <summary>SIMの国コード, else the locale's</summary>
        public static string CountryCodeSim { get { return UserData.CountryCodeSimOrLanguage.ToUpper(); } }

        public static bool Japanese { get { return UserData.IsJapanese; } }

        public static int VersionCode { get { return UserData.VersionCode; } }

        public static string DeviceModel { get { return UserData.DeviceModel; } }

        public static string SaveStorageDirectory { get { return UserData.SaveStorageDirectory; } }
    }
}
