/*
 * IP_UNUSED is 0, then 1 is skipped: IP_ISSTORAGE is 2, IP_PRECONSUME is 3 and IP_PRERECHARGE is
 * 4.
 */
namespace ZENTERIX
{
	public enum EIsPay
	{
		IP_UNUSED,
		IP_ISSTORAGE = 2,
		IP_PRECONSUME,
		IP_PRERECHARGE
	}
}
