/*
 * Card expiry types numbered 1 to 3, so a zero value matches no member.
 */
namespace ZENTERIX
{
	public enum ECardExpiredType
	{
		CET_DEFAULT = 1,
		CET_FLOATINGTIME,
		CET_UNEXPIRE
	}
}
