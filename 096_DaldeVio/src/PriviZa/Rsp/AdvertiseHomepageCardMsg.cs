using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    /// <summary>
    /// 首页小卡片广告
    /// </summary>
    public class AdvertiseHomepageCardMsg : JceStruct
    {
        public List<HomepageCardMsg> HomepageCardMsgVec { get; set; }
        public string TraceId { get; set; } = "";
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.HomepageCardMsgVec = (List<HomepageCardMsg>)ins.Read(this.HomepageCardMsgVec, 0, false);
            this.TraceId = ins.Read(this.TraceId, 1, false);
            this.iReqId = ins.Read(this.iReqId, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            // The list is written through the object overload, which dispatches on the runtime
            // type. Removing the cast could pick a different overload.
            ous.Write((object)this.HomepageCardMsgVec, 0);
            ous.Write(this.TraceId, 1, true);
            ous.Write(this.iReqId, 2);
        }
    }
}
