/*
 * MGS_QUERYALL is -1, followed by MGS_DEFAULT at 0, MGS_ONLINE at 1 and MGS_OFFLINE at 2.
 */
namespace ZENTERIX
{
	public enum EMatchGambleState
	{
		MGS_QUERYALL = -1,
		MGS_DEFAULT,
		MGS_ONLINE,
		MGS_OFFLINE
	}
}
