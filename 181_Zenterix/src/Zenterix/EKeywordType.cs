/*
 * Keyword sources numbered 0 to 4: input, associational, history, hotkey and hot topic.
 */
namespace ZENTERIX
{
    public enum EKeywordType
    {
        KEYWORD_TYPE_INPUT = 0,
        KEYWORD_TYPE_ASSOCIATIONAL = 1,
        KEYWORD_TYPE_HISTORY = 2,
        KEYWORD_TYPE_HOTKEY = 3,
        KEYWORD_TYPE_HOTTOPIC = 4,
    }
}
