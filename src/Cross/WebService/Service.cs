/*
 * Each server endpoint gets a static method that builds a JsonOperation through
 * JsonManager.Create, starts it and returns it. Create receives an endpoint, three callbacks in
 * the order success, failure, finally, and an object array of alternating parameter names and
 * values. Overloads stack on one another: forms taking an Action of a parsed type wrap it in a
 * callback that calls GetJson, and forms without an id take Utility.GenerateId. Id-keyed methods
 * skip the request on a null or empty id. The register, login and name-update wrappers overwrite
 * the shared static User.
 */
using UnityEngine;
using System;

namespace Cross.WebService
{
	public class Service
	{
		/// <summary>
		/// Holds the last user parsed by the UserRegister, UserLogin or UpdateUserName wrappers.
		/// Each such response replaces it, and a wrapper handed a null operation sets it to null.
		/// Only this class can assign it.
		/// </summary>
		public static User User { get; private set; }

		/// <summary>
		/// Requests the server time and reports it through result, which may be null. The returned
		/// operation has already been started.
		/// </summary>
		public static JsonOperation LoadServerTime(Action<DateTime> result)
		{
			// Parses the response into ServerJsonObject. A null operation and a null parse both
			// fall through to the default-value branch.
			Action<JsonOperation> a = (JsonOperation j) => {
				ServerJsonObject json = null;

				if (j != null)
				{
					json = j.GetJson<ServerJsonObject>();
				}

				if (json == null)
				{
					// Without a parsed response the caller is still called, with the default
					// DateTime of zero ticks, so callers must read that value as no time.
					if (result != null) { result(new DateTime()); }
				}
				else if (result != null)
				{
					result(json.serverTime);
				}
			};

			// The parsing callback goes in the third callback position, the finally slot, and
			// success and failure are left null. The parameter array holds a single name and value
			// pair.
			JsonOperation o = JsonManager.Create(
				"https://lb2.server.example/BeerPongWeb/rest/main/loadServerTime",
				null, null, a, new object[] {
					"a", "a",
				}
			);
			o.Start();
 
			return o;
		}

		/// <summary>
		/// Fires the request with no result callback, so the parsed response is dropped.
		/// </summary>
		public static JsonOperation LoadMain()
		{
			return LoadMain(null);
		}

		/// <summary>
		/// Wraps result so that it receives the parsed Main, or null when the callback is given no
		/// operation.
		/// </summary>
		public static JsonOperation LoadMain(Action<Main> result)
		{
			Action<JsonOperation> success = (jo) => {
				// jo가 null일 경우 json파일을 json으로 return하지 않고 null을 return 하게 된다.
				Main main = (jo != null) ? jo.GetJson<Main>() : null;
				if (result != null) { result(main); }
			};

			// The wrapper is passed as @finally with success and failure null. With no ids the
			// request carries an empty id.
			return LoadMain(null, null, success);
		}

		public static JsonOperation LoadMain(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Passing null for the params array makes id itself null, which the next overload
			// treats the same as no ids.
			return LoadMain(success, failure, @finally, null);
		}

