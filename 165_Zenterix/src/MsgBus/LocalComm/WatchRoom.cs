/*
 * Same shape as MatchRoom: three long ids, a living flag, a byte list, and bReloadVideo defaulting
 * to true.
 */
using System.Collections.Generic;

namespace MsgBus.LocalComm
{
    public class WatchRoom
    {
        public bool bReloadVideo { get; set; } = true;
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public bool bLiving { get; set; }
        public List<byte> vData { get; set; }
    }
}
