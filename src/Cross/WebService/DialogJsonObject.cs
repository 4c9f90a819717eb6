/*
 * Carries a dialog list from JSON: list holds DialogDto entries with timing, numeric settings,
 * titles, messages and three buttons, each text having an En variant.
 */
using System;

namespace Cross.WebService
{
    /// <summary>
    /// アクティブなダイアログリスト用Json
    /// </summary>
	[Serializable]
    public class DialogJsonObject : UtilityJsonObject
    {
        /// <summary>ダイアログ配列</summary>
        public DialogDto[] list;

        /// <summary>
        /// ダイアログで使用するデータ
        /// </summary>
        public class DialogDto
        {
            /// <summary>
            /// int? lets an absent value stay null instead of reading as zero.
            /// </summary>
            public int? id;

            public int? active;

            /// <summary>
            /// DateTime is a value type, so start and end default to DateTime.MinValue, not null.
            /// </summary>
            public DateTime startDatetime;

            public DateTime endDatetime;

            public int? ifType;

            public int? ifValue;

            public int? interval;

            public int? countryType;

            public int? countType;

            public int? incentiveType;

            public int? incentiveValue;

            public string title;

            public string titleEn;

            public string message;

            public string messageEn;

            /// <summary>
            /// Left, center and right buttons share one layout: an active flag, text, English text,
            /// a type, and an int and a string value.
            /// </summary>
            public int? leftActive;

            public string leftText;

            public string leftTextEn;

            public int? leftType;

            public int? leftInt;

            public string leftString;

            public int? centerActive;

            public string centerText;

            public string centerTextEn;

            public int? centerType;

            public int? centerInt;

            public string centerString;

            public int? rightActive;

            public string rightText;

            public string rightTextEn;

            public int? rightType;

            public int? rightInt;

            public string rightString;
        }
    }
}
