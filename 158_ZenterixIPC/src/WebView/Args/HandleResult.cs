/*
 * Jce-serializable reply to an EventMessage: whether it was handled, the original message, the
 * result bytes and an optional exception text.
 */
using System;
using Zenterix.IPC.WebView.Rpc;
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class HandleResult : JceStruct
    {
        public EventMessage Message { get; set; } = null;

        public bool IsHandled { get; set; } = false;
        public byte[] Result { get; set; } = null;

        public string Exception { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(IsHandled, 0);
            outputStream.Write(Message, 1);
            // Tag 2 is written only when handled; ReadFrom mirrors this, so IsHandled must be read
            // first and a false flag always yields a null Result.
            if (IsHandled)
            {
                outputStream.Write(Result, 2);
            }

            outputStream.Write(Exception, 3, false);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            IsHandled = inputStream.Read(IsHandled, 0, true);
            Message = (EventMessage) inputStream.Read(Message, 1, true);
            Result = IsHandled ? inputStream.Read(Result, 2, false) : null;
            Exception = inputStream.Read(Exception, 3, false);
        }

        public override string ToString()
        {
            // Expects Message to be set.
            return $"type={Message.MessageType}, isHandled=>{IsHandled}";
        }
    }
}
