

namespace ZENTERIX
{
    public sealed class LiveChannelInfo : Wup.Jce.JceStruct
    {
        private string _sName = "";
        private string _sScreenshot = "";
        private long _lPopularity;
        private string _sAvatarUrl = "";
        private string _sGameName = "";
        private long _lTid;
        private long _lSTid;
        private long _lSid;
        private string _sLiveIntro = "";
        private string _sNick = "";
        private long _lAttendeeCount;
        private int _iGameId;
        private int _iSourceType;
        private int _lPuid;
        private int _lPimid;
        private int _iRecType;
        private string _sSimpleNick = "";
        private int _iScreenType;
        private string _sPrivateHost = "";
        private int _iSortIdx;
        private long _lLiveCompatibleFlag;
        private long _lZenterixRankScore;
        private int _iAid;
        private string _sIntroPYAbbr = "";
        private string _sNickPYAbbr = "";
        private long _iShortChannel;
        private long _lPresenterUid;
        private long _lPresenterYY;
        private string _sRawName = "";
        private int _iRoomId;
        private int _iRoomIdWb;

        public string sName
        {
          get
          {
            return this._sName;
          }
          set
          {
            this._sName = value;
          }
        }

        public string sScreenshot
        {
          get
          {
            return this._sScreenshot;
          }
          set
          {
            this._sScreenshot = value;
          }
        }

        public long lPopularity
        {
          get
          {
            return this._lPopularity;
          }
          set
          {
            this._lPopularity = value;
          }
        }

        public string sAvatarUrl
        {
          get
          {
            return this._sAvatarUrl;
          }
          set
          {
            this._sAvatarUrl = value;
          }
        }

        public string sGameName
        {
          get
          {
            return this._sGameName;
          }
          set
          {
            this._sGameName = value;
          }
        }

        public long lTid
        {
          get
          {
            return this._lTid;
          }
          set
          {
            this._lTid = value;
          }
        }

        public long lSTid
        {
          get
          {
            return this._lSTid;
          }
          set
          {
            this._lSTid = value;
          }
        }

        public long lSid
        {
          get
          {
            return this._lSid;
          }
          set
          {
            this._lSid = value;
          }
        }

        public string sLiveIntro
        {
          get
          {
            return this._sLiveIntro;
          }
          set
          {
            this._sLiveIntro = value;
          }
        }

        public string sNick
        {
          get
          {
            return this._sNick;
          }
          set
          {
            this._sNick = value;
          }
        }

        public long lAttendeeCount
        {
          get
          {
            return this._lAttendeeCount;
          }
          set
          {
            this._lAttendeeCount = value;
          }
        }

        public int iGameId
        {
          get
          {
            return this._iGameId;
          }
          set
          {
            this._iGameId = value;
          }
        }

        public int iSourceType
        {
          get
          {
            return this._iSourceType;
          }
          set
          {
            this._iSourceType = value;
          }
        }

        public int lPuid
        {
          get
          {
            return this._lPuid;
          }
          set
          {
            this._lPuid = value;
          }
        }

        public int lPimid
        {
          get
          {
            return this._lPimid;
          }
          set
          {
            this._lPimid = value;
          }
        }

        public int iRecType
        {
          get
          {
            return this._iRecType;
          }
          set
          {
            this._iRecType = value;
          }
        }

        public string sSimpleNick
        {
          get
          {
            return this._sSimpleNick;
          }
          set
          {
            this._sSimpleNick = value;
          }
        }

        public int iScreenType
        {
          get
          {
            return this._iScreenType;
          }
          set
          {
            this._iScreenType = value;
          }
        }

        public string sPrivateHost
        {
          get
          {
            return this._sPrivateHost;
          }
          set
          {
            this._sPrivateHost = value;
          }
        }

        public int iSortIdx
        {
          get
          {
            return this._iSortIdx;
          }
          set
          {
            this._iSortIdx = value;
          }
        }

