/*
 * Carries a uid, a badge id, a badge level, a score, a rank and a badge name through Jce streams.
 * It writes them under tags 0 to 5 in declaration order, reads them back from the same tags, and
 * prints them by name in Display.
 */
using Wup.Jce;

namespace ZENTERIX {
    /// <summary>
    /// 新体验团结构体(前端二级feeds)
    /// </summary>
    public sealed class TrialFans : JceStruct
    {
        /// <summary>
        /// Tags 0 to 4 hold the same fields as TrialFansBadgeCompactInfo; this type adds only the
        /// badge name at tag 5.
        /// </summary>
        private long _lUid = 0;
        private long _lBadgeId = 0;
        private int _iBadgeLevel = 0;
        private int _iScore = 0;
        private int _iRank = 0;
        private string _sBadgeName = "";

        public long lUid { get => _lUid; set => _lUid = value; }
        public long lBadgeId { get => _lBadgeId; set => _lBadgeId = value; }
        public int iBadgeLevel { get => _iBadgeLevel; set => _iBadgeLevel = value; }
        public int iScore { get => _iScore; set => _iScore = value; }
        public int iRank { get => _iRank; set => _iRank = value; }
        /// <summary>
        /// 徽章名称([特定榜单]榜第n名)
        /// </summary>
        public string sBadgeName { get => _sBadgeName; set => _sBadgeName = value; }

        /// <summary>
        /// The string goes last, at tag 5, after the numeric fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lBadgeId, 1);
            _os.Write(iBadgeLevel, 2);
            _os.Write(iScore, 3);
            _os.Write(iRank, 4);
            _os.Write(sBadgeName, 5, true);
        }

        /// <summary>
        /// Each field is read as optional with its current value as the fallback, so input without
        /// tag 5 leaves sBadgeName empty on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 1, false);
            this.iBadgeLevel = _is.Read(this.iBadgeLevel, 2, false);
            this.iScore = _is.Read(this.iScore, 3, false);
            this.iRank = _is.Read(this.iRank, 4, false);
            this.sBadgeName = _is.Read(this.sBadgeName, 5, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.iBadgeLevel, "iBadgeLevel");
            _ds.Display(this.iScore, "iScore");
            _ds.Display(this.iRank, "iRank");
            _ds.Display(this.sBadgeName, "sBadgeName");
        }
    }
}
