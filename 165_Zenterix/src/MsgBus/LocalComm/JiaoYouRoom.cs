/*
 * Data for a jiaoyou room: role and living flags, three long ids, a WPF Grid, a byte list and
 * loose extra parameters; iType defaults to Room, the enum's zero value.
 */
using System;
using System.Collections.Generic;

namespace MsgBus.LocalComm
{
    public class JiaoYouRoom
    {
        public enum RoomType
        {
            Room,
            HomePage
        }

        public bool bAnchor { get; set; }
        public bool bLiving { get; set; }
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public RoomType iType { get; set; }
        public System.Windows.Controls.Grid clientViwer { get; set; }
        public List<byte> vData { get; set; }
        public Object[] exParam { get; set; }
    }
}
