/*
 * Defines message structs that keep their fields behind plain get/set properties and move them
 * through three overrides of JceStruct. WriteTo puts each field into a JceOutputStream under a
 * fixed numeric tag, ReadFrom takes the same tags from a JceInputStream back into the backing
 * fields, and Display prints each field by name into a StringBuilder through a JceDisplayer.
 * Several structs hold other structs as fields or as list items, such as MomentVoteInfo holding
 * MomentVoteOption entries, so writing or reading a parent also carries those children under the
 * parent's tag. The tag numbers are the contract between WriteTo and ReadFrom, and they must stay
 * identical in both methods of each struct.
 */
namespace ZENTERIX {
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// Carries ten fields on tags 0 to 10, with tag 8 left unused: four strings, five ints and a
    /// nested MomentOriginalPicMetaData on tag 10. The strings start as empty, the ints as zero and
    /// the nested struct as null, so a new instance that is never assigned or read keeps those
    /// values.
    /// </summary>
    public sealed class MomentUrl : JceStruct
    {
        /// <summary>
        /// Sets nothing itself, so every field keeps its initializer value until a setter or
        /// ReadFrom changes it.
        /// </summary>
        public MomentUrl()
        {
        }

        private string _sCover = "";
        public string sCover
        {
            get
            {
                return _sCover;
            }
            set
            {
                _sCover = value;
            }
        }

        private string _sUrl = "";
        public string sUrl
        {
            get
            {
                return _sUrl;
            }
            set
            {
                _sUrl = value;
            }
        }

        private int _iDirection = 0;
        public int iDirection
        {
            get
            {
                return _iDirection;
            }
            set
            {
                _iDirection = value;
            }
        }

        private int _iDuration = 0;
        public int iDuration
        {
            get
            {
                return _iDuration;
            }
            set
            {
                _iDuration = value;
            }
        }

        private string _sFileMD5 = "";
        public string sFileMD5
        {
            get
            {
                return _sFileMD5;
            }
            set
            {
                _sFileMD5 = value;
            }
        }

        private string _sText = "";
        public string sText
        {
            get
            {
                return _sText;
            }
            set
            {
                _sText = value;
            }
        }

        private int _iIsIllegal = 0;
        public int iIsIllegal
        {
            get
            {
                return _iIsIllegal;
            }
            set
            {
                _iIsIllegal = value;
            }
        }

        private int _iCoverWidth = 0;
        public int iCoverWidth
        {
            get
            {
                return _iCoverWidth;
            }
            set
            {
                _iCoverWidth = value;
            }
        }

        private int _iCoverHeight = 0;
        public int iCoverHeight
        {
            get
            {
                return _iCoverHeight;
            }
            set
            {
                _iCoverHeight = value;
            }
        }

        /// <summary>
        /// Unlike the string fields this starts null, so code that reads tOriPicMeta from a new
        /// instance, or from one whose stream lacked tag 10, must handle null.
        /// </summary>
        private MomentOriginalPicMetaData _tOriPicMeta = null;
        public MomentOriginalPicMetaData tOriPicMeta
        {
            get
            {
                return _tOriPicMeta;
            }
            set
            {
                _tOriPicMeta = value;
            }
        }

        /// <summary>
        /// Writes the fields in ascending tag order. Any data already produced, and ReadFrom below,
        /// depend on these exact numbers, so renumbering a field or reusing a tag for another field
        /// makes earlier bytes decode into the wrong property.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // String writes use the three-argument overload with true, while the int and struct
            // writes use the two-argument overload.
            _os.Write(_sCover, 0, true);
            _os.Write(_sUrl, 1, true);
            _os.Write(_iDirection, 2);
            _os.Write(_iDuration, 3);
            _os.Write(_sFileMD5, 4, true);
            _os.Write(_sText, 5, true);
            _os.Write(_iIsIllegal, 6);
            _os.Write(_iCoverWidth, 7);
            // Tag 8 is not used by this struct. Cover width is on tag 7 and cover height on tag 9,
            // and ReadFrom uses the same 9, so both methods must change together if this layout is
            // ever touched.
            _os.Write(_iCoverHeight, 9);
            // The nested metadata struct is written as one value under tag 10, after all the
            // scalar fields.
            _os.Write(_tOriPicMeta, 10);
        }

