/*
 * A plain settable data holder: a long id, a nickname and two boolean flags, with no logic.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public class MakeFriendEnter
    {
        public long Uid { get; set; }

        public string Nick { get; set; }

        public bool IsLoginUser { get; set; }

        public bool IsDeerUser { get; set; }
    }
}
