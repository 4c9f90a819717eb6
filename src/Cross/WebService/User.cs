using System;

namespace Cross.WebService
{
    /// <summary>
    /// ユーザー情報取得用Json
    /// </summary>
	[Serializable]
    public class User : UtilityJsonObject
    {
        /// <summary>ユーザーID</summary>
        public int userId;

        /// <summary>クッキーローカルストレージ管理ID</summary>
        public string generateId;

        /// <summary>被りなしクライアント公開ID主キーとして扱う</summary>
        public string publicId;

        /// <summary>国コード</summary>
        public string countryCode;

        /// <summary>ユーザー名</summary>
        public string userName;

        /// <summary>追加データ</summary>
        public int int01;

        /// <summary>追加データ</summary>
        public int int02;

        /// <summary>追加データ</summary>
        public int int03;

        /// <summary>追加データ</summary>
        public int int04;

        /// <summary>追加データ</summary>
        public int int05;

        /// <summary>追加データ</summary>
        public int int06;

        /// <summary>追加データ</summary>
        public int int07;

        /// <summary>追加データ</summary>
        public int int08;

        /// <summary>追加データ</summary>
        public int int09;

        /// <summary>追加データ</summary>
        public int int10;

        /// <summary>引継ぎ用ID</summary>
        public string resisteredId;
    }
}
