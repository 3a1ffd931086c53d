/*
 * Holds the common fields of one ranking entry: score, rank position, user id, nickname, avatar,
 * jump target and user level, plus four nested structs for noble level, channel, VIP level and
 * badge. ACMasterRankItem and ACRoomHourRankItem embed it as tItemBase under their own tag 0. Its
 * own tags run from 1 to 11 and are shared by WriteTo and ReadFrom. Display prints every member in
 * that order.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 约玩-榜单item基础信息
    /// </summary>
    public sealed class ACRankItem : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Score and rank are separate longs, and nothing here derives lRank from lScore, so both
        /// must be supplied.
        /// </summary>
        private long _lScore = 0L;
        private long _lRank = 0L;
        private long _lUid = 0L;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        /// <summary>
        /// sJump is carried as a string and is not parsed here.
        /// </summary>
        private string _sJump = "";
        /// <summary>
        /// iUserLevel is an int kept separately from tLevel and tVipLevel; the three are not
        /// cross-checked in this class.
        /// </summary>
        private int _iUserLevel = 0;

        /// <summary>
        /// 分值
        /// </summary>
        public long lScore
        {
            get
            {
                return _lScore;
            }
            set
            {
                _lScore = value;
            }
        }

        /// <summary>
        /// 排名
        /// </summary>
        public long lRank
        {
            get
            {
                return _lRank;
            }
            set
            {
                _lRank = value;
            }
        }

        /// <summary>
        /// 用户UID
        /// </summary>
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
        /// 昵称
        /// </summary>
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }

        /// <summary>
        /// 头像
        /// </summary>
        public string sAvatarUrl
        {
            get
            {
                return _sAvatarUrl;
            }
            set
            {
                _sAvatarUrl = value;
            }
        }

        /// <summary>
        /// 跳转信息
        /// </summary>
        public string sJump
        {
            get
            {
                return _sJump;
            }
            set
            {
                _sJump = value;
            }
        }


        /// <summary>
        /// 当前用户等级
        /// </summary>
        public int iUserLevel
        {
            get
            {
                return _iUserLevel;
            }
            set
            {
                _iUserLevel = value;
            }
        }

        /// <summary>
        /// 贵族信息
        /// </summary>
        public ZENTERIX.NobleLevelInfo tLevel { get; set; } = null;
        /// <summary>
        /// 频道信息
        /// </summary>
        public ZENTERIX.PresenterChannelInfo tLive { get; set; } = null;
        /// <summary>
        /// 会员等级
        /// </summary>
        public ZENTERIX.AccompanyVipLevelBase tVipLevel { get; set; } = null;
        /// <summary>
        /// 用户徽章信息
        /// </summary>
        public ZENTERIX.AcmSimpleBadgeInfo tBadgeInfo { get; set; } = null;
        /// <summary>
        /// Tag 0 is unused in this struct, and the first field, lScore, is tag 1. Numbering must
        /// stay aligned with ReadFrom, because fields are matched by tag rather than by position.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lScore, 1);
            _os.Write(this.lRank, 2);
            _os.Write(this.lUid, 3);
            _os.Write(this.sNick, 4, true);
            _os.Write(this.sAvatarUrl, 5, true);
            _os.Write(this.sJump, 6, true);
            _os.Write(this.iUserLevel, 7);
            _os.Write(this.tLevel, 8);
            _os.Write(this.tLive, 9);
            _os.Write(this.tVipLevel, 10);
            _os.Write(this.tBadgeInfo, 11);
        }

        /// <summary>
        /// The four nested structs (tags 8 to 11) are passed to Read with their current value,
        /// which is null on a fresh instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lScore = _is.Read(this.lScore, 1, false);
            this.lRank = _is.Read(this.lRank, 2, false);
            this.lUid = _is.Read(this.lUid, 3, false);
            this.sNick = _is.Read(this.sNick, 4, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 5, false);
            this.sJump = _is.Read(this.sJump, 6, false);
            this.iUserLevel = _is.Read(this.iUserLevel, 7, false);
            this.tLevel = _is.Read(this.tLevel, 8, false);
            this.tLive = _is.Read(this.tLive, 9, false);
            this.tVipLevel = _is.Read(this.tVipLevel, 10, false);
            this.tBadgeInfo = _is.Read(this.tBadgeInfo, 11, false);
        }

        /// <summary>
        /// Prints the scalars first and then the nested structs, following tag order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lScore, "lScore");
            _ds.Display(this.lRank, "lRank");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNick, "sNick");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.sJump, "sJump");
            _ds.Display(this.iUserLevel, "iUserLevel");
            _ds.Display(this.tLevel, "tLevel");
            _ds.Display(this.tLive, "tLive");
            _ds.Display(this.tVipLevel, "tVipLevel");
            _ds.Display(this.tBadgeInfo, "tBadgeInfo");
        }

    }
}
