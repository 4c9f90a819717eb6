/*
 * Carries rows of loosely typed data from JSON: data holds Data entries, each with an id plus
 * numbered slots whose meaning is set by the code that reads them, not by this class.
 */
using System;

namespace Cross.WebService
{
    /// <summary>
    /// メインサーバー番号取得用Json
    /// </summary>
	[Serializable]
    public class Main : UtilityJsonObject
    {
        /// <summary>不定型のデータを格納する事が出来ます</summary>
        public Data[] data;

        /// <summary>
        /// Ten int? slots, ten string slots and three DateTime slots; the int? slots can be null
        /// when unset, while the DateTime slots cannot and default to DateTime.MinValue. The names
        /// int01 to int10 and string01 to string03 also appear as keys in Post, which has no keys
        /// for string04 to string10.
        /// </summary>
        public class Data
        {
            /// <summary>主キーID</summary>
            public int? id;

            /// <summary>追加データ</summary>
            public int? int01;

            /// <summary>追加データ</summary>
            public int? int02;

            /// <summary>追加データ</summary>
            public int? int03;

            /// <summary>追加データ</summary>
            public int? int04;

            /// <summary>追加データ</summary>
            public int? int05;

            /// <summary>追加データ</summary>
            public int? int06;

            /// <summary>追加データ</summary>
            public int? int07;

            /// <summary>追加データ</summary>
            public int? int08;

            /// <summary>追加データ</summary>
            public int? int09;

            /// <summary>追加データ</summary>
            public int? int10;

            /// <summary>追加データ</summary>
            public string string01;

            /// <summary>追加データ</summary>
            public string string02;

            /// <summary>追加データ</summary>
            public string string03;

            /// <summary>追加データ</summary>
            public string string04;

            /// <summary>追加データ</summary>
            public string string05;

            /// <summary>追加データ</summary>
            public string string06;

            /// <summary>追加データ</summary>
            public string string07;

            /// <summary>追加データ</summary>
            public string string08;

            /// <summary>追加データ</summary>
            public string string09;

            /// <summary>追加データ</summary>
            public string string10;

            /// <summary>日付型追加データ</summary>
            public DateTime datetime01;

            /// <summary>日付型追加データ</summary>
            public DateTime datetime02;

            /// <summary>日付型追加データ</summary>
            public DateTime datetime03;
        }
    }
}
