/*
 * Five keyword types numbered 0 to 4, with KEYWORD_TYPE_INPUT as the zero default.
 */
namespace ZENTERIX
{
	public enum EKeywordType
	{
		KEYWORD_TYPE_INPUT,
		KEYWORD_TYPE_ASSOCIATIONAL,
		KEYWORD_TYPE_HISTORY,
		KEYWORD_TYPE_HOTKEY,
		KEYWORD_TYPE_HOTTOPIC
	}
}