        /// <summary>
        /// Fills each field by passing its current value to Read along with the tag that WriteTo
        /// used. C# picks the Read overload from the static type of that value, so the declared
        /// field type decides how each tag is decoded. Every call passes false for the required
        /// flag, so a stream that lacks a tag leaves that field at the value passed in.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._sCover = _is.Read(_sCover, 0, false);
            this._sUrl = _is.Read(_sUrl, 1, false);
            this._iDirection = _is.Read(_iDirection, 2, false);
            this._iDuration = _is.Read(_iDuration, 3, false);
            this._sFileMD5 = _is.Read(_sFileMD5, 4, false);
            this._sText = _is.Read(_sText, 5, false);
            this._iIsIllegal = _is.Read(_iIsIllegal, 6, false);
            this._iCoverWidth = _is.Read(_iCoverWidth, 7, false);
            // Reads tag 9, matching the write of cover height. Like WriteTo, ReadFrom skips tag 8.
            this._iCoverHeight = _is.Read(_iCoverHeight, 9, false);
            // For a nested struct, Read returns a more general type, so the result is cast back.
            // The value passed in is the current field, which is null on a fresh instance.
            this._tOriPicMeta = (MomentOriginalPicMetaData)_is.Read(_tOriPicMeta, 10, false);
        }

        /// <summary>
        /// Builds a JceDisplayer over _os at nesting depth _level and hands it each field with its
        /// property name. The order mirrors WriteTo but carries no tag numbers, so reordering these
        /// calls changes only the printed text and never the wire format.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_sCover, "sCover");
            _ds.Display(_sUrl, "sUrl");
            _ds.Display(_iDirection, "iDirection");
            _ds.Display(_iDuration, "iDuration");
            _ds.Display(_sFileMD5, "sFileMD5");
            _ds.Display(_sText, "sText");
            _ds.Display(_iIsIllegal, "iIsIllegal");
            _ds.Display(_iCoverWidth, "iCoverWidth");
            _ds.Display(_iCoverHeight, "iCoverHeight");
            _ds.Display(_tOriPicMeta, "tOriPicMeta");
        }

    }

    /// <summary>
    /// Carries six fields on tags 0 to 5 with no gaps: two strings, a list of MomentVoteOption, a
    /// map from string to long, a list of strings and one int.
    /// </summary>
    public sealed class MomentVoteInfo : JceStruct
    {
        public MomentVoteInfo()
        {
        }

        private string _sVoteId = "";
        public string sVoteId
        {
            get
            {
                return _sVoteId;
            }
            set
            {
                _sVoteId = value;
            }
        }

        private string _sVoteTitle = "";
        public string sVoteTitle
        {
            get
            {
                return _sVoteTitle;
            }
            set
            {
                _sVoteTitle = value;
            }
        }

        /// <summary>
        /// All three collections start null rather than empty. Code that iterates vVoteOption,
        /// mItemCount or vUserChoose on a new instance, or after reading a stream without those
        /// tags, must check for null first.
        /// </summary>
        private List<MomentVoteOption> _vVoteOption = null;
        public List<MomentVoteOption> vVoteOption
        {
            get
            {
                return _vVoteOption;
            }
            set
            {
                _vVoteOption = value;
            }
        }

        private Dictionary<string, long> _mItemCount = null;
        public Dictionary<string, long> mItemCount
        {
            get
            {
                return _mItemCount;
            }
            set
            {
                _mItemCount = value;
            }
        }

        private List<string> _vUserChoose = null;
        public List<string> vUserChoose
        {
            get
            {
                return _vUserChoose;
            }
            set
            {
                _vUserChoose = value;
            }
        }

        private int _iVoteShowStyle = 0;
        public int iVoteShowStyle
        {
            get
            {
                return _iVoteShowStyle;
            }
            set
            {
                _iVoteShowStyle = value;
            }
        }

        /// <summary>
        /// The option list on tag 2 holds MomentVoteOption structs, so changing that class's own
        /// tags also changes the bytes written here under tag 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_sVoteId, 0, true);
            _os.Write(_sVoteTitle, 1, true);
            // The list, the map and the string list use the two-argument overload. Only the two
            // strings on tags 0 and 1 pass the extra true.
            _os.Write(_vVoteOption, 2);
            _os.Write(_mItemCount, 3);
            _os.Write(_vUserChoose, 4);
            _os.Write(_iVoteShowStyle, 5);
        }

        /// <summary>
        /// Reads tags 0 to 5 in the same ascending order that WriteTo uses. The three collection
        /// reads return a general type and are cast to the declared field types. If a field's
        /// declared type changes without changing its cast, the assignment fails at run time with
        /// an InvalidCastException.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._sVoteId = _is.Read(_sVoteId, 0, false);
            this._sVoteTitle = _is.Read(_sVoteTitle, 1, false);
            // The current list, which may be null, is passed in as the value to keep when tag 2 is
            // absent.
            this._vVoteOption = (List<MomentVoteOption>)_is.Read(_vVoteOption, 2, false);
            this._mItemCount = (Dictionary<string, long>)_is.Read(_mItemCount, 3, false);
            this._vUserChoose = (List<string>)_is.Read(_vUserChoose, 4, false);
            this._iVoteShowStyle = _is.Read(_iVoteShowStyle, 5, false);
        }

        /// <summary>
        /// Prints the six fields under their property names. The collections are passed whole to
        /// the displayer, which prints their contents at the same _level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_sVoteId, "sVoteId");
            _ds.Display(_sVoteTitle, "sVoteTitle");
            _ds.Display(_vVoteOption, "vVoteOption");
            _ds.Display(_mItemCount, "mItemCount");
            _ds.Display(_vUserChoose, "vUserChoose");
            _ds.Display(_iVoteShowStyle, "iVoteShowStyle");
        }

    }

    /// <summary>
    /// One entry of MomentVoteInfo.vVoteOption, with three strings on tags 0, 1 and 2. All three
    /// are written with the true argument and read back with empty strings as their defaults.
    /// </summary>
    public sealed class MomentVoteOption : JceStruct
    {
        public MomentVoteOption()
        {
        }

        private string _sOptionId = "";
        public string sOptionId
        {
            get
            {
                return _sOptionId;
            }
            set
            {
                _sOptionId = value;
            }
        }

        private string _sTitle = "";
        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }

        private string _sPicUrl = "";
        public string sPicUrl
        {
            get
            {
                return _sPicUrl;
            }
            set
            {
                _sPicUrl = value;
            }
        }

        /// <summary>
        /// Each string is written under its tag in order. This struct is also written as part of
        /// the vVoteOption list on its parent's tag 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_sOptionId, 0, true);
            _os.Write(_sTitle, 1, true);
            _os.Write(_sPicUrl, 2, true);
        }

        /// <summary>
        /// Reads the three tags back in write order. A missing tag leaves that string at the value
        /// it had before the call.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._sOptionId = _is.Read(_sOptionId, 0, false);
            this._sTitle = _is.Read(_sTitle, 1, false);
            this._sPicUrl = _is.Read(_sPicUrl, 2, false);
        }

        /// <summary>
        /// Prints the three strings under their property names at the given depth.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_sOptionId, "sOptionId");
            _ds.Display(_sTitle, "sTitle");
            _ds.Display(_sPicUrl, "sPicUrl");
        }

    }

    /// <summary>
    /// Carries ten fields on tags 0 to 9 with no gaps: four ints, five strings and a list of
    /// MHotRecGameInfo on tag 7. The list starts null, while the strings start empty and the ints
    /// at zero.
    /// </summary>
    public sealed class MSubTheme : JceStruct
    {
        public MSubTheme()
        {
        }

        private int _iId = 0;
        public int iId
        {
            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }

        private string _sName = "";
        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

        private string _sIcon = "";
        public string sIcon
        {
            get
            {
                return _sIcon;
            }
            set
            {
                _sIcon = value;
            }
        }

        private string _sAction = "";
        public string sAction
        {
            get
            {
                return _sAction;
            }
            set
            {
                _sAction = value;
            }
        }

        private int _iViewType = 0;
        public int iViewType
        {
            get
            {
                return _iViewType;
            }
            set
            {
                _iViewType = value;
            }
        }

        private string _sActionText = "";
        public string sActionText
        {
            get
            {
                return _sActionText;
            }
            set
            {
                _sActionText = value;
            }
        }

        private string _sTraceId = "";
        public string sTraceId
        {
            get
            {
                return _sTraceId;
            }
            set
            {
                _sTraceId = value;
            }
        }

        /// <summary>
        /// Stays null until it is assigned or read from tag 7, so consumers of vRecGame must handle
        /// null.
        /// </summary>
        private List<MHotRecGameInfo> _vRecGame = null;
        public List<MHotRecGameInfo> vRecGame
        {
            get
            {
                return _vRecGame;
            }
            set
            {
                _vRecGame = value;
            }
        }

        private int _iThemeType = 0;
        public int iThemeType
        {
            get
            {
                return _iThemeType;
            }
            set
            {
                _iThemeType = value;
            }
        }

        private int _iSite = 0;
        public int iSite
        {
            get
            {
                return _iSite;
            }
            set
            {
                _iSite = value;
            }
        }

        /// <summary>
        /// The int on tag 0 comes first, then the strings and the remaining ints in ascending tag
        /// order. Each string uses the true overload, and the ints and the list use the
        /// two-argument one.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_iId, 0);
            _os.Write(_sName, 1, true);
            _os.Write(_sIcon, 2, true);
            _os.Write(_sAction, 3, true);
            _os.Write(_iViewType, 4);
            _os.Write(_sActionText, 5, true);
            _os.Write(_sTraceId, 6, true);
            // The list of nested structs is written under tag 7, so the tags of MHotRecGameInfo's
            // own fields shape the bytes written here.
            _os.Write(_vRecGame, 7);
            _os.Write(_iThemeType, 8);
            _os.Write(_iSite, 9);
        }

        /// <summary>
        /// Reads tags 0 to 9 in order. Only the list needs a cast back to
        /// List&lt;MHotRecGameInfo&gt;, because the ints and strings come back through overloads
        /// typed by the value passed in.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._iId = _is.Read(_iId, 0, false);
            this._sName = _is.Read(_sName, 1, false);
            this._sIcon = _is.Read(_sIcon, 2, false);
            this._sAction = _is.Read(_sAction, 3, false);
            this._iViewType = _is.Read(_iViewType, 4, false);
            this._sActionText = _is.Read(_sActionText, 5, false);
            this._sTraceId = _is.Read(_sTraceId, 6, false);
            this._vRecGame = (List<MHotRecGameInfo>)_is.Read(_vRecGame, 7, false);
            this._iThemeType = _is.Read(_iThemeType, 8, false);
            this._iSite = _is.Read(_iSite, 9, false);
        }

        /// <summary>
        /// Prints all ten fields under their property names in tag order, with the list passed
        /// whole to the displayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_iId, "iId");
            _ds.Display(_sName, "sName");
            _ds.Display(_sIcon, "sIcon");
            _ds.Display(_sAction, "sAction");
            _ds.Display(_iViewType, "iViewType");
            _ds.Display(_sActionText, "sActionText");
            _ds.Display(_sTraceId, "sTraceId");
            _ds.Display(_vRecGame, "vRecGame");
            _ds.Display(_iThemeType, "iThemeType");
            _ds.Display(_iSite, "iSite");
        }

    }

    /// <summary>
    /// Carries three ints on tags 0 to 2 and two strings on tags 3 and 4. Unlike the other structs,
    /// its property names are lower case, and those exact names are the labels that Display prints.
    /// </summary>
    public sealed class PortraitCover : JceStruct
    {
        public PortraitCover()
        {
        }

        private int _seq = 0;
        public int seq
        {
            get
            {
                return _seq;
            }
            set
            {
                _seq = value;
            }
        }

        private int _width = 0;
        public int width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        private int _height = 0;
        public int height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        private string _url = "";
        public string url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        private string _similarGroup = "";
        public string similarGroup
        {
            get
            {
                return _similarGroup;
            }
            set
            {
                _similarGroup = value;
            }
        }

        /// <summary>
        /// The ints on tags 0 to 2 come first, then url and similarGroup use the string overload
        /// with true.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_seq, 0);
            _os.Write(_width, 1);
            _os.Write(_height, 2);
            _os.Write(_url, 3, true);
            _os.Write(_similarGroup, 4, true);
        }

        /// <summary>
        /// Reads the same five tags in write order. A missing tag keeps the field's current value,
        /// which is zero or empty on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._seq = _is.Read(_seq, 0, false);
            this._width = _is.Read(_width, 1, false);
            this._height = _is.Read(_height, 2, false);
            this._url = _is.Read(_url, 3, false);
            this._similarGroup = _is.Read(_similarGroup, 4, false);
        }

        /// <summary>
        /// Prints the five fields using their lower-case property names as labels.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_seq, "seq");
            _ds.Display(_width, "width");
            _ds.Display(_height, "height");
            _ds.Display(_url, "url");
            _ds.Display(_similarGroup, "similarGroup");
        }

    }

    /// <summary>
    /// Pairs a nested DiscoverGameScheduleJumpInfo on tag 0 with one int on tag 1. The nested
    /// struct starts null.
    /// </summary>
    public sealed class ScheduleExtraInfo : JceStruct
    {
        public ScheduleExtraInfo()
        {
        }

        /// <summary>
        /// Null on a new instance and after reading a stream without tag 0, so users of tJumpInfo
        /// must check for null before using it.
        /// </summary>
        private DiscoverGameScheduleJumpInfo _tJumpInfo = null;
        public DiscoverGameScheduleJumpInfo tJumpInfo
        {
            get
            {
                return _tJumpInfo;
            }
            set
            {
                _tJumpInfo = value;
            }
        }

        private int _iMatchPlayerScoreEntrance = 0;
        public int iMatchPlayerScoreEntrance
        {
            get
            {
                return _iMatchPlayerScoreEntrance;
            }
            set
            {
                _iMatchPlayerScoreEntrance = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The nested struct goes first on tag 0 and the int follows on tag 1, the same
            // ascending order that ReadFrom uses.
            _os.Write(_tJumpInfo, 0);
            _os.Write(_iMatchPlayerScoreEntrance, 1);
        }

        /// <summary>
        /// The nested struct is read with the current field value passed in and cast back to
        /// DiscoverGameScheduleJumpInfo. The int then comes back through the int overload.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._tJumpInfo = (DiscoverGameScheduleJumpInfo)_is.Read(_tJumpInfo, 0, false);
            this._iMatchPlayerScoreEntrance = _is.Read(_iMatchPlayerScoreEntrance, 1, false);
        }

        /// <summary>
        /// Prints the nested struct and the int under their property names. The nested struct is
        /// printed through the displayer at the given depth.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_tJumpInfo, "tJumpInfo");
            _ds.Display(_iMatchPlayerScoreEntrance, "iMatchPlayerScoreEntrance");
        }

    }

    /// <summary>
    /// The largest struct here, with 25 fields on tags 0 to 24 and no gaps. It holds nine strings,
    /// eleven ints, one long, three lists and one string-to-string map. By name, the Flv fields sit
    /// on tags 1 to 5, the P2p ones on tags 6 to 9 with their IP list on tag 16, and the bit-rate
    /// and CDN settings fill most of tags 11 to 24.
    /// </summary>
    public sealed class SimpleStreamInfo : JceStruct
    {
        public SimpleStreamInfo()
        {
        }

        private string _sStreamName = "";
        public string sStreamName
        {
            get
            {
                return _sStreamName;
            }
            set
            {
                _sStreamName = value;
            }
        }

        private string _sFlvUrl = "";
        public string sFlvUrl
        {
            get
            {
                return _sFlvUrl;
            }
            set
            {
                _sFlvUrl = value;
            }
        }

        private string _sFlvUrlSuffix = "";
        public string sFlvUrlSuffix
        {
            get
            {
                return _sFlvUrlSuffix;
            }
            set
            {
                _sFlvUrlSuffix = value;
            }
        }

        private string _sFlvAntiCode = "";
        public string sFlvAntiCode
        {
            get
            {
                return _sFlvAntiCode;
            }
            set
            {
                _sFlvAntiCode = value;
            }
        }

        private int _iLineIndex = 0;
        public int iLineIndex
        {
            get
            {
                return _iLineIndex;
            }
            set
            {
                _iLineIndex = value;
            }
        }

        /// <summary>
        /// The three lists and the map in this struct all start null, so callers must check
        /// vFlvIPList, vMultiStreamInfo, vP2pIPList and mpExtArgs before iterating them.
        /// </summary>
        private List<string> _vFlvIPList = null;
        public List<string> vFlvIPList
        {
            get
            {
                return _vFlvIPList;
            }
            set
            {
                _vFlvIPList = value;
            }
        }

        private int _iIsP2PSupport = 0;
        public int iIsP2PSupport
        {
            get
            {
                return _iIsP2PSupport;
            }
            set
            {
                _iIsP2PSupport = value;
            }
        }

        private string _sP2pUrl = "";
        public string sP2pUrl
        {
            get
            {
                return _sP2pUrl;
            }
            set
            {
                _sP2pUrl = value;
            }
        }

        private string _sP2pUrlSuffix = "";
        public string sP2pUrlSuffix
        {
            get
            {
                return _sP2pUrlSuffix;
            }
            set
            {
                _sP2pUrlSuffix = value;
            }
        }

        private string _sP2pAntiCode = "";
        public string sP2pAntiCode
        {
            get
            {
                return _sP2pAntiCode;
            }
            set
            {
                _sP2pAntiCode = value;
            }
        }

        /// <summary>
        /// Holds MultiStreamInfo structs, which are written inside this struct under tag 10. Their
        /// own tag layout is part of what this struct produces.
        /// </summary>
        private List<MultiStreamInfo> _vMultiStreamInfo = null;
        public List<MultiStreamInfo> vMultiStreamInfo
        {
            get
            {
                return _vMultiStreamInfo;
            }
            set
            {
                _vMultiStreamInfo = value;
            }
        }

        private int _iBitRate = 0;
        public int iBitRate
        {
            get
            {
                return _iBitRate;
            }
            set
            {
                _iBitRate = value;
            }
        }

        private int _iDefaultBitRate = 0;
        public int iDefaultBitRate
        {
            get
            {
                return _iDefaultBitRate;
            }
            set
            {
                _iDefaultBitRate = value;
            }
        }

        /// <summary>
        /// The only 64-bit field in the struct. Because the same long is passed to both Write and
        /// Read on tag 13, the long overloads are chosen. Changing its type to int would switch
        /// both calls to the int overloads for that tag.
        /// </summary>
        private long _lFreeFlag = 0;
        public long lFreeFlag
        {
            get
            {
                return _lFreeFlag;
            }
            set
            {
                _lFreeFlag = value;
            }
        }

        private int _iIsHEVCSupport = 0;
        public int iIsHEVCSupport
        {
            get
            {
                return _iIsHEVCSupport;
            }
            set
            {
                _iIsHEVCSupport = value;
            }
        }

        private int _iHashPolicy = 0;
        public int iHashPolicy
        {
            get
            {
                return _iHashPolicy;
            }
            set
            {
                _iHashPolicy = value;
            }
        }

        private List<string> _vP2pIPList = null;
        public List<string> vP2pIPList
        {
            get
            {
                return _vP2pIPList;
            }
            set
            {
                _vP2pIPList = value;
            }
        }

        private string _sHlsUrl = "";
        public string sHlsUrl
        {
            get
            {
                return _sHlsUrl;
            }
            set
            {
                _sHlsUrl = value;
            }
        }

        private int _iMobileWifiDefaultBitRate = 0;
        public int iMobileWifiDefaultBitRate
        {
            get
            {
                return _iMobileWifiDefaultBitRate;
            }
            set
            {
                _iMobileWifiDefaultBitRate = value;
            }
        }

        private int _iEnableAutoBitRate = 0;
        public int iEnableAutoBitRate
        {
            get
            {
                return _iEnableAutoBitRate;
            }
            set
            {
                _iEnableAutoBitRate = value;
            }
        }

        private int _iPriorityRate = 0;
        public int iPriorityRate
        {
            get
            {
                return _iPriorityRate;
            }
            set
            {
                _iPriorityRate = value;
            }
        }

        private int _iCdnPolicyLevel = 0;
        public int iCdnPolicyLevel
        {
            get
            {
                return _iCdnPolicyLevel;
            }
            set
            {
                _iCdnPolicyLevel = value;
            }
        }

        /// <summary>
        /// A string-to-string map on tag 22 that starts null like the lists. Its keys and values
        /// are plain strings with no structure enforced here.
        /// </summary>
        private Dictionary<string, string> _mpExtArgs = null;
        public Dictionary<string, string> mpExtArgs
        {
            get
            {
                return _mpExtArgs;
            }
            set
            {
                _mpExtArgs = value;
            }
        }

        private string _sCdnType = "";
        public string sCdnType
        {
            get
            {
                return _sCdnType;
            }
            set
            {
                _sCdnType = value;
            }
        }

        private int _iRcmdBitRate = 0;
        public int iRcmdBitRate
        {
            get
            {
                return _iRcmdBitRate;
            }
            set
            {
                _iRcmdBitRate = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 24 in ascending order, one call per field. The nine strings use the
        /// true overload, while the ints, the long, the lists and the map use the two-argument
        /// overload. Inserting a field in the middle would need new tags at the end instead, or
        /// existing data would shift meaning.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_sStreamName, 0, true);
            _os.Write(_sFlvUrl, 1, true);
            _os.Write(_sFlvUrlSuffix, 2, true);
            _os.Write(_sFlvAntiCode, 3, true);
            _os.Write(_iLineIndex, 4);
            _os.Write(_vFlvIPList, 5);
            _os.Write(_iIsP2PSupport, 6);
            _os.Write(_sP2pUrl, 7, true);
            _os.Write(_sP2pUrlSuffix, 8, true);
            _os.Write(_sP2pAntiCode, 9, true);
            _os.Write(_vMultiStreamInfo, 10);
            _os.Write(_iBitRate, 11);
            _os.Write(_iDefaultBitRate, 12);
            // The long on tag 13 goes through the long overload of Write because _lFreeFlag is
            // declared long.
            _os.Write(_lFreeFlag, 13);
            _os.Write(_iIsHEVCSupport, 14);
            _os.Write(_iHashPolicy, 15);
            // The P2p IP list sits on tag 16, apart from the other P2p fields on tags 6 to 9,
            // because the tags follow declaration order and not name groups.
            _os.Write(_vP2pIPList, 16);
            _os.Write(_sHlsUrl, 17, true);
            _os.Write(_iMobileWifiDefaultBitRate, 18);
            _os.Write(_iEnableAutoBitRate, 19);
            _os.Write(_iPriorityRate, 20);
            _os.Write(_iCdnPolicyLevel, 21);
            _os.Write(_mpExtArgs, 22);
            _os.Write(_sCdnType, 23, true);
            _os.Write(_iRcmdBitRate, 24);
        }

        /// <summary>
        /// Reads all 25 tags in the same order as WriteTo. The four collection reads are cast back
        /// to their declared types, and every other read comes back through the overload matching
        /// the field type. A tag absent from the stream leaves its field unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._sStreamName = _is.Read(_sStreamName, 0, false);
            this._sFlvUrl = _is.Read(_sFlvUrl, 1, false);
            this._sFlvUrlSuffix = _is.Read(_sFlvUrlSuffix, 2, false);
            this._sFlvAntiCode = _is.Read(_sFlvAntiCode, 3, false);
            this._iLineIndex = _is.Read(_iLineIndex, 4, false);
            this._vFlvIPList = (List<string>)_is.Read(_vFlvIPList, 5, false);
            this._iIsP2PSupport = _is.Read(_iIsP2PSupport, 6, false);
            this._sP2pUrl = _is.Read(_sP2pUrl, 7, false);
            this._sP2pUrlSuffix = _is.Read(_sP2pUrlSuffix, 8, false);
            this._sP2pAntiCode = _is.Read(_sP2pAntiCode, 9, false);
            this._vMultiStreamInfo = (List<MultiStreamInfo>)_is.Read(_vMultiStreamInfo, 10, false);
            this._iBitRate = _is.Read(_iBitRate, 11, false);
            this._iDefaultBitRate = _is.Read(_iDefaultBitRate, 12, false);
            // Passing the long field selects the long overload of Read, so tag 13 is decoded as a
            // 64-bit value.
            this._lFreeFlag = _is.Read(_lFreeFlag, 13, false);
            this._iIsHEVCSupport = _is.Read(_iIsHEVCSupport, 14, false);
            this._iHashPolicy = _is.Read(_iHashPolicy, 15, false);
            this._vP2pIPList = (List<string>)_is.Read(_vP2pIPList, 16, false);
            this._sHlsUrl = _is.Read(_sHlsUrl, 17, false);
            this._iMobileWifiDefaultBitRate = _is.Read(_iMobileWifiDefaultBitRate, 18, false);
            this._iEnableAutoBitRate = _is.Read(_iEnableAutoBitRate, 19, false);
            this._iPriorityRate = _is.Read(_iPriorityRate, 20, false);
            this._iCdnPolicyLevel = _is.Read(_iCdnPolicyLevel, 21, false);
            // The map read returns a general type and is cast to Dictionary<string, string>. If
            // the declaration of mpExtArgs changes, this cast must change with it or the
            // assignment throws at run time.
            this._mpExtArgs = (Dictionary<string, string>)_is.Read(_mpExtArgs, 22, false);
            this._sCdnType = _is.Read(_sCdnType, 23, false);
            this._iRcmdBitRate = _is.Read(_iRcmdBitRate, 24, false);
        }

        /// <summary>
        /// Prints all 25 fields in tag order under their property names. The lists and the map are
        /// passed whole to the displayer, which prints their contents at the given depth.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_sStreamName, "sStreamName");
            _ds.Display(_sFlvUrl, "sFlvUrl");
            _ds.Display(_sFlvUrlSuffix, "sFlvUrlSuffix");
            _ds.Display(_sFlvAntiCode, "sFlvAntiCode");
            _ds.Display(_iLineIndex, "iLineIndex");
            _ds.Display(_vFlvIPList, "vFlvIPList");
            _ds.Display(_iIsP2PSupport, "iIsP2PSupport");
            _ds.Display(_sP2pUrl, "sP2pUrl");
            _ds.Display(_sP2pUrlSuffix, "sP2pUrlSuffix");
            _ds.Display(_sP2pAntiCode, "sP2pAntiCode");
            _ds.Display(_vMultiStreamInfo, "vMultiStreamInfo");
            _ds.Display(_iBitRate, "iBitRate");
            _ds.Display(_iDefaultBitRate, "iDefaultBitRate");
            _ds.Display(_lFreeFlag, "lFreeFlag");
            _ds.Display(_iIsHEVCSupport, "iIsHEVCSupport");
            _ds.Display(_iHashPolicy, "iHashPolicy");
            _ds.Display(_vP2pIPList, "vP2pIPList");
            _ds.Display(_sHlsUrl, "sHlsUrl");
            _ds.Display(_iMobileWifiDefaultBitRate, "iMobileWifiDefaultBitRate");
            _ds.Display(_iEnableAutoBitRate, "iEnableAutoBitRate");
            _ds.Display(_iPriorityRate, "iPriorityRate");
            _ds.Display(_iCdnPolicyLevel, "iCdnPolicyLevel");
            _ds.Display(_mpExtArgs, "mpExtArgs");
            _ds.Display(_sCdnType, "sCdnType");
            _ds.Display(_iRcmdBitRate, "iRcmdBitRate");
        }

    }

    /// <summary>
    /// Carries six fields on tags 0 to 5: three ints, a list of AdInfo, the string rid and the
    /// string map extra. The list and the map start null, and rid starts empty.
    /// </summary>
    public sealed class SlotAd : JceStruct
    {
        public SlotAd()
        {
        }

        private int _id = 0;
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        private int _showType = 0;
        public int showType
        {
            get
            {
                return _showType;
            }
            set
            {
                _showType = value;
            }
        }

        /// <summary>
        /// Null until assigned or read from tag 2, as is extra on tag 5, so code iterating ads or
        /// extra must check for null first.
        /// </summary>
        private List<AdInfo> _ads = null;
        public List<AdInfo> ads
        {
            get
            {
                return _ads;
            }
            set
            {
                _ads = value;
            }
        }

        private int _seq = 0;
        public int seq
        {
            get
            {
                return _seq;
            }
            set
            {
                _seq = value;
            }
        }

        private string _rid = "";
        public string rid
        {
            get
            {
                return _rid;
            }
            set
            {
                _rid = value;
            }
        }

        private Dictionary<string, string> _extra = null;
        public Dictionary<string, string> extra
        {
            get
            {
                return _extra;
            }
            set
            {
                _extra = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 5 in order. rid is the only string, so it alone uses the overload with
        /// true. The AdInfo list on tag 2 carries each ad's own tagged fields inside it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_id, 0);
            _os.Write(_showType, 1);
            _os.Write(_ads, 2);
            _os.Write(_seq, 3);
            _os.Write(_rid, 4, true);
            _os.Write(_extra, 5);
        }

        /// <summary>
        /// Reads tags 0 to 5 in write order. The AdInfo list and the extra map are cast back to
        /// their declared types, and the ints and rid come back through their typed overloads.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._id = _is.Read(_id, 0, false);
            this._showType = _is.Read(_showType, 1, false);
            this._ads = (List<AdInfo>)_is.Read(_ads, 2, false);
            this._seq = _is.Read(_seq, 3, false);
            this._rid = _is.Read(_rid, 4, false);
            this._extra = (Dictionary<string, string>)_is.Read(_extra, 5, false);
        }

        /// <summary>
        /// Prints the six fields with their property names as labels. The ads list and extra map
        /// are printed by the displayer at the given depth.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_id, "id");
            _ds.Display(_showType, "showType");
            _ds.Display(_ads, "ads");
            _ds.Display(_seq, "seq");
            _ds.Display(_rid, "rid");
            _ds.Display(_extra, "extra");
        }

    }

}