        public long lLiveCompatibleFlag
        {
          get
          {
            return this._lLiveCompatibleFlag;
          }
          set
          {
            this._lLiveCompatibleFlag = value;
          }
        }

        public long lZenterixRankScore
        {
          get
          {
            return this._lZenterixRankScore;
          }
          set
          {
            this._lZenterixRankScore = value;
          }
        }

        public int iAid
        {
          get
          {
            return this._iAid;
          }
          set
          {
            this._iAid = value;
          }
        }

        public string sIntroPYAbbr
        {
          get
          {
            return this._sIntroPYAbbr;
          }
          set
          {
            this._sIntroPYAbbr = value;
          }
        }

        public string sNickPYAbbr
        {
          get
          {
            return this._sNickPYAbbr;
          }
          set
          {
            this._sNickPYAbbr = value;
          }
        }

        public long iShortChannel
        {
          get
          {
            return this._iShortChannel;
          }
          set
          {
            this._iShortChannel = value;
          }
        }

        public long lPresenterUid
        {
          get
          {
            return this._lPresenterUid;
          }
          set
          {
            this._lPresenterUid = value;
          }
        }

        public long lPresenterYY
        {
          get
          {
            return this._lPresenterYY;
          }
          set
          {
            this._lPresenterYY = value;
          }
        }

        public MSProfileTag tTag { get; set; }

        public string sRawName
        {
          get
          {
            return this._sRawName;
          }
          set
          {
            this._sRawName = value;
          }
        }

        public int iRoomId
        {
          get
          {
            return this._iRoomId;
          }
          set
          {
            this._iRoomId = value;
          }
        }

