/*
 * Defines the payloads for checking whether an extension can be used, along with structs that
 * describe an extension endpoint, its sources and its limits. CheckExtCanUseReq goes out with
 * user, extension and game identifiers. CheckExtCanUseResp comes back with an isCanUse flag and,
 * nested at tag 3, an ExtDisableInfo holding a notice, a link and popup settings. ExtComEndpoint
 * nests an EndpointGameInfo and a list of EndpointSource entries, while ExtAPIAuthority and
 * ExtAppCspPolicy hold per-API numbers and host strings. Each type is a JceStruct whose WriteTo,
 * ReadFrom and Display walk the same tag numbers in the same order, and nested structs and lists
 * are written and read through their own methods.
 */
using System.Collections.Generic;
using System.Text;

namespace MidExtQuery
{
    /// <summary>
    /// Can-use check request. tId and request start as null, extUuid starts empty, and uid,
    /// gameType, gameId and signChannel start at 0.
    /// </summary>
    public sealed class CheckExtCanUseReq : Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId
        {
            get;
            set;
        }

        public MidExtComm.ExtCommonRequest request
        {
            get;
            set;
        }

        private long _uid;
        public long uid
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }

        private string _extUuid = "";
        public string extUuid
        {
            get
            {
                return _extUuid;
            }
            set
            {
                _extUuid = value;
            }
        }

        private int _gameType;
        public int gameType
        {
            get
            {
                return _gameType;
            }
            set
            {
                _gameType = value;
            }
        }

        private int _gameId;
        public int gameId
        {
            get
            {
                return _gameId;
            }
            set
            {
                _gameId = value;
            }
        }

        private long _signChannel;
        public long signChannel
        {
            get
            {
                return _signChannel;
            }
            set
            {
                _signChannel = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 6: the two structs first, then uid, extUuid, gameType, gameId and
        /// signChannel. uid and signChannel go out as long and gameType and gameId as int.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.request, 1);
            _os.Write(uid, 2);
            _os.Write(extUuid, 3, true);
            _os.Write(gameType, 4);
            _os.Write(gameId, 5);
            _os.Write(signChannel, 6);
        }

        /// <summary>
        /// Each Read overload is chosen by the type of the value passed in, so changing a
        /// property's type changes what is read for its tag. Every tag is optional, and a missing
        /// one keeps the current value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.request = (MidExtComm.ExtCommonRequest)_is.Read(this.request, 1, false);
            this.uid = _is.Read(uid, 2, false);
            this.extUuid = _is.Read(extUuid, 3, false);
            this.gameType = _is.Read(gameType, 4, false);
            this.gameId = _is.Read(gameId, 5, false);
            this.signChannel = _is.Read(signChannel, 6, false);
        }

        /// <summary>
        /// Renders the seven fields in tag order at the caller's nesting level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.request, "request");
            _ds.Display(this.uid, "uid");
            _ds.Display(this.extUuid, "extUuid");
            _ds.Display(this.gameType, "gameType");
            _ds.Display(this.gameId, "gameId");
            _ds.Display(this.signChannel, "signChannel");
        }
    }

    /// <summary>
    /// Can-use check response. isCanUse is an int rather than a bool and starts at 0, and this type
    /// gives its values no meaning. extDisableInfo and response start as null and extUuid starts
    /// empty.
    /// </summary>
    public sealed class CheckExtCanUseResp : Wup.Jce.JceStruct
    {
        public MidExtComm.ExtCommonResponse response
        {
            get;
            set;
        }

        private int _isCanUse;
        public int isCanUse
        {
            get
            {
                return _isCanUse;
            }
            set
            {
                _isCanUse = value;
            }
        }

        private string _extUuid = "";
        public string extUuid
        {
            get
            {
                return _extUuid;
            }
            set
            {
                _extUuid = value;
            }
        }

        public ExtDisableInfo extDisableInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Writes response, isCanUse, extUuid and the nested ExtDisableInfo at tags 0 to 3, with
        /// the nested struct producing its own seven tags inside tag 3.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(isCanUse, 1);
            _os.Write(extUuid, 2, true);
            _os.Write(extDisableInfo, 3);
        }

        /// <summary>
        /// All reads are optional. Tags 0 and 3 come back as objects and are cast to
        /// ExtCommonResponse and ExtDisableInfo.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read(this.response, 0, false);
            this.isCanUse = _is.Read(isCanUse, 1, false);
            this.extUuid = _is.Read(extUuid, 2, false);
            this.extDisableInfo = (ExtDisableInfo)_is.Read(this.extDisableInfo, 3, false);
        }

        /// <summary>
        /// Renders the four fields in tag order, including the nested ExtDisableInfo through the
        /// displayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.response, "response");
            _ds.Display(this.isCanUse, "isCanUse");
            _ds.Display(this.extUuid, "extUuid");
            _ds.Display(this.extDisableInfo, "extDisableInfo");
        }
    }

    /// <summary>
    /// Holds a single string at tag 0. It starts empty and is the whole wire content of this
    /// struct, which ExtComEndpoint nests as extGameInfo at its tag 9.
    /// </summary>
    public sealed class EndpointGameInfo : Wup.Jce.JceStruct
    {
        private string _hygEngineType = "";
        public string hygEngineType
        {
            get
            {
                return _hygEngineType;
            }
            set
            {
                _hygEngineType = value;
            }
        }

        /// <summary>
        /// Only tag 0 is written.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(hygEngineType, 0, true);
        }

        /// <summary>
        /// A stream without tag 0 leaves hygEngineType as it was, empty on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.hygEngineType = _is.Read(hygEngineType, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.hygEngineType, "hygEngineType");
        }
    }

    /// <summary>
    /// One entry of ExtComEndpoint.sourceList: a size, a path, an MD5 string, an incremental-update
    /// flag and an id. sourceSize starts at 0 and the strings start empty.
    /// </summary>
    public sealed class EndpointSource : Wup.Jce.JceStruct
    {
        private long _sourceSize;
        public long sourceSize
        {
            get
            {
                return _sourceSize;
            }
            set
            {
                _sourceSize = value;
            }
        }

        private string _sourcePath = "";
        public string sourcePath
        {
            get
            {
                return _sourcePath;
            }
            set
            {
                _sourcePath = value;
            }
        }

        private string _sourceMd5 = "";
        public string sourceMd5
        {
            get
            {
                return _sourceMd5;
            }
            set
            {
                _sourceMd5 = value;
            }
        }

        /// <summary>
        /// Starts true rather than the bool default of false. Because ReadFrom passes the current
        /// value in, an instance read from a stream that omits tag 3 keeps true.
        /// </summary>
        private bool _incrementalUpdate = true;
        public bool incrementalUpdate
        {
            get
            {
                return _incrementalUpdate;
            }
            set
            {
                _incrementalUpdate = value;
            }
        }

        private string _sourceId = "";
        public string sourceId
        {
            get
            {
                return _sourceId;
            }
            set
            {
                _sourceId = value;
            }
        }

        /// <summary>
        /// sourceSize goes out as a long at tag 0, the path and MD5 strings at tags 1 and 2, the
        /// bool at tag 3 and sourceId at tag 4.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sourceSize, 0);
            _os.Write(sourcePath, 1, true);
            _os.Write(sourceMd5, 2, true);
            _os.Write(incrementalUpdate, 3);
            _os.Write(sourceId, 4, true);
        }

        /// <summary>
        /// Each tag is optional. Example: a stream holding only tags 0 and 1 yields the given size
        /// and path, empty sourceMd5 and sourceId, and incrementalUpdate still true.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sourceSize = _is.Read(sourceSize, 0, false);
            this.sourcePath = _is.Read(sourcePath, 1, false);
            this.sourceMd5 = _is.Read(sourceMd5, 2, false);
            this.incrementalUpdate = _is.Read(incrementalUpdate, 3, false);
            this.sourceId = _is.Read(sourceId, 4, false);
        }

        /// <summary>
        /// Renders the five fields in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sourceSize, "sourceSize");
            _ds.Display(this.sourcePath, "sourcePath");
            _ds.Display(this.sourceMd5, "sourceMd5");
            _ds.Display(this.incrementalUpdate, "incrementalUpdate");
            _ds.Display(this.sourceId, "sourceId");
        }
    }

    /// <summary>
    /// Per-API settings: an apiName string at tag 0 and five int fields at tags 1 to 5, all
    /// starting at 0. No range is checked here, so zero or negative numbers are written and read
    /// unchanged.
    /// </summary>
    public sealed class ExtAPIAuthority : Wup.Jce.JceStruct
    {
        private string _apiName = "";
        public string apiName
        {
            get
            {
                return _apiName;
            }
            set
            {
                _apiName = value;
            }
        }

        private int _usable;
        public int usable
        {
            get
            {
                return _usable;
            }
            set
            {
                _usable = value;
            }
        }

        private int _handleTerminal;
        public int handleTerminal
        {
            get
            {
                return _handleTerminal;
            }
            set
            {
                _handleTerminal = value;
            }
        }

        private int _maxRequest;
        public int maxRequest
        {
            get
            {
                return _maxRequest;
            }
            set
            {
                _maxRequest = value;
            }
        }

        private int _frequencySecond;
        public int frequencySecond
        {
            get
            {
                return _frequencySecond;
            }
            set
            {
                _frequencySecond = value;
            }
        }

        private int _maxPackageSize;
        public int maxPackageSize
        {
            get
            {
                return _maxPackageSize;
            }
            set
            {
                _maxPackageSize = value;
            }
        }

        /// <summary>
        /// apiName first, then usable, handleTerminal, maxRequest, frequencySecond and
        /// maxPackageSize in declaration order at tags 1 to 5.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(apiName, 0, true);
            _os.Write(usable, 1);
            _os.Write(handleTerminal, 2);
            _os.Write(maxRequest, 3);
            _os.Write(frequencySecond, 4);
            _os.Write(maxPackageSize, 5);
        }

        /// <summary>
        /// Every read is optional, so a stream with only apiName leaves all five limits at their
        /// current values, 0 on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.apiName = _is.Read(apiName, 0, false);
            this.usable = _is.Read(usable, 1, false);
            this.handleTerminal = _is.Read(handleTerminal, 2, false);
            this.maxRequest = _is.Read(maxRequest, 3, false);
            this.frequencySecond = _is.Read(frequencySecond, 4, false);
            this.maxPackageSize = _is.Read(maxPackageSize, 5, false);
        }

        /// <summary>
        /// Renders the six fields in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.apiName, "apiName");
            _ds.Display(this.usable, "usable");
            _ds.Display(this.handleTerminal, "handleTerminal");
            _ds.Display(this.maxRequest, "maxRequest");
            _ds.Display(this.frequencySecond, "frequencySecond");
            _ds.Display(this.maxPackageSize, "maxPackageSize");
        }
    }

    /// <summary>
    /// Holds an int hostLevel and three host strings for image, network and media hosts. Each host
    /// field is a single string, so any list inside it is encoded by whoever builds the value, not
    /// by this struct. hostLevel starts at 0 and the strings start empty.
    /// </summary>
    public sealed class ExtAppCspPolicy : Wup.Jce.JceStruct
    {
        private int _hostLevel;
        public int hostLevel
        {
            get
            {
                return _hostLevel;
            }
            set
            {
                _hostLevel = value;
            }
        }

        private string _imageHostWl = "";
        public string imageHostWl
        {
            get
            {
                return _imageHostWl;
            }
            set
            {
                _imageHostWl = value;
            }
        }

        private string _networkHostWl = "";
        public string networkHostWl
        {
            get
            {
                return _networkHostWl;
            }
            set
            {
                _networkHostWl = value;
            }
        }

        private string _mediaHostWl = "";
        public string mediaHostWl
        {
            get
            {
                return _mediaHostWl;
            }
            set
            {
                _mediaHostWl = value;
            }
        }

        /// <summary>
        /// hostLevel at tag 0, then the image, network and media strings at tags 1 to 3.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(hostLevel, 0);
            _os.Write(imageHostWl, 1, true);
            _os.Write(networkHostWl, 2, true);
            _os.Write(mediaHostWl, 3, true);
        }

        /// <summary>
        /// Each tag is optional and keeps the current value when absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.hostLevel = _is.Read(hostLevel, 0, false);
            this.imageHostWl = _is.Read(imageHostWl, 1, false);
            this.networkHostWl = _is.Read(networkHostWl, 2, false);
            this.mediaHostWl = _is.Read(mediaHostWl, 3, false);
        }

        /// <summary>
        /// Renders the four fields in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.hostLevel, "hostLevel");
            _ds.Display(this.imageHostWl, "imageHostWl");
            _ds.Display(this.networkHostWl, "networkHostWl");
            _ds.Display(this.mediaHostWl, "mediaHostWl");
        }
    }

    /// <summary>
    /// Describes one extension endpoint with thirteen fields over tags 0 to 12, mixing ints,
    /// strings, two nested structs and a list. typeAuthority, extGameInfo and sourceList start as
    /// null, the ints start at 0 and the strings start empty.
    /// </summary>
    public sealed class ExtComEndpoint : Wup.Jce.JceStruct
    {
        private int _extEndpointId;
        public int extEndpointId
        {
            get
            {
                return _extEndpointId;
            }
            set
            {
                _extEndpointId = value;
            }
        }

        private string _endpointType = "";
        public string endpointType
        {
            get
            {
                return _endpointType;
            }
            set
            {
                _endpointType = value;
            }
        }

        private string _extType = "";
        public string extType
        {
            get
            {
                return _extType;
            }
            set
            {
                _extType = value;
            }
        }

        private int _extUserType;
        public int extUserType
        {
            get
            {
                return _extUserType;
            }
            set
            {
                _extUserType = value;
            }
        }

        private string _extViewerPath = "";
        public string extViewerPath
        {
            get
            {
                return _extViewerPath;
            }
            set
            {
                _extViewerPath = value;
            }
        }

        private string _extAnchorViewerPath = "";
        public string extAnchorViewerPath
        {
            get
            {
                return _extAnchorViewerPath;
            }
            set
            {
                _extAnchorViewerPath = value;
            }
        }

        private string _extConfig = "";
        public string extConfig
        {
            get
            {
                return _extConfig;
            }
            set
            {
                _extConfig = value;
            }
        }

        public ExtTypeAuthority typeAuthority
        {
            get;
            set;
        }

        private string _extTechType = "";
        public string extTechType
        {
            get
            {
                return _extTechType;
            }
            set
            {
                _extTechType = value;
            }
        }

        public EndpointGameInfo extGameInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Written at tag 10 as one list value, with each EndpointSource element written through
        /// its own WriteTo.
        /// </summary>
        public List<EndpointSource> sourceList
        {
            get;
            set;
        }

        private int _showForm;
        public int showForm
        {
            get
            {
                return _showForm;
            }
            set
            {
                _showForm = value;
            }
        }

        private int _isAnchorTag;
        public int isAnchorTag
        {
            get
            {
                return _isAnchorTag;
            }
            set
            {
                _isAnchorTag = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 12 in declaration order, with the nested structs at 7 and 9 and the
        /// whole sourceList at 10. A new field would take tag 13 or above and has to be added to
        /// ReadFrom and Display as well.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(extEndpointId, 0);
            _os.Write(endpointType, 1, true);
            _os.Write(extType, 2, true);
            _os.Write(extUserType, 3);
            _os.Write(extViewerPath, 4, true);
            _os.Write(extAnchorViewerPath, 5, true);
            _os.Write(extConfig, 6, true);
            _os.Write(typeAuthority, 7);
            _os.Write(extTechType, 8, true);
            _os.Write(extGameInfo, 9);
            _os.Write(sourceList, 10);
            _os.Write(showForm, 11);
            _os.Write(isAnchorTag, 12);
        }

        /// <summary>
        /// Every tag is optional. The three object-typed reads at tags 7, 9 and 10 are cast to
        /// ExtTypeAuthority, EndpointGameInfo and List&lt;EndpointSource&gt;. A missing int tag
        /// such as 11 or 12 leaves showForm or isAnchorTag at its current value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.extEndpointId = _is.Read(extEndpointId, 0, false);
            this.endpointType = _is.Read(endpointType, 1, false);
            this.extType = _is.Read(extType, 2, false);
            this.extUserType = _is.Read(extUserType, 3, false);
            this.extViewerPath = _is.Read(extViewerPath, 4, false);
            this.extAnchorViewerPath = _is.Read(extAnchorViewerPath, 5, false);
            this.extConfig = _is.Read(extConfig, 6, false);
            this.typeAuthority = (ExtTypeAuthority)_is.Read(this.typeAuthority, 7, false);
            this.extTechType = _is.Read(extTechType, 8, false);
            this.extGameInfo = (EndpointGameInfo)_is.Read(this.extGameInfo, 9, false);
            this.sourceList = (List<EndpointSource>)_is.Read(this.sourceList, 10, false);
            this.showForm = _is.Read(showForm, 11, false);
            this.isAnchorTag = _is.Read(isAnchorTag, 12, false);
        }

        /// <summary>
        /// Renders all thirteen fields in tag order, with the nested structs and the source list
        /// rendered through the displayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.extEndpointId, "extEndpointId");
            _ds.Display(this.endpointType, "endpointType");
            _ds.Display(this.extType, "extType");
            _ds.Display(this.extUserType, "extUserType");
            _ds.Display(this.extViewerPath, "extViewerPath");
            _ds.Display(this.extAnchorViewerPath, "extAnchorViewerPath");
            _ds.Display(this.extConfig, "extConfig");
            _ds.Display(this.typeAuthority, "typeAuthority");
            _ds.Display(this.extTechType, "extTechType");
            _ds.Display(this.extGameInfo, "extGameInfo");
            _ds.Display(this.sourceList, "sourceList");
            _ds.Display(this.showForm, "showForm");
            _ds.Display(this.isAnchorTag, "isAnchorTag");
        }
    }

    /// <summary>
    /// Carried in CheckExtCanUseResp at tag 3. It holds a dealTag, a notice message, a link string,
    /// isModal and isLogin as ints, and a popup width and height. All five ints start at 0 and both
    /// strings start empty.
    /// </summary>
    public sealed class ExtDisableInfo : Wup.Jce.JceStruct
    {
        private int _dealTag;
        public int dealTag
        {
            get
            {
                return _dealTag;
            }
            set
            {
                _dealTag = value;
            }
        }

        private string _noticeMsg = "";
        public string noticeMsg
        {
            get
            {
                return _noticeMsg;
            }
            set
            {
                _noticeMsg = value;
            }
        }

        private string _hrefUrl = "";
        public string hrefUrl
        {
            get
            {
                return _hrefUrl;
            }
            set
            {
                _hrefUrl = value;
            }
        }

        private int _isModal;
        public int isModal
        {
            get
            {
                return _isModal;
            }
            set
            {
                _isModal = value;
            }
        }

        private int _isLogin;
        public int isLogin
        {
            get
            {
                return _isLogin;
            }
            set
            {
                _isLogin = value;
            }
        }

        private int _popupWidth;
        public int popupWidth
        {
            get
            {
                return _popupWidth;
            }
            set
            {
                _popupWidth = value;
            }
        }

        private int _popupHeight;
        public int popupHeight
        {
            get
            {
                return _popupHeight;
            }
            set
            {
                _popupHeight = value;
            }
        }

        /// <summary>
        /// The ints sit at tags 0 and 3 to 6, and the two strings at tags 1 and 2, in declaration
        /// order.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(dealTag, 0);
            _os.Write(noticeMsg, 1, true);
            _os.Write(hrefUrl, 2, true);
            _os.Write(isModal, 3);
            _os.Write(isLogin, 4);
            _os.Write(popupWidth, 5);
            _os.Write(popupHeight, 6);
        }

        /// <summary>
        /// All seven reads are optional. A stream missing popupWidth and popupHeight leaves both at
        /// their current values, 0 on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.dealTag = _is.Read(dealTag, 0, false);
            this.noticeMsg = _is.Read(noticeMsg, 1, false);
            this.hrefUrl = _is.Read(hrefUrl, 2, false);
            this.isModal = _is.Read(isModal, 3, false);
            this.isLogin = _is.Read(isLogin, 4, false);
            this.popupWidth = _is.Read(popupWidth, 5, false);
            this.popupHeight = _is.Read(popupHeight, 6, false);
        }

        /// <summary>
        /// Renders the seven fields in tag order at the caller's nesting level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.dealTag, "dealTag");
            _ds.Display(this.noticeMsg, "noticeMsg");
            _ds.Display(this.hrefUrl, "hrefUrl");
            _ds.Display(this.isModal, "isModal");
            _ds.Display(this.isLogin, "isLogin");
            _ds.Display(this.popupWidth, "popupWidth");
            _ds.Display(this.popupHeight, "popupHeight");
        }
    }
}
