/*
 * Holds one integer decode mode as a settable property; no validation is applied.
 */
using System;

namespace Zenterix.MessageBus.CmdSetting
{
    public class VideoDecoderNotice
    {
        public Int32 DecodeMode { get; set; }
    }
}
