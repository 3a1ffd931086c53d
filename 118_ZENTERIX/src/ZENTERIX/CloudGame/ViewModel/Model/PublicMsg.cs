/*
 * Envelope that tags an untyped payload with one of six message kinds. A new instance has eMsgType
 * Type_None, because that member is 0, and objMsg is null. Readers must cast objMsg according to
 * eMsgType.
 */
using BelvaTra;
using BelvaTra.UI;
using System.Runtime.CompilerServices;

namespace Zenterix.CloudGame.ViewModel.Model
{
    public class PublicMsg
    {
        public enum MsgType
        {
            Type_None = 0,                      //无意义消息
            Type_My_Msg = 1,                    //自己发送的信息
            Type_Others_Msg = 2,                //其他人的发送信息
            Type_RoomOwner_Msg = 3,             //房主发送的信息
            Type_PropSent_Msg = 4,              //礼物赠送消息
            Type_Notice_Msg = 5,                // notice msg
        }

        public MsgType eMsgType
        {
            get; set;
        }

        /// <summary>
        /// Payload type depends on eMsgType; nothing here enforces a match.
        /// </summary>
        public object objMsg
        {
            get;set;
        }
    }
}
