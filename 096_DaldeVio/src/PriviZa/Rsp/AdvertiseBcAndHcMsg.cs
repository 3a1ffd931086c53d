using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    /// <summary>
    /// 大卡和首页卡片广告
    /// </summary>
    public class AdvertiseBcAndHcMsg : JceStruct
    {
        /// <summary>
        /// Both card payloads are optional, so either can be null after ReadFrom when its tag is
        /// missing.
        /// </summary>
        public AdvertiseBigCardMsg tBigCardMsg { get; set; }
        public AdvertiseHomepageCardMsg tHomepageCardMsg { get; set; }
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.tBigCardMsg = (AdvertiseBigCardMsg)ins.Read(this.tBigCardMsg, 0, false);
            this.tHomepageCardMsg = (AdvertiseHomepageCardMsg)ins.Read(this.tHomepageCardMsg, 1, false);
            this.iReqId = ins.Read(this.iReqId, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.tBigCardMsg, 0);
            ous.Write((JceStruct)this.tHomepageCardMsg, 1);
            ous.Write(this.iReqId, 2);
        }

    }
}
