/*
 * Emoticon kinds numbered from 1: Small, Big, Meme and BigV2 as 1-4.
 */
namespace Zenterix.ChatView.Module.ToolBar.Emoji.Models
{
    public enum EmoticonType : int
    {
        Small = 1,
        Big,
        Meme,
        BigV2
    }
}
