/*
 * Four ad display kinds numbered 1 to 4, leaving 0 unnamed.
 */
namespace ZENTERIX
{
	public enum AdShowType
	{
		BANNER = 1,
		XFQ,
		CBANNER,
		AD_TIME
	}
}
