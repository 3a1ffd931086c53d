/*
 * Holds a system notice's nickname, content and integer color; both strings start as null because
 * they have no initializer.
 */
using Zenterix.ChatView.UI;
using Zenterix.ChatView.ViewModel;


namespace Zenterix.ChatView.Module.Chat.Model
{
    /// <summary>
    /// 系统消息类
    /// </summary>
    internal class SystemNoticeItem
    {
        public string sNick
        {
            get;
            set;
        }

        public string sContent
        {
            get;
            set;
        }

        public int iColor
        {
            get;
            set;
        }
    }
}
