/*
 * Holds ranking rows, each with a user's ids, country, name, six integer values and a timestamp,
 * plus two flags. The params constructor keeps the passed array as the list.
 */
namespace Cross
{
	public class RankingTable
	{
		#region class
		public class Status
		{
			public string generateId;

			public string publicId;

			public string countryCode;

			public string userName;

			#region
			public int score;

			public int daily;

			public int count;

			public int int01;

			public int int02;

			public int int03;
			#endregion


			public System.DateTime dateTime;

			public Status()
			{
			}

			/// <summary>
			/// Copies each argument into the field of the same name, with no checks or defaults.
			/// </summary>
			public Status(string generateId, string publicId, string countryCode, string userName, int score, int daily, int count, int int01, int int02, int int03, System.DateTime dateTime)
			{
				this.generateId = generateId;
				this.publicId = publicId;
				this.countryCode = countryCode;
				this.userName = userName;
				this.score = score;
				this.daily = daily;
				this.count = count;
				this.int01 = int01;
				this.int02 = int02;
				this.int03 = int03;
				this.dateTime = dateTime;
			}
		}
		#endregion
		#region public member variable
		public Status[] list;
		public bool status;
		public bool eof;
		#endregion

		#region constructor
		public RankingTable()
		{
		}

		/// <summary>
		/// A call with no arguments resolves to the parameterless constructor rather than this one,
		/// so in that case list stays null instead of becoming an empty array.
		/// </summary>
		public RankingTable(params Status[] status)
		{
			list = status;
		}

		#endregion
	}
}
