using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
       /// <summary>
       /// 广告奖励批量信息
       /// </summary>
       public class AdAwardBatchInfo : JceStruct
    {
        /// <summary>
        /// Id is declared first but is tag 1, while the award map is tag 0.
        /// </summary>
        public int Id { get; set; } = -1;
        /// <summary>
        /// Keys are ints, and each value is a full AdAwardInfo struct serialized inside the map.
        /// </summary>
        public Dictionary<int, AdAwardInfo> AdAwardInfos { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.AdAwardInfos = (Dictionary<int, AdAwardInfo>)_is.Read(this.AdAwardInfos, 0, false);
            this.Id = _is.Read(this.Id, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((IDictionary)this.AdAwardInfos, 0);
            _os.Write(this.Id, 1);
        }
    }
}
