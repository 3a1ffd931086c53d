using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 用户PK信息
    /// </summary>
    public sealed class PKUserInfo : JceStruct{

        /// <summary>
        /// Tags 0 to 9 are the wire contract. Each must match the tag used in ReadFrom, and an
        /// existing tag must never be renumbered or reused.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(sAvatarUrl, 2, true);
            _os.Write(lScore, 3);
            // tLiveInfo and tContext are never assigned here, so they stay null unless set by the
            // caller or filled by ReadFrom.
            _os.Write(tLiveInfo, 4);
            _os.Write(tContext, 5);
            _os.Write(lPopularity, 6);
            _os.Write(iWinning, 7);
            _os.Write(iSpecialState, 8);
            _os.Write(lSupplyScore, 9);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every field is read as optional. When a tag is absent, the value passed in, which is
            // the current one, is kept, so older peers without tags 6 to 9 still decode.
            this.lPid = _is.Read(this.lPid, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
            this.lScore = _is.Read(this.lScore, 3, false);
            this.tLiveInfo = _is.Read<PresenterChannelInfo>(this.tLiveInfo, 4, false);
            this.tContext = _is.Read<MultiPKUserContext>(this.tContext, 5, false);
            this.lPopularity = _is.Read(this.lPopularity, 6, false);
            this.iWinning = _is.Read(this.iWinning, 7, false);
            this.iSpecialState = _is.Read(this.iSpecialState, 8, false);
            this.lSupplyScore = _is.Read(this.lSupplyScore, 9, false);
        }

        /// <summary>
        /// Prints the fields in tag order. The labels are the property names as they stand.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.lScore, "lScore");
            _ds.Display(this.tLiveInfo, "tLiveInfo");
            _ds.Display(this.tContext, "tContext");
            _ds.Display(this.lPopularity, "lPopularity");
            _ds.Display(this.iWinning, "iWinning");
            _ds.Display(this.iSpecialState, "iSpecialState");
            _ds.Display(this.lSupplyScore, "lSupplyScore");
        }

        private long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        private string _sAvatarUrl = "";
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }

        private long _lScore = 0;
        public long lScore
        {
            get { return _lScore; }
            set { _lScore = value; }
        }

        /// <summary>
        /// This is null until assigned or read. Its tag is 4.
        /// </summary>
        public PresenterChannelInfo tLiveInfo { get; set; }

        public MultiPKUserContext tContext { get; set; }

        private long _lPopularity = 0;
        public long lPopularity
        {
            get { return _lPopularity; }
            set { _lPopularity = value; }
        }

        private int _iWinning = 0;
        public int iWinning
        {
            get { return _iWinning; }
            set { _iWinning = value; }
        }

        private int _iSpecialState = 0;
        public int iSpecialState
        {
            get { return _iSpecialState; }
            set { _iSpecialState = value; }
        }

        private long _lSupplyScore = 0;
        public long lSupplyScore
        {
            get { return _lSupplyScore; }
            set { _lSupplyScore = value; }
        }
    }
}
