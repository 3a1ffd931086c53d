/*
 * Holds one user's ranking entry (id, nickname, avatar URL, rank, score, plus nested noble and
 * channel structs) and serializes it through the Jce stream types. WriteTo and ReadFrom walk the
 * same seven fields under tags 0 to 6, and Display prints them in that order, so the three methods
 * have to be edited together.
 */
namespace ZENTERIX {
    using System.Text;
    using Wup.Jce;
    using Zenterix.Converter;

    /// <summary>
    /// 个人排名信息。
    /// </summary>
    public sealed class UserRankInfo : JceStruct {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public UserRankInfo() {
        }

        /// <summary>
        /// Scalar and string fields start at zero or an empty string, so a fresh instance writes
        /// defined values; tNobleInfo and tJumpChans are auto-properties with no initializer and
        /// start null.
        /// </summary>
        private long _lUid = 0L;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private int _iRank = 0;
        private long _lScore = 0L;

        /// <summary>
        /// Property lUid 用户ID
        /// </summary>
        public long lUid {
            get { return _lUid; }
            set { this._lUid=value; }
        }

        /// <summary>
        /// Property sNick 用户昵称
        /// </summary>
        public string sNick {
            get { return _sNick; }
            set { this._sNick=value; }
        }

        /// <summary>
        /// Property sAvatarUrl 用户头像
        /// </summary>
        public string sAvatarUrl {
            get { return _sAvatarUrl; }
            set { this._sAvatarUrl=value; }
        }

        /// <summary>
        /// Property iRank 排名
        /// </summary>
        public int iRank {
            get { return _iRank; }
            set { this._iRank=value; }
        }

        /// <summary>
        /// Property lScore 积分
        /// </summary>
        public long lScore {
            get { return _lScore; }
            set { this._lScore=value; }
        }

        /// <summary>
        /// 贵族信息
        /// </summary>
        public NobleInfo tNobleInfo {
            get; set;
        }

        /// <summary>
        /// 频道信息
        /// </summary>
        public PresenterChannelInfo tJumpChans {
            get; set;
        }

        /// <summary>
        /// The tag numbers here are the wire contract, and ReadFrom must read each field back under
        /// the same tag, so a new field needs an unused tag in both methods rather than a
        /// renumbering.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1, false);
            _os.Write(this.sAvatarUrl, 2, false);
            _os.Write(this.iRank, 3);
            _os.Write(this.lScore, 4);
            _os.Write(this.tNobleInfo, 5);
            _os.Write(this.tJumpChans, 6);
        }

        /// <summary>
        /// Each read passes the field's current value along with its tag, and the two nested
        /// structs go through the generic Read with their existing objects.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
            this.iRank = _is.Read(this.iRank, 3, false);
            this.lScore = _is.Read(this.lScore, 4, false);
            this.tNobleInfo = _is.Read<NobleInfo>(this.tNobleInfo, 5, false);
            this.tJumpChans = _is.Read<PresenterChannelInfo>(this.tJumpChans, 6, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lUid, "lUid");
            _jd.Display(this.sNick, "sNick");
            _jd.Display(this.sAvatarUrl, "sAvatarUrl");
            _jd.Display(this.iRank, "iRank");
            _jd.Display(this.lScore, "lScore");
            _jd.Display(this.tNobleInfo, "tNobleInfo");
            _jd.Display(this.tJumpChans, "tJumpChans");
        }
    }
}
