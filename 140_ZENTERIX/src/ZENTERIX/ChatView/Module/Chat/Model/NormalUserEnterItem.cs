/*
 * Holds a plain user's entry notice: id, nick, whether it is the logged-in user, the decoration
 * image and a bDeerUser flag.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public class NormalUserEnterItem
    {
        public long lUid { get; set; }//进场者Uid
        public string sNick { get; set; }//进场者昵称
        public bool bLoginUser { get; set; } = false;//是否自己
        public string sDecorationImage { get; set; } = "";//入场样式
        public bool bDeerUser { get; set; }
    }
}
