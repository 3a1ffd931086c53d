/*
 * Two EventArgs carriers: one holds three long ids, a GUID string, a flag, app id, ticket and
 * module type; the other holds only a module type.
 */
using System;

namespace Zenterix.MessageBus.CmdAudio
{
    public class InitAudioEvent : EventArgs
    {
        public long lTid { get; set; }

        public long lSid { get; set; }

        public long lUid { get; set; }

        public string sGuid { get; set; }

        public bool bIsTestEvr { get; set; }

        /// <summary>
        /// Holds 66 unless a sender sets another value; ticket likewise starts as an empty string
        /// rather than null.
        /// </summary>
        public int appid { get; set; } = 66;

        public string ticket { get; set; } = "";

        public ModuleType iType { get; set; }
    }

    public class UnInitAudioEvent : EventArgs
    {
        public ModuleType iType { get; set; }
    }
}
