/*
 * Holds five numeric fields (a uid, a badge id, a badge level, a score and a rank) and serializes
 * them with Jce under tags 0 to 4. These are the same tags TrialFans uses for the same fields, and
 * Display prints them by name.
 */
using Wup.Jce;

namespace ZENTERIX {
    /// <summary>
    /// 新体验团徽章简略信息按位取值,后续拓展结构
    /// </summary>
    public sealed class TrialFansBadgeCompactInfo : JceStruct
    {
        /// <summary>
        /// All fields are numeric and start at zero, so a fresh instance writes zeros for every
        /// tag.
        /// </summary>
        private long _lUid = 0;
        private long _lBadgeId = 0;
        private int _iBadgeLevel = 0;
        private int _iScore = 0;
        private int _iRank = 0;

        public long lUid { get => _lUid; set => _lUid = value; }
        public long lBadgeId { get => _lBadgeId; set => _lBadgeId = value; }
        public int iBadgeLevel { get => _iBadgeLevel; set => _iBadgeLevel = value; }
        public int iScore { get => _iScore; set => _iScore = value; }
        public int iRank { get => _iRank; set => _iRank = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lBadgeId, 1);
            _os.Write(iBadgeLevel, 2);
            _os.Write(iScore, 3);
            _os.Write(iRank, 4);
        }

        /// <summary>
        /// Reads mirror WriteTo's tags 0 to 4, each optional, with the current value kept when a
        /// tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 1, false);
            this.iBadgeLevel = _is.Read(this.iBadgeLevel, 2, false);
            this.iScore = _is.Read(this.iScore, 3, false);
            this.iRank = _is.Read(this.iRank, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.iBadgeLevel, "iBadgeLevel");
            _ds.Display(this.iScore, "iScore");
            _ds.Display(this.iRank, "iRank");
        }
    }
}
