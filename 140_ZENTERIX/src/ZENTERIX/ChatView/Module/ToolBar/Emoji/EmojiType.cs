/*
 * Emoji kinds are numbered from 1, so 0 matches no member.
 */
namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    public enum EmojiType
    {
        Small = 1,
        Big = 2,
        Meme = 3,
        BigV2 = 4
    }
}
