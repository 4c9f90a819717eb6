/*
 * Requests load-history data from two server endpoints, one for the current user and one for all
 * data. Each endpoint has a chain of overloads. The result overload wraps a callback that parses
 * the reply into LoadHistoryCommon. The three-callback overload adds an empty id list. The last
 * overload builds the request with the device id and a stage number of 1, starts it and returns
 * it. The static properties and the flag are not read or written by these methods.
 */
namespace Cross.WebService
{
	public class LoadHistoryCommonService
	{
		#region variable
		#region Simple member variable
		private const bool UpdateLoadHistoryCommonTable = false;

		public static LoadHistoryCommon LoadHistoryCommon { get; private set; }
		public static LoadHistoryCommonTable LoadHistoryCommonTable { get; private set; }
		public static bool IsConnect { get; set; }
		#endregion
		#endregion


		#region function
		#region Public method
		/// <summary>
		/// Starts the request with no callback; the returned operation has already been started.
		/// </summary>
		public static JsonOperation LoadLoadHistoryCommonUser()
		{
			return LoadLoadHistoryCommonUser(result: null);
		}

		/// <summary>
		/// API実行関数
		/// JSONを読み込んでLoadHistoryCommonオブジェクト化する
		/// </summary>
		/// <param name="result">処理終了後に実行する関数</param>
		public static JsonOperation LoadLoadHistoryCommonUser(System.Action<LoadHistoryCommon> result)
		{
			// This wrapper is handed over as the finally callback, not as success; it passes null
			// to result when the operation it receives is null, and otherwise the reply parsed as
			// LoadHistoryCommon.
			System.Action<JsonOperation> success = (jo) =>
			{
				var callData = jo != null ? jo.GetJson<LoadHistoryCommon>() : null;
				if (result != null) result(callData);
			};

			// Named arguments pick the three-callback overload; success and failure stay null, so
			// the wrapper is the only callback given.
			return LoadLoadHistoryCommonUser(success: null,failure: null ,@finally: success);
		}

				/// <summary>
		/// API実行関数
		/// </summary>
		public static JsonOperation LoadLoadHistoryCommonUser(
			System.Action<JsonOperation> success, 
			System.Action<JsonOperation> failure, 
			System.Action<JsonOperation> @finally)
		{
			// An empty array fills the params slot, so every shorter overload ends in the same
			// method.
			return LoadLoadHistoryCommonUser(success, failure, @finally, new int[] { });
		}
		
		public static JsonOperation LoadLoadHistoryCommonUser(
			System.Action<JsonOperation> success, 
			System.Action<JsonOperation> failure, 
			System.Action<JsonOperation> @finally,
			params int[] id)
		{
			string idPost = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, max = id.Length; i < max; i++) {
					if (string.IsNullOrEmpty(idPost)) {
						idPost += id [i];
					} else {
						idPost += "_" + id [i];
					}
				}
			}
			
			// The request carries the id from Utility.GenerateId and a fixed stageNum of 1,
			// whatever ids were passed in; Start runs before the return, so callers get an
			// operation that is already started.
			JsonOperation jsonOperation = JsonManager.Create(
				"https://game-server.example/BeerPongWeb/rest/loadHistoryCommon/loadHistoryCommonUserData",
				success, 
				failure, 
				@finally, 
				"generate_id", Utility.GenerateId, 
				"stageNum", 1);
			// Callers that want the reply must pass callbacks, because nothing is stored in the
			// static properties here.
			jsonOperation.Start();
			return jsonOperation;
		}

		#endregion
		#region Server data method
		/// <summary>
		/// Same chain as the user-data overloads, aimed at the all-data endpoint.
		/// </summary>
		public static JsonOperation LoadLoadHistoryCommonAll()
		{
			return LoadLoadHistoryCommonAll(result: null);
		}

				/// <summary>
		/// API実行関数
		/// JSONを読み込んでLoadHistoryCommonオブジェクト化する
		/// </summary>
		/// <param name="result">処理終了後に実行する関数</param>
		public static JsonOperation LoadLoadHistoryCommonAll(System.Action<LoadHistoryCommon> result)
		{
			// As in the user chain, the reply is parsed only inside the finally callback, and a
			// null operation gives null.
			System.Action<JsonOperation> success = (jo) =>
			{
				var callData = jo != null ? jo.GetJson<LoadHistoryCommon>() : null;
				if (result != null) result(callData);
			};
			return LoadLoadHistoryCommonAll(success: null, failure: null, @finally: success);
		}

		/// <summary>
		/// API実行関数
		/// </summary>
		public static JsonOperation LoadLoadHistoryCommonAll(
			System.Action<JsonOperation> success, 
			System.Action<JsonOperation> failure, 
			System.Action<JsonOperation> @finally)
		{
			return LoadLoadHistoryCommonAll(success, failure, @finally, new int[] { });
		}

		public static JsonOperation LoadLoadHistoryCommonAll(
			System.Action<JsonOperation> success, 
			System.Action<JsonOperation> failure, 
			System.Action<JsonOperation> @finally,
			params int[] id)
		{
			string idPost = string.Empty;
			if (id != null && id.Length > 0) {
				for (int i = 0, max = id.Length; i < max; i++) {
					if (string.IsNullOrEmpty(idPost)) {
						idPost += id [i];
					} else {
						idPost += "_" + id [i];
					}
				}
			}
			
			// Sends the same two fields as the user request: the device id and a stageNum of 1.
			JsonOperation jsonOperation = JsonManager.Create(
				"https://game-server.example/BeerPongWeb/rest/loadHistoryCommon/loadHistoryCommonAllData",
				success, 
				failure, 
				@finally, 
				"generate_id", Utility.GenerateId, 
				"stageNum", 1);
			jsonOperation.Start();
			return jsonOperation;
		}
		#endregion
		#endregion
	}
}
