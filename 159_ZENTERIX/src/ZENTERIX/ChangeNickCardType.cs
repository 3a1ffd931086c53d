/*
 * Two card types numbered from 1, so PIECE is 2 and 0 names no member.
 */
namespace ZENTERIX
{
	public enum ChangeNickCardType
	{
		GOLDBEAN = 1,
		PIECE
	}
}
