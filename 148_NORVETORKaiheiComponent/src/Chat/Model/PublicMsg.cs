/*
 * Envelope pairing a message kind with an untyped payload in objMsg, so one list type can carry
 * different message kinds; consumers must check eMsgType before casting.
 */
namespace NORVETOR.KaiheiComponent.Chat.Model
{
    public class PublicMsg
    {
        public enum MsgType
        {
            Type_None,
            Type_My_Msg,
            Type_Others_Msg,
            Type_RoomOwner_Msg,
            Type_PropSent_Msg,
            Type_Notice_Msg
        }

        /// <summary>
        /// 消息类型
        /// </summary>
        public MsgType eMsgType { get; set; }

        /// <summary>
        /// 消息实例值
        /// </summary>
        public object objMsg { get; set; }
    }
}
