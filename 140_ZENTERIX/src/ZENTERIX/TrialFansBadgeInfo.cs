/*
 * Holds one trial fan badge entry as a Jce struct: a nested compact info, three int counters, two
 * long timestamps, three strings and a nested channel info. WriteTo emits the ten fields under
 * tags 0 to 9 in declaration order, ReadFrom fills the properties back from the same tags, and
 * Display prints each field under its property name through a JceDisplayer. The struct is nested
 * as the element type of TrialFansBadgeInfoListRsp.vInfo and as
 * TrialFansBadgeScoreChanged.tNewInfo, so a tag change here changes the wire layout of both of
 * those messages as well.
 */
namespace ZENTERIX
{
    /// <summary>
    /// TrialFansBadgeInfo 试戴体验牌子详细信息
    /// </summary>
    using System.Text;
    using Wup.Jce;

    public sealed class TrialFansBadgeInfo : JceStruct
    {

        /// <summary>
        /// Nested struct under tag 0; as an auto-property with no initializer it is null on a new
        /// instance until it is set or read.
        /// </summary>
        public ZENTERIX.TrialFansBadgeCompactInfo tCompactInfo
        {
            get;
            set;
        }
        private int _iNextScore;

        public int iNextScore
        {
            get
            {
                return _iNextScore;
            }
            set
            {
                _iNextScore = value;
            }
        }
        /// <summary>
        /// iQuotaUsed (tag 2) and iQuota (tag 3) travel as two independent ints; nothing in this
        /// class compares, clamps or derives one from the other.
        /// </summary>
        private int _iQuotaUsed;

        public int iQuotaUsed
        {
            get
            {
                return _iQuotaUsed;
            }
            set
            {
                _iQuotaUsed = value;
            }
        }
        private int _iQuota;

        public int iQuota
        {
            get
            {
                return _iQuota;
            }
            set
            {
                _iQuota = value;
            }
        }
        /// <summary>
        /// Both timestamp fields are plain longs that start at 0 and are passed through unchanged;
        /// the code assigns them no unit.
        /// </summary>
        private long _lQuotaTS;

        public long lQuotaTS
        {
            get
            {
                return _lQuotaTS;
            }
            set
            {
                _lQuotaTS = value;
            }
        }
        private long _lOpenTS;

        public long lOpenTS
        {
            get
            {
                return _lOpenTS;
            }
            set
            {
                _lOpenTS = value;
            }
        }
        /// <summary>
        /// The three string fields start as empty text, not null, so a fresh instance writes empty
        /// strings under tags 6 to 8 unless a caller assigns them.
        /// </summary>
        private string _sPresenterNickName = "";

        public string sPresenterNickName
        {
            get
            {
                return _sPresenterNickName;
            }
            set
            {
                _sPresenterNickName = value;
            }
        }
        private string _sBadgeName = "";

        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                _sBadgeName = value;
            }
        }
        private string _sPresenterLogo = "";

        public string sPresenterLogo
        {
            get
            {
                return _sPresenterLogo;
            }
            set
            {
                _sPresenterLogo = value;
            }
        }
        /// <summary>
        /// Nested struct under tag 9, null on a new instance like tCompactInfo.
        /// </summary>
        public ZENTERIX.PresenterChannelInfo tChannelInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Writes tags in ascending order; only the string writes pass the extra true argument, the
        /// int, long and struct writes do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tCompactInfo, 0);
            _os.Write(this.iNextScore, 1);
            _os.Write(this.iQuotaUsed, 2);
            _os.Write(this.iQuota, 3);
            _os.Write(this.lQuotaTS, 4);
            _os.Write(this.lOpenTS, 5);
            _os.Write(this.sPresenterNickName, 6, true);
            _os.Write(this.sBadgeName, 7, true);
            _os.Write(this.sPresenterLogo, 8, true);
            _os.Write(this.tChannelInfo, 9);
        }
        /// <summary>
        /// Each read passes the current value in along with false; struct results come back as
        /// object and are cast to the nested type, so the tag used for each field here must stay
        /// equal to the one WriteTo uses.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tCompactInfo = (ZENTERIX.TrialFansBadgeCompactInfo)_is.Read(this.tCompactInfo, 0, false);
            this.iNextScore = _is.Read(this.iNextScore, 1, false);
            this.iQuotaUsed = _is.Read(this.iQuotaUsed, 2, false);
            this.iQuota = _is.Read(this.iQuota, 3, false);
            this.lQuotaTS = _is.Read(this.lQuotaTS, 4, false);
            this.lOpenTS = _is.Read(this.lOpenTS, 5, false);
            this.sPresenterNickName = _is.Read(this.sPresenterNickName, 6, false);
            this.sBadgeName = _is.Read(this.sBadgeName, 7, false);
            this.sPresenterLogo = _is.Read(this.sPresenterLogo, 8, false);
            this.tChannelInfo = (ZENTERIX.PresenterChannelInfo)_is.Read(this.tChannelInfo, 9, false);
        }
        /// <summary>
        /// Appends every field at the given indent level, labelled with its property name, in the
        /// same order as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tCompactInfo, "tCompactInfo");
            _ds.Display(this.iNextScore, "iNextScore");
            _ds.Display(this.iQuotaUsed, "iQuotaUsed");
            _ds.Display(this.iQuota, "iQuota");
            _ds.Display(this.lQuotaTS, "lQuotaTS");
            _ds.Display(this.lOpenTS, "lOpenTS");
            _ds.Display(this.sPresenterNickName, "sPresenterNickName");
            _ds.Display(this.sBadgeName, "sBadgeName");
            _ds.Display(this.sPresenterLogo, "sPresenterLogo");
            _ds.Display(this.tChannelInfo, "tChannelInfo");
        }
    }


}
