using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    /// <summary>
    /// Groups the per-event details: click, video action, dislike and close. Each nested struct is
    /// null unless set or read.
    /// </summary>
    public class AdvReportInfo : JceStruct
    {
        public int AdWidth
        {
            get;
            set;
        }

        public int AdHeight
        {
            get;
            set;
        }

        public CommonClickInfo CommonClick
        {
            get;
            set;
        }

        public VideoActionInfo ActionInfo
        {
            get;
            set;
        }

        public NegativeFeedbackInfo DisLikeInfo
        {
            get;
            set;
        }

        public AdvCloseInfo CloseInfo
        {
            get;
            set;
        }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdWidth = ins.Read(this.AdWidth, 0, false);
            this.AdHeight = ins.Read(this.AdHeight, 1, false);
            this.CommonClick = ins.Read<CommonClickInfo>(this.CommonClick, 2, false);
            this.ActionInfo = ins.Read<VideoActionInfo>(this.ActionInfo, 3, false);
            this.DisLikeInfo = ins.Read<NegativeFeedbackInfo>(this.DisLikeInfo, 4, false);
            this.CloseInfo = ins.Read<AdvCloseInfo>(this.CloseInfo, 5, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.AdWidth, 0);
            ous.Write(this.AdHeight, 1);
            ous.Write(this.CommonClick, 2);
            ous.Write(this.ActionInfo, 3);
            ous.Write(this.DisLikeInfo, 4);
            ous.Write(this.CloseInfo, 5);
        }
    }
}
