/*
 * Holds one ranking entry as a JCE struct, a 64-bit uid on tag 0 and a 32-bit rank on tag 1.
 * VipEnterBanner nests it on three separate tags.
 */
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// 收费榜信息
    /// </summary>
    public sealed class WeekRankInfo : JceStruct {
        private long _lUid			= 0L;
        private int _iRank			= 0;

        public long lUid {
            get {
                return _lUid;
            }
            set {
                _lUid = value;
            }
        }

        public int iRank {
            get {
                return _iRank;
            }
            set {
                _iRank = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lUid, 0);
            _os.Write(iRank, 1);
        }

        /// <summary>
        /// Both tags are optional, so a payload without tag 1 leaves iRank at its current value,
        /// which is 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lUid = _is.Read(lUid,0, false);
            iRank = _is.Read(iRank,1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(iRank, "iRank");
        }
    }
}
