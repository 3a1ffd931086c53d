/*
 * One entry in the chat list: eMsgType picks the template in MsgSelector, and objMsg holds the
 * payload.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.Chat.Model
{
    /// <summary>
    /// 公聊消息栈
    /// </summary>
    public class PublicMsg
    {
        public enum MsgType
        {
            Type_None,
            /// 自己消息
            Type_My_Msg,
            /// 别人消息
            Type_Others_Msg,
            /// 房主消息
            Type_RoomOwner_Msg,
            /// 礼物发送提示消息
            Type_PropSent_Msg,
            /// 公告消息
            Type_Notice_Msg
        };

        public MsgType eMsgType { get; set; }
        /// <summary>
        /// A model item, or a List&lt;PropSentItem&gt; for Type_PropSent_Msg.
        /// </summary>
        public object objMsg { get; set; }
    }
}
