using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.WXGame
{
    /// <summary>
    /// 小游戏广告奖励信息
    /// </summary>
    public class ADAwardRspInfo : JceStruct
    {
        public string sAdId { get; set; } = "";
        public int iBusiness { get; set; }
        public string sTaskId { get; set; } = "";
        public int iReqId { get; set; }

        /// <summary>
        /// Tags 0 to 3 are shared between read and write. Unread tags keep the property's previous
        /// value.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            this.sAdId = ins.Read(this.sAdId, 0, false);
            this.iBusiness = ins.Read(this.iBusiness, 1, false);
            this.sTaskId = ins.Read(this.sTaskId, 2, false);
            this.iReqId = ins.Read(this.iReqId, 3, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.sAdId, 0, true);
            ous.Write(this.iBusiness, 1);
            ous.Write(this.sTaskId, 2, true);
            ous.Write(this.iReqId, 3);
        }
    }
}