		public static JsonOperation LoadMain(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
		{
		    // idValue joins the ids with underscores, so ids 3, 7 and 12 become 3_7_12. A null or
		    // empty id array leaves it empty, and the request is still sent.
		    string idValue = string.Empty;

			if (id != null && id.Length > 0)
			{
				for (int i = 0, count = id.Length; i < count; ++i)
				{
					// The emptiness test is true only before the first append, because an appended
					// int always adds at least one digit. So only the first id goes in without a
					// leading underscore.
					if (string.IsNullOrEmpty(idValue)) { idValue += id[i]; }
					else { idValue += "_" + id[i]; }
				}
			}
			
			JsonOperation jo = JsonManager.Create(
				"https://lb2.server.example/BeerPongWeb/rest/main/loadMain",
				success, failure, @finally,
				new object[] {
					"id", idValue
				}
			);
			jo.Start();
			
			return jo;
		}

		/// <summary>
		/// Uses the same wrapping as LoadMain: result gets the parsed DialogJsonObject, or null,
		/// through the finally slot.
		/// </summary>
		public static JsonOperation LoadDialog(Action<DialogJsonObject> result)
		{
			Action<JsonOperation> success = (jo) => {
				DialogJsonObject json = (jo != null) ? jo.GetJson<DialogJsonObject>() : null;
				if (result != null) { result(json); }
			};

			return LoadDialog(null, null, success);
		}

		public static JsonOperation LoadDialog(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation jo = JsonManager.Create(
				"https://lb2.server.example/BeerPongWeb/rest/dialog/loadDialog",
				success, failure, @finally,
				new object[] {
					"a", "a",
				}
			);
			// Start is guarded here, so a null from Create is returned without being started.
			if (jo != null) { jo.Start(); }
			return jo;
		}

		/// <summary>
		/// Result codes of a stage play. AddStageHistoryPlay sends the numeric value as text, so
		/// None, Success, Failure and Interruption go out as 0 through 3.
		/// </summary>
		public enum StageResultType : int
		{
			None = 0,
			Success,
			Failure,
			Interruption,
		}

		public static JsonOperation UserRegister(Action<User> result)
		{
			Action<JsonOperation> success = (JsonOperation jo) =>
			{
				// Each registration response replaces the shared User before result is called, so
				// result sees the same object as Service.User.
				User = (jo != null) ? jo.GetJson<User>() : null;
				if (result != null) { result(User); }
			};

			return UserRegister(null, null, success);
		}

		public static JsonOperation UserRegister(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Fills countryCode, appVer and model from Utility.CountryCodeSim, Utility.VersionCode
			// and Utility.DeviceModel, and sends an empty user name.
			return UserRegister(Utility.CountryCodeSim, string.Empty, Utility.VersionCode, Utility.DeviceModel, success, failure, @finally);
		}
		
		public static JsonOperation UserRegister(string countryCode, string userName, int appVer, string model, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// appVer is sent as its decimal string, and the other values go in as given.
			JsonOperation jo = JsonManager.Create(
				"https://lb2.server.example/BeerPongWeb/rest/user/register",
				success, failure, @finally,
				new object[]
				{
					"countryCode", countryCode,
					"userName", userName,
					"appVer", appVer.ToString(),
					"model", model,
				}
			);
			jo.Start();
			return jo;
		}

		public static JsonOperation UserLogin(Action<User> result)
		{
			// Takes both the id and the version from Utility.GenerateId and Utility.VersionCode.
			return UserLogin(Utility.GenerateId, Utility.VersionCode, result);
		}

		public static JsonOperation UserLogin(string generateId, Action<User> result)
		{
			return UserLogin(generateId, Utility.VersionCode, result);
		}

		public static JsonOperation UserLogin(string generateId, int appVer, Action<User> result)
		{
			Action<JsonOperation> success = (JsonOperation jo) =>
			{
				// The login response replaces Service.User, or clears it when the operation is
				// null.
				User = (jo != null) ? jo.GetJson<User>() : null;
				if (result != null) { result(User); }
			};

			return UserLogin(generateId, appVer, null, null, success);
		}

		public static JsonOperation UserLogin(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UserLogin(Utility.GenerateId, Utility.VersionCode, success, failure, @finally);
		}

		// 주어진 정보로 로그인하여 User를 return한다.
		public static JsonOperation UserLogin(string generateId, int appVer, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation jo = null;
			// No request is made without an id. Failure and then finally are called with null, in
			// that order, and null is returned, so callers of this overload must handle a null
			// operation.
			if (string.IsNullOrEmpty(generateId))
			{
				if (failure != null) { failure(null); }
				if (@finally != null) { @finally(null); }
			}
			else
			{
				jo = JsonManager.Create(
					"https://lb2.server.example/BeerPongWeb/rest/user/login",
					success, failure, @finally,
					new object[] {
						"generateId", generateId,
						"appVer", appVer.ToString(),
					}
				);
			    jo.Start();
			}
			return jo;
		}

		public static JsonOperation UpdateUserName(string userName, Action<User> result)
		{
			Action<JsonOperation> success = (JsonOperation jo) =>
			{
				// A name update also replaces Service.User with the parsed response.
				User = (jo != null) ? jo.GetJson<User>() : null;
				if (result != null) { result(User); }
			};

			return UpdateUserName(userName, null, null, success);
		}

		public static JsonOperation UpdateUserName(string userName, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Takes the id from Utility.GenerateId.
			return UpdateUserName(Utility.GenerateId, userName, success, failure, @finally);
		}
		
		// 주어진 정보에 User를 갱신하고 반환한다.
		public static JsonOperation UpdateUserName(string generateId, string userName, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation jo = null;
			// Takes the same early exit as UserLogin when generateId is null or empty.
			if (string.IsNullOrEmpty(generateId))
			{
				if (failure != null) { failure(null); }
				if (@finally != null) { @finally(null); }
			}
			else
			{
				jo = JsonManager.Create(
					"https://lb2.server.example/BeerPongWeb/rest/user/updateUserName",
					success, failure, @finally,
					new object[] {
						"generateId", generateId,
						"userName", userName,
					}
				);
				jo.Start();
			}
			return jo;
		}

		// 히스토리 테이블에 hisotry값을 추가한다.
		public static JsonOperation InsertCommonHistory(int? type, string string01 = null, string string02 = null, string string03 = null, int? int01 = null, int? int02 = null, int? int03 = null, int? int04 = null, int? int05 = null, int? int06 = null, int? int07 = null, int? int08 = null, int? int09 = null, int? int10 = null, int? int11 = null, int? int12 = null, int? int13 = null, int? int14 = null, int? int15 = null, int? int16 = null, int? int17 = null, int? int18 = null, int? int19 = null, int? int20 = null, int? int21 = null, int? int22 = null, int? int23 = null, int? int24 = null, int? int25 = null, int? int26 = null, int? int27 = null, int? int28 = null, int? int29 = null, int? int30 = null, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			// Every value is optional and nullable, and each goes into the parameter array
			// unconverted, null ones and type included. The callbacks come last, so callers who
			// want them must name them.
			JsonOperation jo = JsonManager.Create(
				"https://lb2.server.example/BeerPongWeb/rest/history/insertCommonHistory",
				success, failure, @finally,
				new object[]
				{
					"type", type,
					"string01", string01,
					"string02", string02,
					"string03", string03,
					"int01", int01,
					"int02", int02,
					"int03", int03,
					"int04", int04,
					"int05", int05,
					"int06", int06,
					"int07", int07,
					"int08", int08,
					"int09", int09,
					"int10", int10,
					"int11", int11,
					"int12", int12,
					"int13", int13,
					"int14", int14,
					"int15", int15,
					"int16", int16,
					"int17", int17,
					"int18", int18,
					"int19", int19,
					"int20", int20,
					"int21", int21,
					"int22", int22,
					"int23", int23,
					"int24", int24,
					"int25", int25,
					"int26", int26,
					"int27", int27,
					"int28", int28,
					"int29", int29,
					"int30", int30,
				}
			);
			jo.Start();
			return jo;
		}

		/// <summary>
		/// Sends one stage play record. stageId, stageVer and playTime go in as boxed ints, while
		/// resultType is turned into its numeric string, so Failure is sent as 2.
		/// </summary>
		public static JsonOperation AddStageHistoryPlay(int stageId, int stageVer, int playTime, Service.StageResultType resultType, 
			int? int01, int? int02, int? int03, int? int04, int? int05, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation jo = JsonManager.Create(
				"https://lb2.server.example/BeerPongWeb/rest/history/addStageHistoryPlay",
				success, failure, @finally,
				new object[]
				{
					"stageId", stageId,
					"stageVer", stageVer,
					"playTime", playTime,
					"resultType", ((int)resultType).ToString(),
					"int01", int01,
					"int02", int02,
					"int03", int03,
					"int04", int04,
					"int05", int05,
				}
			);
			jo.Start();
			return jo;
		}

		public static JsonOperation UpdateStageHistoryContinue(int stageId, int stageVer, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Sends only stageId and stageVer, as decimal strings, with no id check and no
			// generateId parameter.
			JsonOperation jo = JsonManager.Create(
				"https://lb2.server.example/BeerPongWeb/rest/history/updateStageHistoryContinue",
				success, failure, @finally,
				new object[]
				{
					"stageId", stageId.ToString(),
					"stageVer", stageVer.ToString(),
				}
			);
			jo.Start();
			return jo;
		}

		// 일일 기록을 갱신하고 반환한다.
		public static JsonOperation UpdateUserDailyHistory(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Takes the id from Utility.GenerateId.
			return UpdateUserDailyHistory(Utility.GenerateId, success, failure, @finally);
		}
		
		public static JsonOperation UpdateUserDailyHistory(string generateId, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation jo = null;
			// Takes the same early exit as the other id-keyed calls.
			if (string.IsNullOrEmpty(generateId))
			{
				if (failure != null) { failure(null); }
				if (@finally != null) { @finally(null); }
			}
			else
			{
				jo = JsonManager.Create(
					"https://lb2.server.example/BeerPongWeb/rest/history/updateUserDailyHistory",
					success, failure, @finally,
					new object[] {
						"generateId", generateId,
					}
				);
				jo.Start();
			}
			return jo;
		}

		/// <summary>
		/// UpdateInt01 through UpdateInt10 all follow this pattern. The short form takes the id
		/// from Utility.GenerateId, and the long form forwards to UpdateInt with its slot number,
		/// here 1.
		/// </summary>
		public static JsonOperation UpdateInt01(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt01(Utility.GenerateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt01(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(1, generateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt02(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt02(Utility.GenerateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt02(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(2, generateId, value, success, failure, @finally);
		}

		public static JsonOperation UpdateInt03(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt03(Utility.GenerateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt03(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(3, generateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt04(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt04(Utility.GenerateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt04(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(4, generateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt05(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt05(Utility.GenerateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt05(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(5, generateId, value, success, failure, @finally);
		}
				
		public static JsonOperation UpdateInt06(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt06(Utility.GenerateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt06(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(6, generateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt07(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt07(Utility.GenerateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt07(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(7, generateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt08(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt08(Utility.GenerateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt08(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(8, generateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt09(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt09(Utility.GenerateId, value, success, failure, @finally);
		}

		public static JsonOperation UpdateInt09(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(9, generateId, value, success, failure, @finally);
		}

		public static JsonOperation UpdateInt10(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt10(Utility.GenerateId, value, success, failure, @finally);
		}
		
		public static JsonOperation UpdateInt10(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(10, generateId, value, success, failure, @finally);
		}

		public static JsonOperation UpdateInt(int index, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Maps slot numbers 1 to 10 to their endpoints and to the matching parameter names
			// int01 to int10.
			switch (index)
			{
			case 1:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt01", "int01", generateId, value, success, failure, @finally);
			case 2:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt02", "int02", generateId, value, success, failure, @finally);
			case 3:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt03", "int03", generateId, value, success, failure, @finally);
			case 4:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt04", "int04", generateId, value, success, failure, @finally);
			case 5:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt05", "int05", generateId, value, success, failure, @finally);
			case 6:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt06", "int06", generateId, value, success, failure, @finally);
			case 7:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt07", "int07", generateId, value, success, failure, @finally);
			case 8:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt08", "int08", generateId, value, success, failure, @finally);
			case 9:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt09", "int09", generateId, value, success, failure, @finally);
			case 10:
				return UpdateInt("https://lb2.server.example/BeerPongWeb/rest/user/updateInt10", "int10", generateId, value, success, failure, @finally);
			default:
				// Any other index returns null without a request and without calling failure or
				// finally, unlike the empty-id case.
				return null;
			}
		}
		
		/// <summary>
		/// Posts generateId plus one named value, where post is the parameter name for that value.
		/// </summary>
		public static JsonOperation UpdateInt(string url, string post, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation jo = null;
			// On an empty id, failure and then finally get null and no request is made.
			if (string.IsNullOrEmpty(generateId))
			{
				if (failure != null) { failure(null); }
				if (@finally != null) { @finally(null); }
			}
			else
			{
				// For example, index 3 with value 42 sends generateId and int03 set to the text
				// 42.
				jo = JsonManager.Create(
					url,
					success, failure, @finally,
					new object[] {
						"generateId", generateId,
						post, value.ToString(),
					}
				);
				jo.Start();
			}
			return jo;
		}
	}
}
