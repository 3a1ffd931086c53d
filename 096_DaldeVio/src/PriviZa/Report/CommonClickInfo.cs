using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    public class CommonClickInfo : JceStruct
    {
        public int ClickX
        {
            get;
            set;
        }

        public int ClickY
        {
            get;
            set;
        }

        public long DownTime
        {
            get;
            set;
        }

        public long UpTime
        {
            get;
            set;
        }

        public override void ReadFrom(JceInputStream ins)
        {
            this.ClickX = ins.Read(this.ClickX, 0, false);
            this.ClickY = ins.Read(this.ClickY, 1, false);
            this.DownTime = ins.Read(this.DownTime, 2, false);
            this.UpTime = ins.Read(this.UpTime, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.ClickX, 0);
            ous.Write(this.ClickY, 1);
            ous.Write(this.DownTime, 2);
            ous.Write(this.UpTime, 3);
        }
    }
}