        public int iRoomIdWb
        {
          get
          {
            return this._iRoomIdWb;
          }
          set
          {
            this._iRoomIdWb = value;
          }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write(this.sName, 0, false);
          _os.Write(this.sScreenshot, 1, false);
          _os.Write(this.lPopularity, 3);
          _os.Write(this.sAvatarUrl, 4, false);
          _os.Write(this.sGameName, 5, false);
          _os.Write(this.lTid, 6);
          _os.Write(this.lSTid, 7);
          _os.Write(this.lSid, 8);
          _os.Write(this.sLiveIntro, 9, false);
          _os.Write(this.sNick, 10, false);
          _os.Write(this.lAttendeeCount, 11);
          _os.Write(this.iGameId, 12);
          _os.Write(this.iSourceType, 13);
          _os.Write(this.lPuid, 14);
          _os.Write(this.lPimid, 15);
          _os.Write(this.iRecType, 16);
          _os.Write(this.sSimpleNick, 17, false);
          _os.Write(this.iScreenType, 18);
          _os.Write(this.sPrivateHost, 19, false);
          _os.Write(this.iSortIdx, 20);
          _os.Write(this.lLiveCompatibleFlag, 21);
          _os.Write(this.lZenterixRankScore, 22);
          _os.Write(this.iAid, 23);
          _os.Write(this.sIntroPYAbbr, 24, false);
          _os.Write(this.sNickPYAbbr, 25, false);
          _os.Write(this.iShortChannel, 26);
          _os.Write(this.lPresenterUid, 27);
          _os.Write(this.lPresenterYY, 28);
          _os.Write((Wup.Jce.JceStruct)this.tTag, 29);
          _os.Write(this.sRawName, 30, false);
          _os.Write(this.iRoomId, 31);
          _os.Write(this.iRoomIdWb, 32);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.sName = _is.Read(this.sName, 0, false);
          this.sScreenshot = _is.Read(this.sScreenshot, 1, false);
          this.lPopularity = _is.Read(this.lPopularity, 3, false);
          this.sAvatarUrl = _is.Read(this.sAvatarUrl, 4, false);
          this.sGameName = _is.Read(this.sGameName, 5, false);
          this.lTid = _is.Read(this.lTid, 6, false);
          this.lSTid = _is.Read(this.lSTid, 7, false);
          this.lSid = _is.Read(this.lSid, 8, false);
          this.sLiveIntro = _is.Read(this.sLiveIntro, 9, false);
          this.sNick = _is.Read(this.sNick, 10, false);
          this.lAttendeeCount = _is.Read(this.lAttendeeCount, 11, false);
          this.iGameId = _is.Read(this.iGameId, 12, false);
          this.iSourceType = _is.Read(this.iSourceType, 13, false);
          this.lPuid = _is.Read(this.lPuid, 14, false);
          this.lPimid = _is.Read(this.lPimid, 15, false);
          this.iRecType = _is.Read(this.iRecType, 16, false);
          this.sSimpleNick = _is.Read(this.sSimpleNick, 17, false);
          this.iScreenType = _is.Read(this.iScreenType, 18, false);
          this.sPrivateHost = _is.Read(this.sPrivateHost, 19, false);
          this.iSortIdx = _is.Read(this.iSortIdx, 20, false);
          this.lLiveCompatibleFlag = _is.Read(this.lLiveCompatibleFlag, 21, false);
          this.lZenterixRankScore = _is.Read(this.lZenterixRankScore, 22, false);
          this.iAid = _is.Read(this.iAid, 23, false);
          this.sIntroPYAbbr = _is.Read(this.sIntroPYAbbr, 24, false);
          this.sNickPYAbbr = _is.Read(this.sNickPYAbbr, 25, false);
          this.iShortChannel = _is.Read(this.iShortChannel, 26, false);
          this.lPresenterUid = _is.Read(this.lPresenterUid, 27, false);
          this.lPresenterYY = _is.Read(this.lPresenterYY, 28, false);
          this.tTag = (MSProfileTag)_is.Read<MSProfileTag>(this.tTag, 29, false);
          this.sRawName = _is.Read(this.sRawName, 30, false);
          this.iRoomId = _is.Read(this.iRoomId, 31, false);
          this.iRoomIdWb = _is.Read(this.iRoomIdWb, 32, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display(this.sName, "sName");
          b.Display(this.sScreenshot, "sScreenshot");
          b.Display(this.lPopularity, "lPopularity");
          b.Display(this.sAvatarUrl, "sAvatarUrl");
          b.Display(this.sGameName, "sGameName");
          b.Display(this.lTid, "lTid");
          b.Display(this.lSTid, "lSTid");
          b.Display(this.lSid, "lSid");
          b.Display(this.sLiveIntro, "sLiveIntro");
          b.Display(this.sNick, "sNick");
          b.Display(this.lAttendeeCount, "lAttendeeCount");
          b.Display(this.iGameId, "iGameId");
          b.Display(this.iSourceType, "iSourceType");
          b.Display(this.lPuid, "lPuid");
          b.Display(this.lPimid, "lPimid");
          b.Display(this.iRecType, "iRecType");
          b.Display(this.sSimpleNick, "sSimpleNick");
          b.Display(this.iScreenType, "iScreenType");
          b.Display(this.sPrivateHost, "sPrivateHost");
          b.Display(this.iSortIdx, "iSortIdx");
          b.Display(this.lLiveCompatibleFlag, "lLiveCompatibleFlag");
          b.Display(this.lZenterixRankScore, "lZenterixRankScore");
          b.Display(this.iAid, "iAid");
          b.Display(this.sIntroPYAbbr, "sIntroPYAbbr");
          b.Display(this.sNickPYAbbr, "sNickPYAbbr");
          b.Display(this.iShortChannel, "iShortChannel");
          b.Display(this.lPresenterUid, "lPresenterUid");
          b.Display(this.lPresenterYY, "lPresenterYY");
          b.Display<MSProfileTag>(this.tTag, "tTag");
          b.Display(this.sRawName, "sRawName");
          b.Display(this.iRoomId, "iRoomId");
          b.Display(this.iRoomIdWb, "iRoomIdWb");
        }

        public LiveChannelInfo()
        {
        }
    }
}
