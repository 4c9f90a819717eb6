using System;

namespace Cross.WebService
{
    /// <summary>
    /// サーバータイム取得用Json
    /// </summary>
	[Serializable]
    public class ServerJsonObject : UtilityJsonObject
    {
        /// <summary>サーバー時間</summary>
        public DateTime serverTime;
    }
}
