namespace Cross.WebService
{
	public class RankingService
	{
		#region variable
		#region Simple member variable
		private const bool UpdateRankingTable = false;

		public static Ranking Ranking { get; private set; }
		public static RankingTable RankingTable { get; private set; }
		public static bool IsConnect { get; set; }
		#endregion
		#endregion


		#region function
		#region Public method
		#region user data method
		public static JsonOperation UpdateScore(int value, System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			return UpdateScore(Utility.GenerateId, value, success, failure, @finally);
		}

		public static JsonOperation UpdateScore(string generateId, int value, System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			return UpdateInt(1, generateId, value,
				success, failure, @finally);
		}

		public static JsonOperation UpdateInt(int index, string generateId, int value, System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			switch (index)
			{
				default:
					return null;

				case 1:
					return UpdateInt(
						"https://game-server.example/BeerPongWeb/rest/ranking/updateScore",
						"score",
						generateId, value,
						success, failure, @finally);
			}
		}

		public static JsonOperation UpdateInt(string url, string post, string generateId, int value, System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			JsonOperation jsonOperation = null;

			if (string.IsNullOrEmpty(generateId))
			{
#if !NDEBUG && UNITY_EDITOR
				UnityEngine.Debug.Log(System.String.Format("JsonOperation(UpdateInt)"));
#endif
				//固有ＩＤ不正によるエラー
				if (failure != null) failure(null);//エラー処理ならば
				if (@finally != null) @finally(null);//完了処理はエラーでも実行する
			}
			else
			{
				jsonOperation = JsonManager.Create(
					url,
					success, failure, @finally,
					"generateId", generateId,
					post, value.ToString());
				jsonOperation.Start();
			}
			return jsonOperation;
		}


		public static JsonOperation UpdateTotal(int total, System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			JsonOperation jsonOperation = null;

			if (string.IsNullOrEmpty(Utility.GenerateId))
			{
				//固有ＩＤ不正によるエラー
#if !NDEBUG && UNITY_EDITOR
				UnityEngine.Debug.Log(System.String.Format("JsonOperation(UpdateTotal)"));
#endif
				if (failure != null) failure(null);//エラー処理ならば
				if (@finally != null) @finally(null);//完了処理はエラーでも実行する
			}
			else
			{
				jsonOperation = JsonManager.Create(
					"https://game-server.example/BeerPongWeb/rest/ranking/updateTotal",
					success, failure, @finally,
					"generateId", Utility.GenerateId,
					"total", total.ToString());
				jsonOperation.Start();
			}
			return jsonOperation;
		}

		public static JsonOperation InsertRanking(
			string userName,
			int? score, int? daily, int? count, int? int01, int? int02, int? int03,
			System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			JsonOperation jsonOperation = JsonManager.Create(
				"https://game-server.example/BeerPongWeb/rest/ranking/replaceRanking",
				success, failure, @finally,
				"generate_id", Utility.GenerateId,
				"country_code", Utility.CountryCode,
				"user_name", userName,
				"score", score,
				"daily", daily,
				"total", count,
				"int01", int01,
				"int02", int02,
				"int03", int03,
				"app_ver", Utility.VersionCode,
				"model", Utility.DeviceModel,
				"order",1
			);
			jsonOperation.Start();
			return jsonOperation;
		}

		public static JsonOperation InsertRankingDebug(
			string generateId,
			string userName,
			int? score, int? daily, int? count, int? int01, int? int02, int? int03,
			System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			JsonOperation jsonOperation = JsonManager.Create(
				"https://game-server.example/BeerPongWeb/rest/ranking/replaceRanking",
				success, failure, @finally,
				"generate_id", generateId,
				"country_code", Utility.CountryCode,
				"user_name", userName,
				"score", score,
				"daily", daily,
				"total", count,
				"int01", int01,
				"int02", int02,
				"int03", int03,
				"app_ver", Utility.VersionCode,
				"model", Utility.DeviceModel,
				"order",1
			);
			jsonOperation.Start();
			return jsonOperation;
		}

		public static JsonOperation UpdateName(string name, System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			JsonOperation jsonOperation = null;

			if (string.IsNullOrEmpty(Utility.GenerateId))
			{
				//固有ＩＤ不正によるエラー
#if !NDEBUG && UNITY_EDITOR
				UnityEngine.Debug.Log(System.String.Format("JsonOperation(UpdateName)"));
#endif
				if (failure != null) failure(null);//エラー処理ならば
				if (@finally != null) @finally(null);//完了処理はエラーでも実行する
			}
			else
			{
				jsonOperation = JsonManager.Create(
					"https://game-server.example/BeerPongWeb/rest/ranking/updateRankingName",
					success, failure, @finally,
					"generateId", Utility.GenerateId,
					"userName", name);
				jsonOperation.Start();
			}
			return jsonOperation;
		}
		#endregion
		#region Server data method
		public static void LoadRanking()
		{
			// ReSharper disable AssignNullToNotNullAttribute
			LoadRankingScore(m => { if (m == null || CollectionsCustom.IsNullOrEmpty(m.list) || m.list[0] == null) return; UnityEngine.Debug.Log("TEST"); });

			LoadRankingTotal(m => { if (m == null || CollectionsCustom.IsNullOrEmpty(m.list) || m.list[0] == null) return; UnityEngine.Debug.Log("TEST"); });
			// ReSharper restore AssignNullToNotNullAttribute
		}

