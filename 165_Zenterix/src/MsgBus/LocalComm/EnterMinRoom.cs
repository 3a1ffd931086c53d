/*
 * Plain data with three long ids, a living flag, a byte list and bReLoadVideo, which defaults to
 * false.
 */
using System.Collections.Generic;

namespace MsgBus.LocalComm
{
    public class EnterMinRoom
    {
        public bool bReLoadVideo { get; set; }
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public bool bLiving { get; set; }
        public List<byte> vData { get; set; }
    }
}
