/*
 * Fetches the ad table from the server when the component starts and keeps it in the static
 * AdTable. Each table that parses is saved to PlayerPrefs, so a failed request can fall back to
 * the last saved copy. Judge looks up a row by id and draws one numbered slot at random from its
 * percentage columns, while GetAdStatus reads a row by array position. The instance also receives
 * per-ad events carrying a string id and forwards each one to the matching AdController in a
 * static list. The table, the controller list and the start callback are static, so every instance
 * shares them.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.IO;
using System.Text;
using System.IO.Compression;
using System.Collections.Generic;

namespace Cross.Android.Ad {
	public class AdManager : Singleton<AdManager> {
		private const bool UpdateAdTable = false;
		/// <summary>
		/// PlayerPrefs key under which OldAdTable keeps its comma-joined copy of the table.
		/// </summary>
		public const string OldAdTableKey = "Cross.AdManager.OldAdTableKey";
		
		[SerializeField]
		private AdInfomation adInfomation = null;
		
		/// <summary>
		/// Filled by RegisterAdController and searched by GetAdController on every per-ad event.
		/// </summary>
		private static List<AdController> adController = new List<AdController>();
		
		/// <summary>
		/// Stays null until a request parses or the stored copy is loaded as a fallback. Once it is
		/// set, LoadAdTable(Action) answers from it without sending a request.
		/// </summary>
		public static AdTable AdTable {
			get;
			private set;
		}

		public static AdInfomation AdInfomationData {
			get { return Singleton<AdManager>.Instance != null ? Singleton<AdManager>.Instance.adInfomation : null; }
		}

		public static GameObject GameObject {
			get { return Singleton<AdManager>.Instance != null ? Singleton<AdManager>.Instance.gameObject : null; }
		}

		public static bool IsLoaded {
			get { return AdTable != null; }
		}

		public static Action<AdTable> StartExecute {
			get;
			set;
		}

		/// <summary>
		/// Set true only when the last server reply parsed into a table, and set false on every
		/// failure or fallback path.
		/// </summary>
		public static bool IsConnect {
			get;
			set;
		}

		private void OnValidate() {
			if (adInfomation != null) { adInfomation.OnValidate(); }
		}
		/// <summary>
		/// eu is built once and reused. StartExecute is read when the load finishes, not when Start
		/// runs, so it may be assigned after Start.
		/// </summary>
		private void Start() {
			if (eu == null) {
				eu = delegate(AdTable adTable) {
					if (StartExecute != null) { StartExecute(adTable); }
				};
			}
			LoadAdTable(eu);
		}

		public static string CountryCode {
			get {
				return Utility.CountryCode;
			}
		}

		/// <summary>
		/// Holds the decoded stored copy after the first get. The setter writes only PlayerPrefs
		/// and does not touch this cache.
		/// </summary>
		private static AdTable oldAdTable = null;
		public static AdTable OldAdTable {
			get {
				if (oldAdTable == null) {
					// The stored text is 12 comma-separated fields per row: id, active, state01 to
					// state05, then string01 to string05.
					string request = PlayerPrefs.GetString(OldAdTableKey, string.Empty);
					if (string.IsNullOrEmpty(request)) { return null; }
					string[] split = request.Split(new string[] { "," }, System.StringSplitOptions.None);
					if (split == null || split.Length <= 0) { return null; }
					AdTable adTable = new AdTable();
					// The row count rounds down. For example, 25 fields give 2 rows and the last
					// field is ignored.
					adTable.list = new AdTable.Status[split.Length / 12];
					int si = 0;
					for (int i = 0, imax = adTable.list.Length; i < imax; i ++) {
						int id = 0, active = 0, state01 = 0, state02 = 0, state03 = 0, state04 = 0, state05 = 0;
						string string01 = string.Empty, string02 = string.Empty, string03 = string.Empty, string04 = string.Empty, string05 = string.Empty;
						if (split.Length <= si) { break; }
						// A field that is not a number becomes 0, because int.TryParse sets its
						// out value to 0 when it fails.
						int.TryParse(split[si], out id); si ++;
						if (split.Length <= si) { break; }
						int.TryParse(split[si], out active); si ++;
						if (split.Length <= si) { break; }
						int.TryParse(split[si], out state01); si ++;
						if (split.Length <= si) { break; }
						int.TryParse(split[si], out state02); si ++;
						if (split.Length <= si) { break; }
						int.TryParse(split[si], out state03); si ++;
						if (split.Length <= si) { break; }
						int.TryParse(split[si], out state04); si ++;
						if (split.Length <= si) { break; }
						int.TryParse(split[si], out state05); si ++;
						if (split.Length <= si) { break; }
						string01 = split[si]; si ++;
						if (split.Length <= si) { break; }
						string02 = split[si]; si ++;
						if (split.Length <= si) { break; }
						string03 = split[si]; si ++;
						if (split.Length <= si) { break; }
						string04 = split[si]; si ++;
						if (split.Length <= si) { break; }
						string05 = split[si]; si ++;
						// Rows rebuilt here have state06 to state10 at 0, so Judge can never pick
						// slots 6 to 10 from a stored copy.
						adTable.list[i] = new AdTable.Status(id, active, state01, state02, state03, state04, state05, string01, string02, string03, string04, string05);
					}
					oldAdTable = adTable;
				}
				return oldAdTable;
			}
			set {
				AdTable newAdTable = value;
				// A null or empty table writes an empty string, and the getter reads an empty
				// string as no stored copy.
				if (newAdTable == null || newAdTable.list == null || newAdTable.list.Length <= 0) {
					PlayerPrefs.SetString(OldAdTableKey, string.Empty);
					PlayerPrefs.Save();
					return;
				}
				string request = string.Empty;
				for (int i = 0, imax = newAdTable.list.Length; i < imax; i ++) {
					// Null rows are skipped, so the stored copy can have fewer rows than the table
					// and later rows move to lower indexes.
					if (newAdTable.list[i] == null) { continue; }
					// A row with id 3, active 1, states 50,30,0,0,0 and strings a to e appends
					// "3,1,50,30,0,0,0,a,b,c,d,e,". state06 to state10 are not written.
					request += newAdTable.list[i].id.ToString() + ",";
					request += newAdTable.list[i].active.ToString() + ",";
					request += newAdTable.list[i].state01.ToString() + ",";
					request += newAdTable.list[i].state02.ToString() + ",";
					request += newAdTable.list[i].state03.ToString() + ",";
					request += newAdTable.list[i].state04.ToString() + ",";
					request += newAdTable.list[i].state05.ToString() + ",";
					request += newAdTable.list[i].string01 + ",";
					request += newAdTable.list[i].string02 + ",";
					request += newAdTable.list[i].string03 + ",";
					request += newAdTable.list[i].string04 + ",";
					request += newAdTable.list[i].string05 + ",";
				}
				request = request.Remove(request.Length - 1, 1);//最後のカンマを削除
				PlayerPrefs.SetString(OldAdTableKey, request);
				PlayerPrefs.Save();
			}
		}
		
		#region LoadAdTable
		/// <summary>
		/// The callback Start passes to LoadAdTable. It forwards the loaded table, or null, to
		/// StartExecute.
		/// </summary>
		private static Action<AdTable> eu;
		/// <summary>
		/// When an instance exists and a table is already held, result gets that table at once and
		/// no request is sent. Otherwise the three callbacks below decide what result receives. On
		/// success the parsed table is returned. On failure the stored copy is used. The final
		/// callback applies the same fallback only when neither of the others has run.
		/// </summary>
		public static void LoadAdTable(Action<AdTable> result) {
			if (Singleton<AdManager>.Instance != null && AdTable != null && result != null) {
				result(AdTable);
				return;
			}
			// Set once success or failure has run, so the final callback does not report again.
			bool reported = false;
			LoadAdTable(
			delegate(JsonOperation jm) {
				reported = true;
				// A success call with no operation reports null and does not fall back to the
				// stored copy.
				if (jm == null) {
					IsConnect = false;
					if (result != null) { result(null); }
					return;
				}

				try {
					// If GetJson throws, AdTable keeps whatever value it had before.
					AdTable = jm.GetJson<AdTable>();
				} catch {
				}
				IsConnect = AdTable != null;

				// Saving is guarded so that a PlayerPrefs error does not stop the result callback. A
				// table that failed to parse leaves the stored copy as it was.
				try {
					if (AdTable != null) { OldAdTable = AdTable; }
				} catch {
				}

				if (result != null) { result(AdTable); }
			}, delegate(JsonOperation jm) {
				reported = true;
				// When a table is already held, a failure leaves it in place and result is not
				// called on this path.
				if (AdTable == null) {
					IsConnect = false;
					AdTable = OldAdTable;

					if (result != null) { result(AdTable); }
				}
			}, delegate(JsonOperation jm) {
				// The same fallback on the final callback, only when neither success nor failure
				// has run, so result is not called twice.
				if (AdTable == null && !reported) {
					IsConnect = false;
					AdTable = OldAdTable;

					if (result != null) { result(AdTable); }
				}
			});
		}
		/// <summary>
		/// The two "a" values are passed to JsonManager.Create as they stand. When Create returns
		/// null, this method starts nothing.
		/// </summary>
		public static void LoadAdTable(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			JsonOperation jm = JsonManager.Create(Url.LoadAdTable, success, failure, @finally,
				"a", "a"
			);
			if (jm == null) { return; }
			jm.Start();
		}
		#endregion LoadAdTable
		#region Judge
		public static void Judge(AdSetting setting, Action<int, AdTable.Status> result) {
			Judge((int)setting, result);
		}
		/// <summary>
		/// The row id is compared as an int. result is called on every path, so it must not be
		/// null.
		/// </summary>
		public static void Judge(int setting, Action<int, AdTable.Status> result) {
			int id = setting;
			if (AdTable == null || AdTable.list == null) { result(0, null); return; }
			AdTable.Status status = null;
			for (int i = 0, imax = AdTable.list.Length; i < imax; i ++) {
				if (AdTable.list[i] == null) { continue; }
				if (AdTable.list[i].id == id) {
					status = AdTable.list[i];
					break;
				}
			}
			// Outside Japanese, a row with id plus 1000 replaces the base row. For example,
			// setting 5 uses row 1005 if it exists and row 5 otherwise.
			if (!Utility.Japanese) {
				for (int i = 0, imax = AdTable.list.Length; i < imax; i ++) {
					if (AdTable.list[i] == null) { continue; }
					if (AdTable.list[i].id == id + 1000) {
						status = AdTable.list[i];
						break;
					}
				}
			}
			if (status == null) { result(0, null); return; }
			// An inactive row reports slot 0 but still passes the row to result.
			if (status.active == 0) { result(0, status); return; }
			// Each positive slot draws from 0 to max minus 1 and wins if the draw is below its
			// value. Otherwise its value is taken off max, so every slot gets its value as an
			// overall percentage. For example, with state01 30 and state02 50, slot 1 wins 30 in
			// 100. Otherwise max becomes 70 and slot 2 wins 50 of those 70, which is 50% overall,
			// and the remaining 20% falls through to 0.
			int max = 100;
			if (status.state01 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state01) { result(1, status); return; }
				max -= status.state01;
			}
			if (status.state02 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state02) { result(2, status); return; }
				max -= status.state02;
			}
			if (status.state03 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state03) { result(3, status); return; }
				max -= status.state03;
			}
			if (status.state04 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state04) { result(4, status); return; }
				max -= status.state04;
			}
			if (status.state05 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state05) { result(5, status); return; }
				max -= status.state05;
			}
			if (status.state06 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state06) { result(6, status); return; }
				max -= status.state06;
			}
			if (status.state07 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state07) { result(7, status); return; }
				max -= status.state07;
			}
			if (status.state08 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state08) { result(8, status); return; }
				max -= status.state08;
			}
			if (status.state09 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state09) { result(9, status); return; }
				max -= status.state09;
			}
			if (status.state10 > 0) {
				if (UnityEngine.Random.Range(0, max) < status.state10) { result(10, status); return; }
				max -= status.state10;
			}
			// Reached when no slot wins, including when every slot is 0 or below.
			result(0, status);
		}
		#endregion Judge
		
		#region AdController
		/// <summary>
		/// Scans from the end so that RemoveAt does not skip entries while null ones are dropped. A
		/// controller already in the list is not added again.
		/// </summary>
		public static void RegisterAdController(AdController adController) {
			if (adController == null) { return; }
			if (AdManager.adController == null) { AdManager.adController = new List<AdController>(); }
			List<AdController> list = AdManager.adController;
			for (int i = list.Count - 1; i >= 0; i --) {
				if (list[i] == null) {
					list.RemoveAt(i);
					continue;
				}
				if (list[i] == adController) { return; }
			}
			list.Add(adController);
		}
		
		/// <summary>
		/// The count is taken before the loop, so controllers added during a Close call are not
		/// visited.
		/// </summary>
		public static void CloseAll() {
			if (adController == null || adController.Count <= 0) { return; }
			for (int i = 0, imax = adController.Count; i < imax; i ++) {
				if (adController[i] == null) { continue; }
				adController[i].Close();
			}
		}
		#endregion AdController

		#region JsAd2
		/// <summary>
		/// Each handler below finds the first registered controller whose Id equals the given
		/// string and forwards the event to it. Ids with no match are ignored.
		/// </summary>
		public void OnLoadStart(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnLoadStart();
		}
		public void OnLoadSuccess(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnLoadSuccess();
		}
		public void OnLoadFailure(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnLoadFailure();
		}
		public void OnShowStart(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnShowStart();
		}
		public void OnShowSuccess(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnShowSuccess();
		}
		public void OnShowFailure(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnShowFailure();
		}
		public void OnCloseStart(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnCloseStart();
		}
		public void OnCloseSuccess(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnCloseSuccess();
		}
		public void OnCloseFailure(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnCloseFailure();
		}
		public void OnClickAd(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnClickAd();
		}
		public void OnLeaveApplication(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnLeaveApplication();
		}
		public void OnReturnFromAd(string id) {
			AdController ac = GetAdController(id);
			if (ac == null) { return; }
			ac.OnReturnFromAd();
		}
		
		/// <summary>
		/// Uses string equality, so the match is ordinal and case-sensitive. A null id matches only
		/// a controller whose Id is null.
		/// </summary>
		protected AdController GetAdController(string id) {
			if (adController == null) { return null; }
			for (int i = 0, imax = adController.Count; i < imax; i ++) {
				if (adController[i] == null) { continue; }
				if (adController[i].Id == id) { return adController[i]; }
			}
			return null;
		}
		#endregion JsAd2

		public static AdTable.Status GetAdStatus(AdSetting adSetting) {
			return GetAdStatus((int)adSetting);
		}
		/// <summary>
		/// Looks up a row by its position in the list, not by id as Judge does. The two agree only
		/// when each row sits at the index equal to its id.
		/// </summary>
		public static AdTable.Status GetAdStatus(int index) {
			if (AdTable == null || AdTable.list == null || AdTable.list.Length <= index) {
				return null;
			}
			return AdTable.list[index];
		}

		#region AdInfomation
		/// <summary>
		/// Per-network identifiers set in the inspector and exposed through AdInfomationData.
		/// </summary>
		[Serializable]
		public class AdInfomation {
			public Mediation mediation = new Mediation();
			public AdMob adMob = new AdMob();
			public Nend nend = new Nend();
			public Aster aster = new Aster();
			public GameFeat gameFeat = new GameFeat();
			public DirectTap directTap = new DirectTap();
			public AppliPromotion appliPromotion = new AppliPromotion();
			public InMobi inMobi = new InMobi();

			/// <summary>
			/// Called from AdManager.OnValidate whenever the inspector validates the component.
			/// </summary>
			public void OnValidate() {
				if (gameFeat != null) { gameFeat.OnValidate(); }
			}
	
			#region Mediation
			[Serializable]
			public class Mediation {
				public Banner banner = new Banner();
				public Interstitial interstitial = new Interstitial();
				
				[Serializable]
				public class Banner {
					public string adUnitId = string.Empty;
				}
				[Serializable]
				public class Interstitial {
					public string adUnitId = string.Empty;
				}
			}
			#endregion Mediation
			#region AdMob
			[Serializable]
			public class AdMob {
				public Interstitial interstitial = new Interstitial();
				public Dialog dialog = new Dialog();
				
				[Serializable]
				public class Interstitial {
					public string adUnitId = string.Empty;
				}
				[Serializable]
				public class Dialog {
					public string adUnitId = string.Empty;
					/// <summary>
					/// Defaults to MediumRectangle unless it is changed in the inspector.
					/// </summary>
					public Size size = Size.MediumRectangle;
				}
				public enum Size {
					Banner,
					MediumRectangle,
					FullBanner,
					Leaderboad,
					SmartBanner,
				}
			}
			#endregion AdMob
			#region Nend
			[Serializable]
			public class Nend {
				public Banner banner = new Banner();
				public Interstitial interstitial = new Interstitial();
				public Icon icon = new Icon();
				public Dialog dialog = new Dialog();
				
				[Serializable]
				public class Banner {
					public string apiKey;
					public int spotID;
				}
				[Serializable]
				public class Interstitial {
					public string apiKey;
					public int spotID;
				}
				[Serializable]
				public class Icon {
					public string apiKey;
					public int spotID;
				}
				[Serializable]
				public class Dialog {
					public string apiKey;
					public int spotID;
				}
			}
			#endregion Nend
			#region Aster
			[Serializable]
			public class Aster {
				public Icon icon = new Icon();

				[Serializable]
				public class Icon {
					public string mediaCode = string.Empty;
				}
			}
			#endregion Aster
			#region GameFeat
			[Serializable]
			public class GameFeat {
				[SerializeField]
				private TextAsset androidManifest = null;
				[SerializeField]
				private string siteId = string.Empty;
				public Icon icon = new Icon();
				
				public void OnValidate() {
				}
				[Serializable]
				public class Icon {
					public int span = 30;
				}
			}
			#endregion GameFeat
			#region DirectTap
			[Serializable]
			public class DirectTap {
				public Icon icon = new Icon();

				[Serializable]
				public class Icon {
					public string appCode;
				}
			}
			#endregion DirectTap
			#region AppliPromotion
			[Serializable]
			public class AppliPromotion {
				public Interstitial interstitial = new Interstitial();
				
				[Serializable]
				public class Interstitial {
					public string androidAppKey;
				}
			}
			#endregion AppliPromotion
			#region InMobi
			[Serializable]
			public class InMobi {
				public Banner banner = new Banner();
				
				[Serializable]
				public class Banner {
					public string appId;
				}
			}
			#endregion InMobi
		}
		#endregion AdInfomation
	}
}
