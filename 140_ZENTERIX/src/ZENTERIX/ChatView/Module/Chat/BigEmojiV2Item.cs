/*
 * Bindable holder for a long, decoration info and an emoji escape string that defaults to empty.
 */
namespace Zenterix.ChatView.Module.Chat
{
    public class BigEmojiV2Item : BelvaTra.UI.ViewModelBase
    {
        public long lPid { get; set; }

        public ZENTERIX.DecorationInfoRsp tDecoration { get; set; }

        public string sEmojiEscape { get; set; } = "";
    }
}
