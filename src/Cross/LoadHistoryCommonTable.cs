/*
 * Holds a list of entries, each pairing an average score with a failure rate, plus two flags; the
 * params constructor keeps the passed array as the list.
 */
namespace Cross
{
	public class LoadHistoryCommonTable
	{
		#region class
		public class Status
		{
			public float avgScore;

			public float failureRate;



			public Status()
			{
			}

			/// <summary>
			/// The int arguments widen to float when stored, so a value such as 3 is held as 3.0f.
			/// </summary>
			public Status(int avgScore, int failureRate)
			{
				this.avgScore = avgScore;
				this.failureRate = failureRate;

			}
		}
		#endregion
		#region public member variable
		public Status[] list;
		public bool status;
		public bool eof;
		#endregion

		#region constructor
		public LoadHistoryCommonTable()
		{
		}

		public LoadHistoryCommonTable(params Status[] status)
		{
			list = status;
		}

		#endregion
	}
}
