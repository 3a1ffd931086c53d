/*
 * Carries the reply to an EventMessage: whether it was handled, an optional result payload and an
 * exception text, as Jce tags 0 to 3.
 */
using System;
using EvneVik.WebView.Rpc;
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public class HandleResult : JceStruct
    {
        public EventMessage Message { get; set; }

        public bool IsHandled { get; set; }

        public byte[] Result { get; set; }

        public string Exception { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(IsHandled, 0);
            outputStream.Write(Message, 1);
            // Result is written only when IsHandled is true, and ReadFrom mirrors this, leaving
            // Result null for unhandled replies.
            if (IsHandled)
            {
                outputStream.Write(Result, 2);
            }
            outputStream.Write(Exception, 3, true);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            IsHandled = inputStream.Read(IsHandled, 0, true);
            Message = (EventMessage)(object)inputStream.Read(Message, 1, true);
            Result = IsHandled ? inputStream.Read(Result, 2, false) : null;
            // Exception is optional on read, so a missing tag is accepted.
            Exception = inputStream.Read(Exception, 3, false);
        }

        public override string ToString()
        {
            // Dereferences Message, so calling it while Message is null throws.
            return $"type={Message.MessageType}, isHandled=>{IsHandled}";
        }
    }
}
