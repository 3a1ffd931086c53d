/*
 * Audio player state event; bIsStop starts true, and lContext is a 64-bit value.
 */
using System;

namespace Zenterix.MessageBus.CMD.CmdJiaoYouOrder
{
    public class CmdAudioPlayerStateEvent
    {
        public bool bIsStop { get; set; } = true;
        public Int64 lContext { get; set; }
    }
}
