using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    /// <summary>
    /// 广告奖励信息
    /// </summary>
    public class AdAwardInfo : JceStruct
    {
        public int Round { get; set; }
        public int RoundMax { get; set; } 
        public string AwardDesc { get; set; } = "";
        public Dictionary<int, AwardGiftInfo> AwardGiftMap { get; set; }
        public string AwardMark { get; set; } = "";
        public string sTraceId { get; set; } = "";
        /// <summary>
        /// Defaults to -1, so a missing tag 5 keeps -1 on a fresh instance.
        /// </summary>
        public int Id { get; set; } = -1;
        /// <summary>
        /// Declared before mpAwardParam and iBusiness but carries the last tag, 8. New fields must
        /// start at tag 9.
        /// </summary>
        public string TaskId { get; set; } = "";
        public Dictionary<string, string> mpAwardParam { get; set; } //福利扩展字段
        public int iBusiness { get; set; }

        /// <summary>
        /// Reads follow tag order 0 to 8, not declaration order. Note that sTraceId is tag 4 and
        /// TaskId is tag 8.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.Round = _is.Read(this.Round, 0, false);
            this.RoundMax = _is.Read(this.RoundMax, 1, false);
            this.AwardDesc = _is.Read(this.AwardDesc, 2, false);
            this.AwardGiftMap = (Dictionary<int, AwardGiftInfo>)_is.Read(this.AwardGiftMap, 3, false);
            this.sTraceId = _is.Read(this.sTraceId, 4, false);
            this.Id = _is.Read(this.Id, 5, false);
            this.mpAwardParam = (Dictionary<string, string>)_is.Read(this.mpAwardParam, 6, false);
            this.iBusiness = _is.Read(this.iBusiness, 7, false);
            this.TaskId = _is.Read(this.TaskId, 8, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.Round, 0);
            _os.Write(this.RoundMax, 1);
            _os.Write(this.AwardDesc, 2, true);
            _os.Write((IDictionary)this.AwardGiftMap, 3);
            _os.Write(this.sTraceId, 4, true);
            _os.Write(this.Id, 5);
            _os.Write((IDictionary)this.mpAwardParam, 6);
            _os.Write(this.iBusiness, 7);
            _os.Write(this.TaskId, 8, true);
        }
    }
}
