/*
 * Reply message carrying a list of TrialFansBadgeInfo entries under tag 0, a uid under tag 1 and a
 * badge id under tag 2. WriteTo, ReadFrom and Display handle the three fields in that tag order,
 * and each list element is encoded with its own TrialFansBadgeInfo tags 0 to 9.
 */
namespace ZENTERIX
{
    /// <summary>
    /// TrialFansBadgeInfoListRsp 主播试戴牌子信息列表回包
    /// </summary>
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    public sealed class TrialFansBadgeInfoListRsp : JceStruct
    {

        /// <summary>
        /// The list has no initializer, so it is null on a new instance rather than an empty list;
        /// callers that add entries must create it first.
        /// </summary>
        public List<ZENTERIX.TrialFansBadgeInfo> vInfo
        {
            get;
            set;
        }
        private long _lUid;

        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        /// <summary>
        /// Backing field for the badge id under tag 2; it starts at 0.
        /// </summary>
        private long _lUsingTrialBadgeId;

        // 用户当前正在使用的试用牌子
        public long lUsingTrialBadgeId
        {
            get
            {
                return _lUsingTrialBadgeId;
            }
            set
            {
                _lUsingTrialBadgeId = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vInfo, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.lUsingTrialBadgeId, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The list comes back from the stream as object and is cast to
            // List<TrialFansBadgeInfo>; the current list is passed in alongside the tag.
            this.vInfo = (List<ZENTERIX.TrialFansBadgeInfo>)_is.Read(this.vInfo, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.lUsingTrialBadgeId = _is.Read(this.lUsingTrialBadgeId, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vInfo, "vInfo");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lUsingTrialBadgeId, "lUsingTrialBadgeId");
        }
    }


}
