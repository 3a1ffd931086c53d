/*
 * Six search tabs numbered 0 to 5, with SEARCH_JUMP_TYPE_ALL as the zero default.
 */
namespace ZENTERIX
{
	public enum EMobileSearchJumpTab
	{
		SEARCH_JUMP_TYPE_ALL,
		SEARCH_JUMP_TYPE_USER,
		SEARCH_JUMP_TYPE_GAME,
		SEARCH_JUMP_TYPE_LIVE,
		SEARCH_JUMP_TYPE_VIDEO,
		SEARCH_JUMP_TYPE_ARTICLE
	}
}
