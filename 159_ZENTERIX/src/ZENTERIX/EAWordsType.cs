/*
 * Four word types numbered 0 to 3, with EWT_GAME as the zero default.
 */
namespace ZENTERIX
{
	public enum EAWordsType
	{
		EWT_GAME,
		EWT_PROFILE_WITHTAG,
		EWT_TID,
		EWT_STID
	}
}
