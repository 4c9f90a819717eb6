/*
 * Builds every server endpoint as a compile-time constant: Main joins the host with Application,
 * and each endpoint appends a feature path to Main. C# lets constants refer to constants declared
 * later in the class, so Main can be declared last.
 */
namespace Cross {
	public class Url {
		#region Ad
		/// <summary>
		/// AdManager.LoadAdTable passes this address to JsonManager.Create.
		/// </summary>
		public const string LoadAdTable = Main + "/ad/loadAdTable";
		
		#endregion Ad
		#region Referrer
		public const string RegisterGenerateId = Main + "/referrer/registerGenerateId";
		
		#endregion Referrer
		#region Main
		public const string LoadMain = Main + "/main/loadMain";
		public const string LoadServerTime = Main + "/main/loadServerTime";
		#endregion Main
		#region User
		public const string UserRegister = Main + "/user/register";
		public const string UserLogin = Main + "/user/login";
		public const string UpdateUserName = Main + "/user/updateUserName";
		/// <summary>
		/// One endpoint for each numbered user field, Int01 to Int10, all under the same user path.
		/// </summary>
		public const string UpdateInt01 = Main + "/user/updateInt01";
		public const string UpdateInt02 = Main + "/user/updateInt02";
		public const string UpdateInt03 = Main + "/user/updateInt03";
		public const string UpdateInt04 = Main + "/user/updateInt04";
		public const string UpdateInt05 = Main + "/user/updateInt05";
		public const string UpdateInt06 = Main + "/user/updateInt06";
		public const string UpdateInt07 = Main + "/user/updateInt07";
		public const string UpdateInt08 = Main + "/user/updateInt08";
		public const string UpdateInt09 = Main + "/user/updateInt09";
		public const string UpdateInt10 = Main + "/user/updateInt10";
		#endregion User
		#region History
		public const string InsertCommonHistory = Main + "/history/insertCommonHistory";
		public const string AddStageHistoryPlay = Main + "/history/addStageHistoryPlay";
		public const string UpdateStageHistoryContinue = Main + "/history/updateStageHistoryContinue";
		public const string UpdateUserDailyHistory = Main + "/history/updateUserDailyHistory";
		#endregion History
		#region Dialog
		public const string DialogLoadDialog = Main + "/dialog/loadDialog";
		
		#endregion Dialog
		#region Ranking
		public const string ReplaceRanking = Main + "/ranking/replaceRanking";
		public const string UpdateScore = Main + "/ranking/updateScore";
		public const string UpdateTotal = Main + "/ranking/updateTotal";
		public const string UpdateRankingName = Main + "/ranking/updateRankingName";
		public const string LoadRankingHigh = Main + "/ranking/loadRankingHigh";
		public const string LoadRankingTotal = Main + "/ranking/loadRankingTotal";
		public const string LoadRankingInt01 = Main + "/ranking/loadRankingInt01";
		
		#endregion Ranking
		#region LoadHistoryCommon
		public const string ReplaceLoadHistoryCommon = Main + "/loadHistoryCommon/replaceLoadHistoryCommon";
		public const string UpdateLoadHistoryCommonName = Main + "/loadHistoryCommon/updateLoadHistoryCommonName";
		public const string LoadLoadHistoryCommonHigh = Main + "/loadHistoryCommon/loadLoadHistoryCommonHigh";
		public const string LoadLoadHistoryCommonTotal = Main + "/loadHistoryCommon/loadLoadHistoryCommonTotal";
		public const string LoadLoadHistoryCommonInt01 = Main + "/loadHistoryCommon/loadLoadHistoryCommonInt01";
		/// <summary>
		/// The path segment here does not repeat the doubled word in the constant's name, so copy
		/// paths from the string values rather than from the names.
		/// </summary>
		public const string LoadLoadHistoryCommonUserData = Main + "/loadHistoryCommon/loadHistoryCommonUserData";
		public const string LoadLoadHistoryCommonAllData = Main + "/loadHistoryCommon/loadHistoryCommonAllData";
		#endregion LoadHistoryCommon
		
		/// <summary>
		/// Forms part of Main, so changing it changes every address above.
		/// </summary>
		public const string Application = "BeerPongWeb";
		/// <summary>
		/// Constants are copied into the code that uses them at compile time. Other assemblies that
		/// read these values must be rebuilt to see a change.
		/// </summary>
		public const string Main = "https://lb2.gameserver.example/" + Application + "/rest";
	}
}
