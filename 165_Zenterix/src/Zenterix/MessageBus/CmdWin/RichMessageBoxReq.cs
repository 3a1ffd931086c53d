using System;

namespace Zenterix.MessageBus.CmdWin
{
    /// <summary>
    /// A message box whose text holds HTML links; act receives true for OK and false for cancel.
    /// </summary>
    public class RichMessageBoxReq
    {
        public Action<object> act { get; set; }

        public string MsgText { get; set; } = "";
        public bool CancelVisible { get; set; } = true;
    }
}
