using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace LiveBase
{
    /// <summary>
    /// Badge shown on a list entry: display text and an icon reference.
    /// </summary>
    public sealed class CornerInfoCommon : JceStruct
    {
        public string sContent
        {
            get
            {
                return this._sContent;
            }
            set
            {
                this._sContent = value;
            }
        }

        public string sIcon
        {
            get
            {
                return this._sIcon;
            }
            set
            {
                this._sIcon = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sContent, 0, false);
            _os.Write(this.sIcon, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sContent = _is.Read(this.sContent, 0, false);
            this.sIcon = _is.Read(this.sIcon, 1, false);
        }

        /// <summary>
        /// Debug dump in tag order. It has no effect on the encoded bytes.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.sContent, "sContent");
            d.Display(this.sIcon, "sIcon");
        }

        private string _sContent = "";
        private string _sIcon = "";
    }

    /// <summary>
    /// Category entry for a game. iGid is the key that LiveListCommon also carries at tag 5.
    /// </summary>
    public sealed class GameInfoCommon : JceStruct
    {

        public int iGid
        {
            get
            {
                return this._iGid;
            }
            set
            {
                this._iGid = value;
            }
        }

        public string sGameFullName
        {
            get
            {
                return this._sGameFullName;
            }
            set
            {
                this._sGameFullName = value;
            }
        }

        public string sGameHostName
        {
            get
            {
                return this._sGameHostName;
            }
            set
            {
                this._sGameHostName = value;
            }
        }

        public int iBussType
        {
            get
            {
                return this._iBussType;
            }
            set
            {
                this._iBussType = value;
            }
        }

        /// <summary>
        /// The tags must match ReadFrom. iBussType is tag 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGid, 0);
            _os.Write(this.sGameFullName, 1, false);
            _os.Write(this.sGameHostName, 2, false);
            _os.Write(this.iBussType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iGid = _is.Read(this.iGid, 0, false);
            this.sGameFullName = _is.Read(this.sGameFullName, 1, false);
            this.sGameHostName = _is.Read(this.sGameHostName, 2, false);
            this.iBussType = _is.Read(this.iBussType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.iGid, "iGid");
            d.Display(this.sGameFullName, "sGameFullName");
            d.Display(this.sGameHostName, "sGameHostName");
            d.Display(this.iBussType, "iBussType");
        }

        private int _iGid = 0;
        private string _sGameFullName = "";
        private string _sGameHostName = "";
        private int _iBussType = 0;
    }

    ///<summary>
    /// 视频直播大厅信息
    ///</summary>
    public sealed class LiveListCommon : JceStruct
    {
        /// <summary>
        /// Value-type backing fields start at 0. The string fields below start at "". _iIsGaming
        /// starts at 1, not 0.
        /// </summary>
        private long _lUid;
        private long _lProfileRoom;
        private int _iGid;
        private long _lTotalCount;
        private int _iScreenType;
        private int _iIsBluRay;
        private int _iBitRate;
        private int _iLiveSourceType;

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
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

        public string sAvatar180
        {
            get
            {
                return this._sAvatar180;
            }
            set
            {
                this._sAvatar180 = value;
            }
        }

        public long lProfileRoom
        {
            get
            {
                return this._lProfileRoom;
            }
            set
            {
                this._lProfileRoom = value;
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

        public int iGid
        {
            get
            {
                return this._iGid;
            }
            set
            {
                this._iGid = value;
            }
        }

        public string sGameFullName
        {
            get
            {
                return this._sGameFullName;
            }
            set
            {
                this._sGameFullName = value;
            }
        }

        public string sGameHostName
        {
            get
            {
                return this._sGameHostName;
            }
            set
            {
                this._sGameHostName = value;
            }
        }

        public long lTotalCount
        {
            get
            {
                return this._lTotalCount;
            }
            set
            {
                this._lTotalCount = value;
            }
        }

        public string sRoomName
        {
            get
            {
                return this._sRoomName;
            }
            set
            {
                this._sRoomName = value;
            }
        }

        public string sIntroduction
        {
            get
            {
                return this._sIntroduction;
            }
            set
            {
                this._sIntroduction = value;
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

        public int iIsBluRay
        {
            get
            {
                return this._iIsBluRay;
            }
            set
            {
                this._iIsBluRay = value;
            }
        }

        public string sBluRayMBitRate
        {
            get
            {
                return this._sBluRayMBitRate;
            }
            set
            {
                this._sBluRayMBitRate = value;
            }
        }

        public int iBitRate
        {
            get
            {
                return this._iBitRate;
            }
            set
            {
                this._iBitRate = value;
            }
        }

        /// <summary>
        /// Badge map keyed by string. It has no initializer, so it stays null unless it is assigned
        /// or read from a message that carries tag 16.
        /// </summary>
        public Dictionary<string, CornerInfoCommon> mpCorner { get; set; }

        public int iIsGaming
        {
            get
            {
                return this._iIsGaming;
            }
            set
            {
                this._iIsGaming = value;
            }
        }

        public int iLiveSourceType
        {
            get
            {
                return this._iLiveSourceType;
            }
            set
            {
                this._iLiveSourceType = value;
            }
        }

        public string sRecommendTagName
        {
            get
            {
                return this._sRecommendTagName;
            }
            set
            {
                this._sRecommendTagName = value;
            }
        }

        /// <summary>
        /// Tags 0 to 19 form the wire layout shared with the peer. New fields must go at 20 or
        /// above.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1, false);
            _os.Write(this.sAvatar180, 2, false);
            _os.Write(this.lProfileRoom, 3);
            _os.Write(this.sPrivateHost, 4, false);
            _os.Write(this.iGid, 5);
            _os.Write(this.sGameFullName, 6, false);
            _os.Write(this.sGameHostName, 7, false);
            _os.Write(this.lTotalCount, 8);
            _os.Write(this.sRoomName, 9, false);
            _os.Write(this.sIntroduction, 10, false);
            _os.Write(this.iScreenType, 11);
            _os.Write(this.sScreenshot, 12, false);
            _os.Write(this.iIsBluRay, 13);
            _os.Write(this.sBluRayMBitRate, 14, false);
            _os.Write(this.iBitRate, 15);
            // The map is written without a null guard. Set mpCorner before serializing.
            _os.Write(this.mpCorner, 16);
            _os.Write(this.iIsGaming, 17);
            _os.Write(this.iLiveSourceType, 18);
            _os.Write(this.sRecommendTagName, 19, false);
        }

        /// <summary>
        /// All tags are optional. Absent tags keep the field's current value, so reading into a
        /// reused instance can leave stale data.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatar180 = _is.Read(this.sAvatar180, 2, false);
            this.lProfileRoom = _is.Read(this.lProfileRoom, 3, false);
            this.sPrivateHost = _is.Read(this.sPrivateHost, 4, false);
            this.iGid = _is.Read(this.iGid, 5, false);
            this.sGameFullName = _is.Read(this.sGameFullName, 6, false);
            this.sGameHostName = _is.Read(this.sGameHostName, 7, false);
            this.lTotalCount = _is.Read(this.lTotalCount, 8, false);
            this.sRoomName = _is.Read(this.sRoomName, 9, false);
            this.sIntroduction = _is.Read(this.sIntroduction, 10, false);
            this.iScreenType = _is.Read(this.iScreenType, 11, false);
            this.sScreenshot = _is.Read(this.sScreenshot, 12, false);
            this.iIsBluRay = _is.Read(this.iIsBluRay, 13, false);
            this.sBluRayMBitRate = _is.Read(this.sBluRayMBitRate, 14, false);
            this.iBitRate = _is.Read(this.iBitRate, 15, false);
            // The cast must match the generic map type written at tag 16.
            this.mpCorner = (Dictionary<string, CornerInfoCommon>)_is.Read(this.mpCorner, 16, false);
            this.iIsGaming = _is.Read(this.iIsGaming, 17, false);
            this.iLiveSourceType = _is.Read(this.iLiveSourceType, 18, false);
            this.sRecommendTagName = _is.Read(this.sRecommendTagName, 19, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.lUid, "lUid");
            d.Display(this.sNick, "sNick");
            d.Display(this.sAvatar180, "sAvatar180");
            d.Display(this.lProfileRoom, "lProfileRoom");
            d.Display(this.sPrivateHost, "sPrivateHost");
            d.Display(this.iGid, "iGid");
            d.Display(this.sGameFullName, "sGameFullName");
            d.Display(this.sGameHostName, "sGameHostName");
            d.Display(this.lTotalCount, "lTotalCount");
            d.Display(this.sRoomName, "sRoomName");
            d.Display(this.sIntroduction, "sIntroduction");
            d.Display(this.iScreenType, "iScreenType");
            d.Display(this.sScreenshot, "sScreenshot");
            d.Display(this.iIsBluRay, "iIsBluRay");
            d.Display(this.sBluRayMBitRate, "sBluRayMBitRate");
            d.Display(this.iBitRate, "iBitRate");
            d.Display(this.mpCorner, "mpCorner");
            d.Display(this.iIsGaming, "iIsGaming");
            d.Display(this.iLiveSourceType, "iLiveSourceType");
            d.Display(this.sRecommendTagName, "sRecommendTagName");
        }

        private string _sNick = "";
        private string _sAvatar180 = "";
        private string _sPrivateHost = "";
        private string _sGameFullName = "";
        private string _sGameHostName = "";
        private string _sRoomName = "";
        private string _sIntroduction = "";
        private string _sScreenshot = "";
        private string _sBluRayMBitRate = "";
        /// <summary>
        /// An entry decoded without tag 17 reports 1 here, not 0.
        /// </summary>
        private int _iIsGaming = 1;
        private string _sRecommendTagName = "";
    }

    ///<summary>
    /// 用户信息
    ///</summary>
    public sealed class ProfileInfoCommon : JceStruct
    {
        /// <summary>
        /// Profile summary. lActivityCount is tag 5. The other tags match the first fields of
        /// LiveListCommon.
        /// </summary>
        private long _lUid;
        private long _lProfileRoom;
        private long _lActivityCount;

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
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

        public string sAvatar180
        {
            get
            {
                return this._sAvatar180;
            }
            set
            {
                this._sAvatar180 = value;
            }
        }

        public long lProfileRoom
        {
            get
            {
                return this._lProfileRoom;
            }
            set
            {
                this._lProfileRoom = value;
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

        public long lActivityCount
        {
            get
            {
                return this._lActivityCount;
            }
            set
            {
                this._lActivityCount = value;
            }
        }

        /// <summary>
        /// The tag order must match ReadFrom and the peer's definition.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1, false);
            _os.Write(this.sAvatar180, 2, false);
            _os.Write(this.lProfileRoom, 3);
            _os.Write(this.sPrivateHost, 4, false);
            _os.Write(this.lActivityCount, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatar180 = _is.Read(this.sAvatar180, 2, false);
            this.lProfileRoom = _is.Read(this.lProfileRoom, 3, false);
            this.sPrivateHost = _is.Read(this.sPrivateHost, 4, false);
            this.lActivityCount = _is.Read(this.lActivityCount, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.lUid, "lUid");
            d.Display(this.sNick, "sNick");
            d.Display(this.sAvatar180, "sAvatar180");
            d.Display(this.lProfileRoom, "lProfileRoom");
            d.Display(this.sPrivateHost, "sPrivateHost");
            d.Display(this.lActivityCount, "lActivityCount");
        }

        private string _sNick = "";
        private string _sAvatar180 = "";
        private string _sPrivateHost = "";
    }
}
