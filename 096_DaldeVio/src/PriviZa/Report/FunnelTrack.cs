using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
    /// <summary>
    /// CardPosition defaults to -1, so a zero position stays distinguishable from unset.
    /// </summary>
    public class FunnelTrack : JceStruct
    {
        public long Ideaid
        {
            get;
            set;
        }

        public long Unitid
        {
            get;
            set;
        }

        public int bAms
        {
            get;
            set;
        }

        public int bBidding
        {
            get;
            set;
        }

        public string innerSlotid
        {
            get;
            set;
        } = "";


        public string RecommendTraceid
        {
            get;
            set;
        } = "";


        public int CardPosition
        {
            get;
            set;
        } = -1;


        public int result
        {
            get;
            set;
        }

        public string reason
        {
            get;
            set;
        } = "";


        public override void ReadFrom(JceInputStream ins)
        {
            this.Ideaid = ins.Read(this.Ideaid, 0, false);
            this.Unitid = ins.Read(this.Unitid, 1, false);
            this.bAms = ins.Read(this.bAms, 2, false);
            this.bBidding = ins.Read(this.bBidding, 3, false);
            this.innerSlotid = ins.Read(this.innerSlotid, 4, false);
            this.RecommendTraceid = ins.Read(this.RecommendTraceid, 5, false);
            this.CardPosition = ins.Read(this.CardPosition, 6, false);
            this.result = ins.Read(this.result, 7, false);
            this.reason = ins.Read(this.reason, 8, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.Ideaid, 0);
            ous.Write(this.Unitid, 1);
            ous.Write(this.bAms, 2);
            ous.Write(this.bBidding, 3);
            ous.Write(this.innerSlotid, 4, true);
            ous.Write(this.RecommendTraceid, 5, true);
            ous.Write(this.CardPosition, 6);
            ous.Write(this.result, 7);
            ous.Write(this.reason, 8, true);
        }
    }
}
