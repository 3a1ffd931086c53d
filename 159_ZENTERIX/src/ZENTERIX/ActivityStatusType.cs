/*
 * Five activity stages numbered 1 to 5, so value 0 names none of them.
 */
namespace ZENTERIX
{
	public enum ActivityStatusType
	{
		WARM_UP_TYPE = 1,
		BEGIN_TYPE,
		MONSTOR_TYPE,
		BONUS_TYPE,
		END_TYPE
	}
}
