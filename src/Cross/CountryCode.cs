/*
 * Two country codes, with JP as zero and US as one.
 */
namespace Cross
{
	public enum CountryCode
	{
		JP,
		US,
	}
}
