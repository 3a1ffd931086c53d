/*
 * Defines serialisable request, response and detail structs for game reservation lists, game
 * update checks and welfare prizes; each derives from JceStruct and overrides WriteTo, ReadFrom
 * and Display over the same fields in the same tag order. Request structs put a ZENTERIX.UserId at
 * tag 0, and GetGameUpdateAllReq adds a list of local package entries at tag 1. Response structs
 * put a GameCeterResponse at tag 0 and a list at tag 1, whose element structs are read in turn
 * through their own ReadFrom. Reads of nested structs and lists go through the as operator, so a
 * decoded value of an unexpected type becomes null instead of throwing.
 */
using System.Buffers;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using Wup.Jce;

namespace GameRelease
{
    /// <summary>
    /// Pairs a 64-bit prize id at tag 0 with a nested three-field package struct at tag 1.
    /// </summary>
    public sealed class GameWelfarePrizeInfo : JceStruct
    {
        private long _lPrizeId;
        public long lPrizeId
        {
            get
            {
                return this._lPrizeId;
            }
            set
            {
                this._lPrizeId = value;
            }
        }
        /// <summary>
        /// No initializer, so the nested package is null until assigned or read.
        /// </summary>
        public TencentWelfarePackage tTencent { get; set; }
        /// <summary>
        /// Writes the id, then the nested struct; the stream recurses into the nested struct's own
        /// WriteTo for tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPrizeId, 0);
            _os.Write(this.tTencent, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPrizeId = _is.Read(this.lPrizeId, 0, false);
            // Read<T> returns the decoded struct, and the as cast turns any other result into
            // null, so tTencent can be null after a read.
            this.tTencent = (_is.Read<TencentWelfarePackage>(this.tTencent, 1, false) as TencentWelfarePackage);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.lPrizeId, "lPrizeId");
            jceDisplayer.Display(this.tTencent, "tTencent");
        }
    }

    /// <summary>
    /// Name and icon strings at tags 0 and 1, both starting out empty and both written with the
    /// extra true argument.
    /// </summary>
    public sealed class GameWelfarePrizeItem : JceStruct
    {
        private string _sName = "";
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
        private string _sIcon = "";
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
            _os.Write(this.sName, 0, true);
            _os.Write(this.sIcon, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sName = _is.Read(this.sName, 0, false);
            this.sIcon = _is.Read(this.sIcon, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.sName, "sName");
            jceDisplayer.Display(this.sIcon, "sIcon");
        }
    }

    /// <summary>
    /// Update-check request holding the user id at tag 0 and, at tag 1, a list of
    /// UploadUserDownloadThirdGameDetailReq entries, each carrying a package name, version string
    /// and version code.
    /// </summary>
    public sealed class GetGameUpdateAllReq : JceStruct
    {
        /// <summary>
        /// Nested user id struct with no initializer; it is null until assigned, and WriteTo hands
        /// it to the stream unchanged.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }
        public List<UploadUserDownloadThirdGameDetailReq> locals { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.locals, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (_is.Read<ZENTERIX.UserId>(this.tId, 0, false) as ZENTERIX.UserId);
            // The list is read through the non-generic overload and converted with as, so a
            // mismatched result sets locals to null rather than throwing.
            this.locals = (_is.Read(this.locals, 1, false) as List<UploadUserDownloadThirdGameDetailReq>);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.tId, "tId");
            jceDisplayer.Display(this.locals, "locals");
        }
    }

    /// <summary>
    /// Carries a GameCeterResponse at tag 0 and a list of GameUpdatePushInfo at tag 1; both are
    /// null until assigned or read.
    /// </summary>
    public sealed class GetGameUpdateAllRsp : JceStruct
    {
        public GameCeterResponse response { get; set; }
        public List<GameUpdatePushInfo> updateInfos { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.updateInfos, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The response struct is read with Read<T> and as, the same null-on-mismatch pattern
            // used for every nested struct in this namespace.
            this.response = (_is.Read<GameCeterResponse>(this.response, 0, false) as GameCeterResponse);
            this.updateInfos = (_is.Read(this.updateInfos, 1, false) as List<GameUpdatePushInfo>);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.response, "response");
            jceDisplayer.Display(this.updateInfos, "updateInfos");
        }
    }

    /// <summary>
    /// Request that holds only a user id at tag 0; its layout matches MyGameReserveListReq field
    /// for field.
    /// </summary>
    public sealed class GetMyGameReserveReq : JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (_is.Read<ZENTERIX.UserId>(this.tId, 0, false) as ZENTERIX.UserId);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            // With a single field, the displayer is created and used inline instead of being kept
            // in a local.
            new JceDisplayer(_os, _level).Display(this.tId, "tId");
        }
    }

    /// <summary>
    /// Response with a GameCeterResponse at tag 0 and a list of GameReserveSimpleInfo at tag 1; it
    /// differs from MyGameReserveListResp only in the list element type.
    /// </summary>
    public sealed class GetMyGameReserveResp : JceStruct
    {
        public GameCeterResponse response { get; set; }
        public List<GameReserveSimpleInfo> games { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.games, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.response = (_is.Read<GameCeterResponse>(this.response, 0, false) as GameCeterResponse);
            this.games = (_is.Read(this.games, 1, false) as List<GameReserveSimpleInfo>);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.response, "response");
            jceDisplayer.Display(this.games, "games");
        }
    }

    /// <summary>
    /// Per-game record with 28 serialised members spread over tags 0 to 33; tags 8, 12, 26, 30, 31
    /// and 32 are used by neither WriteTo nor ReadFrom.
    /// </summary>
    public sealed class MyGameReserveListDetail : JceStruct
    {
        /// <summary>
        /// The private fields declared together here back the first group of properties; later
        /// properties declare their backing field just above themselves.
        /// </summary>
        private int _gameId;
        private string _gameName = "";
        private string _gameIcon = "";
        private string _dynamicInfoText = "";
        private string _adrDownloadUrl = "";
        /// <summary>
        /// File sizes are held as strings, so no unit conversion or numeric parsing happens in this
        /// struct.
        /// </summary>
        private string _adrFileSize = "";
        private string _adrPackageName = "";
        public int gameId
        {
            get
            {
                return this._gameId;
            }
            set
            {
                this._gameId = value;
            }
        }
        public string gameName
        {
            get
            {
                return this._gameName;
            }
            set
            {
                this._gameName = value;
            }
        }
        public string gameIcon
        {
            get
            {
                return this._gameIcon;
            }
            set
            {
                this._gameIcon = value;
            }
        }
        public string dynamicInfoText
        {
            get
            {
                return this._dynamicInfoText;
            }
            set
            {
                this._dynamicInfoText = value;
            }
        }
        public string adrDownloadUrl
        {
            get
            {
                return this._adrDownloadUrl;
            }
            set
            {
                this._adrDownloadUrl = value;
            }
        }
        public string adrFileSize
        {
            get
            {
                return this._adrFileSize;
            }
            set
            {
                this._adrFileSize = value;
            }
        }
        public string adrPackageName
        {
            get
            {
                return this._adrPackageName;
            }
            set
            {
                this._adrPackageName = value;
            }
        }
        /// <summary>
        /// Auto-property with no explicit backing field; like the other ints it defaults to 0 and
        /// is written at tag 7.
        /// </summary>
        public int reserveType { get; set; }
        private int _welfareCount;
        public int welfareCount
        {
            get
            {
                return this._welfareCount;
            }
            set
            {
                this._welfareCount = value;
            }
        }
        /// <summary>
        /// welConList, gameTags, vWelfareList and gameNoticeInfo have no initializer and stay null
        /// until set or read.
        /// </summary>
        public List<GameWelfareInfoContent> welConList { get; set; }
        private int _dlNumShow;
        public int dlNumShow
        {
            get
            {
                return this._dlNumShow;
            }
            set
            {
                this._dlNumShow = value;
            }
        }
        private string _gameBrief = "";
        public string gameBrief
        {
            get
            {
                return this._gameBrief;
            }
            set
            {
                this._gameBrief = value;
            }
        }
        /// <summary>
        /// Stored as a long, unlike the int versionCode in UploadUserDownloadThirdGameDetailReq,
        /// and written at tag 14.
        /// </summary>
        private long _adrVersionCode;
        public long adrVersionCode
        {
            get
            {
                return this._adrVersionCode;
            }
            set
            {
                this._adrVersionCode = value;
            }
        }
        private int _canReceivedCouponCnt;
        public int canReceivedCouponCnt
        {
            get
            {
                return this._canReceivedCouponCnt;
            }
            set
            {
                this._canReceivedCouponCnt = value;
            }
        }
        /// <summary>
        /// The ios-prefixed strings at tags 16 to 19 mirror the adr-prefixed strings at tags 4 to 6
        /// and 14.
        /// </summary>
        private string _iosAppstoreId = "";
        public string iosAppstoreId
        {
            get
            {
                return this._iosAppstoreId;
            }
            set
            {
                this._iosAppstoreId = value;
            }
        }
        private string _iosDownloadUrl = "";
        public string iosDownloadUrl
        {
            get
            {
                return this._iosDownloadUrl;
            }
            set
            {
                this._iosDownloadUrl = value;
            }
        }
        private string _iosFileSize = "";
        public string iosFileSize
        {
            get
            {
                return this._iosFileSize;
            }
            set
            {
                this._iosFileSize = value;
            }
        }
        private string _iosVersion = "";
        public string iosVersion
        {
            get
            {
                return this._iosVersion;
            }
            set
            {
                this._iosVersion = value;
            }
        }
        private int _appId;
        public int appId
        {
            get
            {
                return this._appId;
            }
            set
            {
                this._appId = value;
            }
        }
        private long _baseGameId;
        public long baseGameId
        {
            get
            {
                return this._baseGameId;
            }
            set
            {
                this._baseGameId = value;
            }
        }
        private long _gameUid;
        public long gameUid
        {
            get
            {
                return this._gameUid;
            }
            set
            {
                this._gameUid = value;
            }
        }
        public List<string> gameTags { get; set; }
        /// <summary>
        /// The only floating-point member in this file, written at tag 24.
        /// </summary>
        private double _dOverallScore;
        public double dOverallScore
        {
            get
            {
                return this._dOverallScore;
            }
            set
            {
                this._dOverallScore = value;
            }
        }
        public List<GameWelfareList> vWelfareList { get; set; }
        public GameNoticeInfo gameNoticeInfo { get; set; }

        private int _isReserve;
        public int isReserve
        {
            get
            {
                return this._isReserve;
            }
            set
            {
                this._isReserve = value;
            }
        }
        private int _postStatus;
        public int postStatus
        {
            get
            {
                return this._postStatus;
            }
            set
            {
                this._postStatus = value;
            }
        }

        /// <summary>
        /// Held as an opaque string at tag 33; nothing in this struct parses it.
        /// </summary>
        private string _pcGameInfoJson = "";
        public string pcGameInfoJson
        {
            get
            {
                return this._pcGameInfoJson;
            }
            set
            {
                this._pcGameInfoJson = value;
            }
        }
        /// <summary>
        /// Tags rise with gaps at 8, 12, 26 and 30 to 32, and ReadFrom uses the identical numbers;
        /// a new field must take a tag that neither method already uses, or stored data would land
        /// in the wrong member.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.gameId, 0);
            _os.Write(this.gameName, 1, true);
            _os.Write(this.gameIcon, 2, true);
            _os.Write(this.dynamicInfoText, 3, true);
            _os.Write(this.adrDownloadUrl, 4, true);
            _os.Write(this.adrFileSize, 5, true);
            _os.Write(this.adrPackageName, 6, true);
            _os.Write(this.reserveType, 7);
            _os.Write(this.welfareCount, 9);
            _os.Write(this.welConList, 10);
            _os.Write(this.dlNumShow, 11);
            _os.Write(this.gameBrief, 13, true);
            _os.Write(this.adrVersionCode, 14);
            _os.Write(this.canReceivedCouponCnt, 15);
            _os.Write(this.iosAppstoreId, 16, true);
            _os.Write(this.iosDownloadUrl, 17, true);
            _os.Write(this.iosFileSize, 18, true);
            _os.Write(this.iosVersion, 19, true);
            _os.Write(this.appId, 20);
            _os.Write(this.baseGameId, 21);
            _os.Write(this.gameUid, 22);
            _os.Write(this.gameTags, 23);
            _os.Write(this.dOverallScore, 24);
            _os.Write(this.vWelfareList, 25);
            _os.Write(this.gameNoticeInfo, 27);
            _os.Write(this.isReserve, 28);
            _os.Write(this.postStatus, 29);
            _os.Write(this.pcGameInfoJson, 33, true);
        }
        /// <summary>
        /// Each scalar and string is read with its current value passed in and false as the last
        /// argument, so an absent tag leaves the field unchanged: a missing tag 13 leaves gameBrief
        /// empty on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.gameId = _is.Read(this.gameId, 0, false);
            this.gameName = _is.Read(this.gameName, 1, false);
            this.gameIcon = _is.Read(this.gameIcon, 2, false);
            this.dynamicInfoText = _is.Read(this.dynamicInfoText, 3, false);
            this.adrDownloadUrl = _is.Read(this.adrDownloadUrl, 4, false);
            this.adrFileSize = _is.Read(this.adrFileSize, 5, false);
            this.adrPackageName = _is.Read(this.adrPackageName, 6, false);
            this.reserveType = _is.Read(this.reserveType, 7, false);
            this.welfareCount = _is.Read(this.welfareCount, 9, false);
            // List members use the non-generic read plus as, so a mismatched result becomes null
            // rather than an exception.
            this.welConList = (_is.Read(this.welConList, 10, false) as List<GameWelfareInfoContent>);
            this.dlNumShow = _is.Read(this.dlNumShow, 11, false);
            this.gameBrief = _is.Read(this.gameBrief, 13, false);
            this.adrVersionCode = _is.Read(this.adrVersionCode, 14, false);
            this.canReceivedCouponCnt = _is.Read(this.canReceivedCouponCnt, 15, false);
            this.iosAppstoreId = _is.Read(this.iosAppstoreId, 16, false);
            this.iosDownloadUrl = _is.Read(this.iosDownloadUrl, 17, false);
            this.iosFileSize = _is.Read(this.iosFileSize, 18, false);
            this.iosVersion = _is.Read(this.iosVersion, 19, false);
            this.appId = _is.Read(this.appId, 20, false);
            this.baseGameId = _is.Read(this.baseGameId, 21, false);
            this.gameUid = _is.Read(this.gameUid, 22, false);
            this.gameTags = (_is.Read(this.gameTags, 23, false) as List<string>);
            this.dOverallScore = (double)_is.Read(this.dOverallScore, 24, false);
            this.vWelfareList = (_is.Read(this.vWelfareList, 25, false) as List<GameWelfareList>);
            // The nested notice struct is read through Read<T> and as, leaving null when the
            // decoded value is not a GameNoticeInfo.
            this.gameNoticeInfo = (_is.Read<GameNoticeInfo>(this.gameNoticeInfo, 27, false) as GameNoticeInfo);
            this.isReserve = _is.Read(this.isReserve, 28, false);
            this.postStatus = _is.Read(this.postStatus, 29, false);
            this.pcGameInfoJson = _is.Read(this.pcGameInfoJson, 33, false);
        }
        /// <summary>
        /// Labels follow the write order, so the dump lists members in ascending tag order even
        /// though the tag numbers themselves are not shown.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.gameId, "gameId");
            jceDisplayer.Display(this.gameName, "gameName");
            jceDisplayer.Display(this.gameIcon, "gameIcon");
            jceDisplayer.Display(this.dynamicInfoText, "dynamicInfoText");
            jceDisplayer.Display(this.adrDownloadUrl, "adrDownloadUrl");
            jceDisplayer.Display(this.adrFileSize, "adrFileSize");
            jceDisplayer.Display(this.adrPackageName, "adrPackageName");
            jceDisplayer.Display(this.reserveType, "reserveType");
            jceDisplayer.Display(this.welfareCount, "welfareCount");
            jceDisplayer.Display(this.welConList, "welConList");
            jceDisplayer.Display(this.dlNumShow, "dlNumShow");
            jceDisplayer.Display(this.gameBrief, "gameBrief");
            jceDisplayer.Display(this.adrVersionCode, "adrVersionCode");
            jceDisplayer.Display(this.canReceivedCouponCnt, "canReceivedCouponCnt");
            jceDisplayer.Display(this.iosAppstoreId, "iosAppstoreId");
            jceDisplayer.Display(this.iosDownloadUrl, "iosDownloadUrl");
            jceDisplayer.Display(this.iosFileSize, "iosFileSize");
            jceDisplayer.Display(this.iosVersion, "iosVersion");
            jceDisplayer.Display(this.appId, "appId");
            jceDisplayer.Display(this.baseGameId, "baseGameId");
            jceDisplayer.Display(this.gameUid, "gameUid");
            jceDisplayer.Display(this.gameTags, "gameTags");
            jceDisplayer.Display(this.dOverallScore, "dOverallScore");
            jceDisplayer.Display(this.vWelfareList, "vWelfareList");
            jceDisplayer.Display(this.gameNoticeInfo, "gameNoticeInfo");
            jceDisplayer.Display(this.isReserve, "isReserve");
            jceDisplayer.Display(this.postStatus, "postStatus");
            jceDisplayer.Display(this.pcGameInfoJson, "pcGameInfoJson");
        }
    }

    /// <summary>
    /// Request carrying only the user id at tag 0, with the same wire layout as
    /// GetMyGameReserveReq.
    /// </summary>
    public sealed class MyGameReserveListReq : JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (_is.Read<ZENTERIX.UserId>(this.tId, 0, false) as ZENTERIX.UserId);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId");
        }
    }

    /// <summary>
    /// Response holding a GameCeterResponse at tag 0 and, at tag 1, the list of
    /// MyGameReserveListDetail records, each decoded through that class's ReadFrom.
    /// </summary>
    public sealed class MyGameReserveListResp : JceStruct
    {
        public GameCeterResponse response { get; set; }
        public List<MyGameReserveListDetail> gameDetailList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.gameDetailList, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.response = (_is.Read<GameCeterResponse>(this.response, 0, false) as GameCeterResponse);
            // A mismatched list result becomes null through as, so callers see a null
            // gameDetailList rather than an exception.
            this.gameDetailList = (_is.Read(this.gameDetailList, 1, false) as List<MyGameReserveListDetail>);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.response, "response");
            jceDisplayer.Display(this.gameDetailList, "gameDetailList");
        }
    }

    /// <summary>
    /// Three fields on tags 0 to 2, an int, a string identifier and another int; it is the struct
    /// nested in GameWelfarePrizeInfo at tag 1.
    /// </summary>
    public sealed class TencentWelfarePackage : JceStruct
    {
        private int _iLiveGid;
        private string _sGameIdentifier = "";
        private int _iActId;
        public int iLiveGid
        {
            get
            {
                return this._iLiveGid;
            }
            set
            {
                this._iLiveGid = value;
            }
        }
        public string sGameIdentifier
        {
            get
            {
                return this._sGameIdentifier;
            }
            set
            {
                this._sGameIdentifier = value;
            }
        }
        public int iActId
        {
            get
            {
                return this._iActId;
            }
            set
            {
                this._iActId = value;
            }
        }
        /// <summary>
        /// Only the string at tag 1 is written with the extra true argument; the two ints are
        /// written plainly.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iLiveGid, 0);
            _os.Write(this.sGameIdentifier, 1, true);
            _os.Write(this.iActId, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iLiveGid = _is.Read(this.iLiveGid, 0, false);
            this.sGameIdentifier = _is.Read(this.sGameIdentifier, 1, false);
            this.iActId = _is.Read(this.iActId, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iLiveGid, "iLiveGid");
            jceDisplayer.Display(this.sGameIdentifier, "sGameIdentifier");
            jceDisplayer.Display(this.iActId, "iActId");
        }
    }

    /// <summary>
    /// Serves as the element type of GetGameUpdateAllReq.locals: a package name and version string
    /// at tags 0 and 1 and an int version code at tag 2.
    /// </summary>
    public sealed class UploadUserDownloadThirdGameDetailReq : JceStruct
    {
        private string _packageName = "";
        private string _version = "";
        private int _versionCode;
        public string packageName
        {
            get
            {
                return this._packageName;
            }
            set
            {
                this._packageName = value;
            }
        }
        public string version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
            }
        }
        public int versionCode
        {
            get
            {
                return this._versionCode;
            }
            set
            {
                this._versionCode = value;
            }
        }
        /// <summary>
        /// Both strings pass the extra true argument and the int does not, the same split every
        /// WriteTo in this file follows.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.packageName, 0, true);
            _os.Write(this.version, 1, true);
            _os.Write(this.versionCode, 2);
        }
        /// <summary>
        /// Reads the three tags in write order; a missing tag leaves the member at its current
        /// value, empty for the strings and 0 for versionCode on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.packageName = _is.Read(this.packageName, 0, false);
            this.version = _is.Read(this.version, 1, false);
            this.versionCode = _is.Read(this.versionCode, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.packageName, "packageName");
            jceDisplayer.Display(this.version, "version");
            jceDisplayer.Display(this.versionCode, "versionCode");
        }
    }
}
