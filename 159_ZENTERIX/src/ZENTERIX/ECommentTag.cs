/*
 * A single tag, ECommentTagLike, fixed at 1, so zero names no member.
 */
namespace ZENTERIX
{
	public enum ECommentTag
	{
		ECommentTagLike = 1
	}
}
