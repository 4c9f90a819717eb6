/*
 * Holds an ad table made of Status rows, each with an id, an active flag, ten integer slots and
 * five strings. AdManager fills it from a server reply or from a comma-joined copy in PlayerPrefs,
 * and uses the integer slots as percentage chances.
 */
namespace Cross {
	public class AdTable {
		public Status[] list;
		public bool status;
		public bool eof = false;
		
		public AdTable() {
		}
		public AdTable(params Status[] status) {
			list = status;
		}
		
		public class Status {
			public int id;
			public int active;
			public int state01;
			public int state02;
			public int state03;
			public int state04;
			public int state05;
			public int state06;
			public int state07;
			public int state08;
			public int state09;
			public int state10;
			public string string01;
			public string string02;
			public string string03;
			public string string04;
			public string string05;
			
			public Status() {
			}
			/// <summary>
			/// Sets only state01 to state05, so state06 to state10 keep their default of 0.
			/// </summary>
			public Status(int id, int active, int state01, int state02, int state03, int state04, int state05, string string01, string string02, string string03, string string04, string string05) {
				this.id = id;
				this.active = active;
				this.state01 = state01;
				this.state02 = state02;
				this.state03 = state03;
				this.state04 = state04;
				this.state05 = state05;
				this.string01 = string01;
				this.string02 = string02;
				this.string03 = string03;
				this.string04 = string04;
				this.string05 = string05;
			}
		}
	}
}
