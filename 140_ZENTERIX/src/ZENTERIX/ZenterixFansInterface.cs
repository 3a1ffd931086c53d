/*
 * Defines two small JCE structs, one pairing a user id with a string number and one pairing a user
 * id with a score, each written under tags 0 and 1, read back under the same tags, and printed by
 * Display.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    /// <summary>
    /// 内部后援会一枚卡片信息
    /// </summary>
    public sealed class InnerFansMementoCard : JceStruct {
        public InnerFansMementoCard() {
        }

        long _lUid = 0L;
        public long lUid {
            get {
                return this._lUid;
            }
            set {
                this._lUid = value;
            }
        }
        /// <summary>
        /// sNo is a string defaulting to "", so values with leading zeros or non-digit characters
        /// keep their exact text through a round trip.
        /// </summary>
        string _sNo = "";
        public string sNo {
            get {
                return this._sNo;
            }
            set {
                this._sNo = value;
            }
        }
        /// <summary>
        /// lUid is tag 0 and sNo tag 1, with the string written using the extra true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNo, 1, true);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.sNo = (string)_is.Read(this.sNo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNo, "sNo");
        }
    }


    /// <summary>
    /// 内部后援会周榜玩家信息
    /// </summary>
    public sealed class InnerWeekRankInfo : JceStruct {
        public InnerWeekRankInfo() {
        }

        long _lUid = 0L;

        /// <summary>
        /// 用户UID
        /// </summary>
        public long lUid {
            get {
                return this._lUid;
            }
            set {
                this._lUid = value;
            }
        }
        /// <summary>
        /// The score is 64-bit and starts at 0, so ReadFrom passes and casts a long.
        /// </summary>
        long _lScore = 0L;

        /// <summary>
        /// 分数
        /// </summary>
        public long lScore {
            get {
                return this._lScore;
            }
            set {
                this._lScore = value;
            }
        }
        /// <summary>
        /// Tags match InnerFansMementoCard, 0 for lUid and 1 for the second field, but tag 1 holds
        /// a long here and a string there.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lUid, 0);
            _os.Write(this.lScore, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.lScore = (long)_is.Read(this.lScore, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lScore, "lScore");
        }
    }
}
