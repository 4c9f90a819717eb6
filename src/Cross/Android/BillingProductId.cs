/*
 * Names five billing products with implicit values zero to four.
 */
namespace Cross.Android
{
	public enum BillingProductId
	{
		star1,
		star2,
		star3,
		star4,
		star5
	}
}
