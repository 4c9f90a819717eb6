/*
 * Sends screen views and events to a Java analytics class through CallStatic, passing the id set
 * on the AnalyticsManager instance. Calls are dropped when there is no instance, Skip is set, the
 * id is empty or the Java object is missing. AnalyticsButton sends a fixed category, action and
 * label, and AnalyticsPageView sends a page name.
 */
using UnityEngine;

namespace Cross.Android.Analytics {
	public class AnalyticsButton : MonoBehaviour {
		public string category = "Title";
		public string action = "Click";
		public string label = "Title_Play";
		
		private void OnClick() {
			AnalyticsManager.SendEvent(category, action, label);
		}
	}
	public class AnalyticsManager : AndroidBase<AnalyticsManager> {
		[SerializeField]
		private string id = string.Empty;
		
		protected override string ClassName {
			get { return "com.obveza.analytics.AnalyticsManager"; }
		}
		
		private static string Id {
			get {
				if (Singleton<AnalyticsManager>.Instance == null) { return string.Empty; }
				return Singleton<AnalyticsManager>.Instance.id;
			}
		}
		
		public static void SendScreenView(string page) {
			if (Singleton<AnalyticsManager>.Instance == null || Skip || string.IsNullOrEmpty(Id)) {
				return;
			}
			if (!ExistAndroidJavaObject) { return; }
			CallStatic("sendScreenView", Id, page);
		}
		
		public static void SendEvent(string category, string action, string label) {
			if (Singleton<AnalyticsManager>.Instance == null || Skip || string.IsNullOrEmpty(Id)) {
				return;
			}
			if (!ExistAndroidJavaObject) { return; }
			CallStatic("sendEvent", Id, category, action, label);
		}
	}
	public class AnalyticsPageView : MonoBehaviour {
		public string page = "Title";
		/// <summary>
		/// OnEnable runs on each activation, so a page view is sent every time the object is
		/// enabled again.
		/// </summary>
		private void OnEnable() {
			AnalyticsManager.SendScreenView(this.page);
		}
	}
}
