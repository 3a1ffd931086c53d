/*
 * Pairs a message kind with an untyped payload, so readers must check eMsgType before they cast
 * objMsg.
 */
using BelvaTra;
using BelvaTra.UI;
using System.Runtime.CompilerServices;

namespace Zenterix.CloudGame.ViewModel.Model
{
    public class LivePublicMsg
    {
        public enum MsgType
        {
            Type_None = 0,
            Type_Message = 1,
            Type_SysMessage = 2,
        }

        public MsgType eMsgType
        {
            get; set;
        }
        public object objMsg
        {
            get;set;
        }
    }
}
