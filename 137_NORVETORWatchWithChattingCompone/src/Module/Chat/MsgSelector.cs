/*
 * Picks one of five assignable data templates for a chat list entry from its PublicMsg.eMsgType,
 * through a single shared Instance.
 */
using System.Windows;
using System.Windows.Controls;
using NORVETOR.WatchWithChattingComponent.Module.Chat.Model;

namespace NORVETOR.WatchWithChattingComponent.Module.Chat
{
    /// <summary>
    /// 根据消息类型选择相应的模板
    /// </summary>
    public class MsgSelector: DataTemplateSelector
    {
        /// <summary>
        /// Created when the class is first used and shared by all callers of Instance, so its
        /// template properties are shared too.
        /// </summary>
        private static MsgSelector _instance = new MsgSelector();
        public static MsgSelector Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// A template property left unassigned makes SelectTemplate return null for that message
        /// type.
        /// </summary>
        public DataTemplate MyMsgTemplate { get; set; }
        public DataTemplate OthersMsgTemplate { get; set; }
        public DataTemplate RoomOwnerMsgTemplate { get; set; }
        public DataTemplate PropSentMsgTemplate { get; set; }
        public DataTemplate NoticeMsgTemplate { get; set; }

        public override DataTemplate SelectTemplate(object obj, DependencyObject container)
        {
            try
            {
                // Each MsgType except Type_None maps to one template property; Type_None, objects
                // that are not a PublicMsg, and exceptions fall through to the base selector.
                var publicMsg = obj as PublicMsg;
                if (publicMsg != null)
                {
                    if (publicMsg.eMsgType == PublicMsg.MsgType.Type_My_Msg)
                    {
                        return MyMsgTemplate;
                    }
                    else if (publicMsg.eMsgType == PublicMsg.MsgType.Type_Others_Msg)
                    {
                        return OthersMsgTemplate;
                    }
                    else if (publicMsg.eMsgType == PublicMsg.MsgType.Type_RoomOwner_Msg)
                    {
                        return RoomOwnerMsgTemplate;
                    }
                    else if (publicMsg.eMsgType == PublicMsg.MsgType.Type_PropSent_Msg)
                    {
                        return PropSentMsgTemplate;
                    }
                    else if (publicMsg.eMsgType == PublicMsg.MsgType.Type_Notice_Msg)
                    {
                        return NoticeMsgTemplate;
                    }
                }
            }
            catch
            {

            }
            return base.SelectTemplate(obj, container);
        }
    }
}
