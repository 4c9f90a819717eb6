/*
 * Serializable reply shape for ranking loads: a list of entries whose numeric values are nullable
 * ints and so can be null.
 */
namespace Cross.WebService
{
	[System.Serializable]
	public class Ranking : UtilityJsonObject
	{
		public class Status
		{
			public string generateId;
			public string countryCode;
			public string userName;
			public int? score;
			public int? daily;
			public int? total;
			public int? int01;
			public int? int02;
			public int? int03;
			public System.DateTime updateDatetime;
		}
		public Status[] list;
	}
}
