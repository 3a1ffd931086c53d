using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    public class VideoHoverInfo : JceStruct
    {
        /// <summary>
        /// An int, not a bool, as is IsHover and MuteVoice in VideoActionInfo, so the wire type
        /// stays int.
        /// </summary>
        public int IsUserTrigger
        {
            get;
            set;
        }

        public int HoverShowCount
        {
            get;
            set;
        }

        public int HoverIntervalTime
        {
            get;
            set;
        }

        public override void ReadFrom(JceInputStream ins)
        {
            this.IsUserTrigger = ins.Read(this.IsUserTrigger, 0, false);
            this.HoverShowCount = ins.Read(this.HoverShowCount, 1, false);
            this.HoverIntervalTime = ins.Read(this.HoverIntervalTime, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.IsUserTrigger, 0);
            ous.Write(this.HoverShowCount, 1);
            ous.Write(this.HoverIntervalTime, 2);
        }
    }
}