		public static JsonOperation LoadRankingScore()
		{
			return LoadRankingScore(result: null);
		}

		/// <summary>
		/// API実行関数
		/// Jsonを読み込んでメンバー情報にデータを入れる
		/// </summary>
		/// <param name="result">処理終了後に実行する関数</param>
		public static JsonOperation LoadRankingScore(System.Action<Ranking> result)
		{
			System.Action<JsonOperation> callback = (jo) =>
			{
				//Json をオブジェクトに変換している
				var callData = jo != null ? jo.GetJson<Ranking>() : null;
				if (result != null) result(callData);
			};

			return LoadRankingScore(null, null, callback);
		}

		public static JsonOperation LoadRankingScore(System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			return LoadRankingScore(success, failure, @finally, new int[] { });
		}

		public static JsonOperation LoadRankingScore(System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally, params int[] id)
		{
			string idPost = string.Empty;
			if (id != null && id.Length > 0)
			{
				for (int i = 0, max = id.Length; i < max; i++)
				{
					if (string.IsNullOrEmpty(idPost))
					{
						idPost += id[i];
					}
					else
					{
						idPost += "_" + id[i];
					}
				}
			}

			JsonOperation jsonOperation = JsonManager.Create(
				"https://game-server.example/BeerPongWeb/rest/ranking/loadRankingHigh",
				success, failure, @finally,
				"id", idPost);
			jsonOperation.Start();
			return jsonOperation;
		}

		/// <summary>
		/// API実行関数
		/// Jsonを読み込んでメンバー情報にデータを入れる
		/// </summary>
		public static JsonOperation LoadRankingTotal()
		{
			return LoadRankingTotal(result: null);
		}

		/// <summary>
		/// API実行関数
		/// Jsonを読み込んでメンバー情報にデータを入れる
		/// </summary>
		/// <param name="result">処理終了後に実行する関数</param>
		public static JsonOperation LoadRankingTotal(System.Action<Ranking> result)
		{
			System.Action<JsonOperation> callback = (jo) =>
			{
				//Json をオブジェクトに変換している
				var callData = jo != null ? jo.GetJson<Ranking>() : null;
				if (result != null) result(callData);
			};

			return LoadRankingTotal(null, null, callback);
		}

		public static JsonOperation LoadRankingTotal(System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			return LoadRankingTotal(success, failure, @finally, new int[] { });
		}

		public static JsonOperation LoadRankingTotal(System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally, params int[] id)
		{
			string idPost = string.Empty;
			if (id != null && id.Length > 0)
			{
				for (int i = 0, max = id.Length; i < max; i++)
				{
					if (string.IsNullOrEmpty(idPost))
					{
						idPost += id[i];
					}
					else
					{
						idPost += "_" + id[i];
					}
				}
			}

			JsonOperation jsonOperation = JsonManager.Create(
				"https://game-server.example/BeerPongWeb/rest/ranking/loadRankingTotal",
				success, failure, @finally,
				"id", idPost);
			jsonOperation.Start();
			return jsonOperation;
		}

		/// <summary>
		/// API実行関数
		/// Jsonを読み込んでメンバー情報にデータを入れる
		/// </summary>
		public static JsonOperation LoadRankingInt01()
		{
			return LoadRankingInt01(result: null);
		}

		/// <summary>
		/// API実行関数
		/// Jsonを読み込んでメンバー情報にデータを入れる
		/// </summary>
		/// <param name="result">処理終了後に実行する関数</param>
		public static JsonOperation LoadRankingInt01(System.Action<Ranking> result)
		{
			System.Action<JsonOperation> callback = (jo) =>
			{
				//Json をオブジェクトに変換している
				var callData = jo != null ? jo.GetJson<Ranking>() : null;
				if (result != null) result(callData);
			};

			return LoadRankingInt01(null, null, callback);
		}

		public static JsonOperation LoadRankingInt01(System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally)
		{
			return LoadRankingInt01(success, failure, @finally, new int[] { });
		}

		public static JsonOperation LoadRankingInt01(System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally, params int[] id)
		{
			string idPost = string.Empty;
			if (id != null && id.Length > 0)
			{
				for (int i = 0, max = id.Length; i < max; i++)
				{
					if (string.IsNullOrEmpty(idPost))
					{
						idPost += id[i];
					}
					else
					{
						idPost += "_" + id[i];
					}
				}
			}

			JsonOperation jsonOperation = JsonManager.Create(
				"https://game-server.example/BeerPongWeb/rest/ranking/loadRankingInt01",
				success, failure, @finally,
				"id", idPost);
			jsonOperation.Start();
			return jsonOperation;
		}
		#endregion
		#endregion
		#endregion
	}
}
