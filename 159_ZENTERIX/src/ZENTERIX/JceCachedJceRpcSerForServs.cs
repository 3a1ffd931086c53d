/*
 * Defines request and response message types for the JCE tag-based binary format from the Wup.Jce
 * library. Every class except Const derives from JceStruct and follows one contract. WriteTo emits
 * each field under a fixed numeric tag. ReadFrom pulls the same tags back in the same order.
 * Display renders named fields into a StringBuilder. Scalar and string fields sit in private
 * backing fields with explicit defaults, while nested structs, lists and dictionaries are
 * auto-properties that start null. A small Const class adds integer Redis error codes and a string
 * constant.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;
    using ZENTERIX;

    /// <summary>
    /// Request carrying a UserId struct at tag 0 and three long identifiers at tags 1 to 3. The
    /// longs start at 0, so an untouched instance serializes them as zero.
    /// </summary>
    public sealed class GetAuditorRoleReq : Wup.Jce.JceStruct
    {
        public GetAuditorRoleReq()
        {
        }

        /// <summary>
        /// Writes tags 0 through 3 in ascending order. The tag numbers, not the property names,
        /// identify each field on the wire, so they must stay identical to the ones in ReadFrom and
        /// to what the peer that decodes this message expects.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lPresenterUid, 1);
            _os.Write(this.lSubcid, 2);
            _os.Write(this.lTid, 3);
        }

        /// <summary>
        /// Each read passes the current property value with the required flag set to false. A tag
        /// missing from the stream then leaves that value in place: on a fresh instance lTid stays
        /// 0 and tId stays null. The struct read needs a cast back to UserId.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
            this.lSubcid = _is.Read(this.lSubcid, 2, false);
            this.lTid = _is.Read(this.lTid, 3, false);
        }

        /// <summary>
        /// Chains Display calls on one JceDisplayer. Each call returns the displayer, so the next
        /// field is appended after it, and _level is handed through for nesting depth.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId").Display(this.lPresenterUid, "lPresenterUid").Display(this.lSubcid, "lSubcid").Display(this.lTid, "lTid");
        }

        /// <summary>
        /// Auto-property with no initializer, so it is null until assigned or until tag 0 is read.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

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

        public long lSubcid
        {
            get
            {
                return this._lSubcid;
            }
            set
            {
                this._lSubcid = value;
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

        /// <summary>
        /// These backing fields give the longs an explicit 0 default, which is what ReadFrom keeps
        /// when tags 1 to 3 are absent.
        /// </summary>
        private long _lPresenterUid = 0L;

        private long _lSubcid = 0L;

        private long _lTid = 0L;
    }

    /// <summary>
    /// Request pairing the caller's UserId at tag 0 with a string-to-string map at tag 1. Both
    /// start null.
    /// </summary>
    public sealed class GetConfigReq : Wup.Jce.JceStruct
    {
        public GetConfigReq()
        {
        }

        /// <summary>
        /// The dictionary goes out as one map under tag 1, so a maintainer changing its key or
        /// value types must change the cast in ReadFrom to match.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.mpVariable, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            // The map read is cast back to Dictionary<string, string>. When tag 1 is missing,
            // mpVariable keeps whatever it held before, which is null on a new instance.
            this.mpVariable = (Dictionary<string, string>) _is.Read(this.mpVariable, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId").Display(this.mpVariable, "mpVariable");
        }

        public ZENTERIX.UserId tId { get; set; }

        public Dictionary<string, string> mpVariable { get; set; }
    }

    /// <summary>
    /// Response holding two string maps, mpConfig at tag 0 and mpExperiment at tag 1. It has no
    /// scalar fields, so both properties start null.
    /// </summary>
    public sealed class GetConfigRsp : Wup.Jce.JceStruct
    {
        public GetConfigRsp()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.mpConfig, 0);
            _os.Write(this.mpExperiment, 1);
        }

        /// <summary>
        /// Both maps are optional on read. A stream carrying only tag 0 leaves mpExperiment at its
        /// previous value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.mpConfig = (Dictionary<string, string>) _is.Read(this.mpConfig, 0, false);
            this.mpExperiment = (Dictionary<string, string>) _is.Read(this.mpExperiment, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.mpConfig, "mpConfig").Display(this.mpExperiment, "mpExperiment");
        }

        public Dictionary<string, string> mpConfig { get; set; }

        public Dictionary<string, string> mpExperiment { get; set; }
    }

    /// <summary>
    /// Request with the UserId at tag 0 and a single long at tag 1 that defaults to 0.
    /// </summary>
    public sealed class GetMakeFriendsAnnouncementReq : Wup.Jce.JceStruct
    {
        public GetMakeFriendsAnnouncementReq()
        {
        }

        /// <summary>
        /// Same two-tag layout as GetRelationReq, but the two types are not interchangeable.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId").Display(this.lUid, "lUid");
        }

        public ZENTERIX.UserId tId { get; set; }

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

        private long _lUid = 0L;
    }

    /// <summary>
    /// Response made of two strings, sMessage at tag 0 and sAnnouncement at tag 1. Both start as
    /// empty strings rather than null.
    /// </summary>
    public sealed class GetMakeFriendsAnnouncementRsp : Wup.Jce.JceStruct
    {
        public GetMakeFriendsAnnouncementRsp()
        {
        }

        /// <summary>
        /// Strings are written through an overload that takes an extra false argument. The tags
        /// match those read in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
            _os.Write(this.sAnnouncement, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.sAnnouncement = _is.Read(this.sAnnouncement, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sMessage, "sMessage").Display(this.sAnnouncement, "sAnnouncement");
        }

        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }

        public string sAnnouncement
        {
            get
            {
                return this._sAnnouncement;
            }
            set
            {
                this._sAnnouncement = value;
            }
        }

        /// <summary>
        /// Initializing to the empty string means WriteTo and Display see a non-null value on a
        /// fresh instance. After ReadFrom, the value is still the empty string if the sender
        /// omitted the tag.
        /// </summary>
        private string _sMessage = "";

        private string _sAnnouncement = "";
    }

    /// <summary>
    /// Request with a UserId at tag 0 and a long lPid at tag 1 defaulting to 0. It has the same
    /// wire layout as GetMakeFriendsPKPrivilegeReq.
    /// </summary>
    public sealed class GetMakeFriendsPKInfoReq : Wup.Jce.JceStruct
    {
        public GetMakeFriendsPKInfoReq()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId").Display(this.lPid, "lPid");
        }

        public ZENTERIX.UserId tId { get; set; }

        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this._lPid = value;
            }
        }

        private long _lPid = 0L;
    }

    /// <summary>
    /// Response with a status string at tag 0 and a nested MakeFriendsPKInfo struct at tag 1. The
    /// struct property starts null, while the string starts empty.
    /// </summary>
    public sealed class GetMakeFriendsPKInfoRsp : Wup.Jce.JceStruct
    {
        public GetMakeFriendsPKInfoRsp()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
            _os.Write(this.tPKInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            // The nested struct goes through the JceStruct read path and is cast back to
            // MakeFriendsPKInfo. If tag 1 is absent, tPKInfo keeps its prior value.
            this.tPKInfo = (ZENTERIX.MakeFriendsPKInfo) _is.Read(this.tPKInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sMessage, "sMessage").Display(this.tPKInfo, "tPKInfo");
        }

        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }

        public ZENTERIX.MakeFriendsPKInfo tPKInfo { get; set; }

        private string _sMessage = "";
    }

    /// <summary>
    /// Request with a UserId at tag 0 and a long lPid at tag 1. A message encoded from this type is
    /// byte-identical to one from GetMakeFriendsPKInfoReq with the same values.
    /// </summary>
    public sealed class GetMakeFriendsPKPrivilegeReq : Wup.Jce.JceStruct
    {
        public GetMakeFriendsPKPrivilegeReq()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId").Display(this.lPid, "lPid");
        }

        public ZENTERIX.UserId tId { get; set; }

        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this._lPid = value;
            }
        }

        private long _lPid = 0L;
    }

    /// <summary>
    /// Response with a message string at tag 0 and an int privilege at tag 1. The int stays 0 when
    /// the tag is absent.
    /// </summary>
    public sealed class GetMakeFriendsPKPrivilegeRsp : Wup.Jce.JceStruct
    {
        public GetMakeFriendsPKPrivilegeRsp()
        {
        }

        /// <summary>
        /// The int is written with the integer overload under tag 1, so a reader must decode tag 1
        /// as an int-compatible value.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
            _os.Write(this.iPrivilege, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.iPrivilege = _is.Read(this.iPrivilege, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sMessage, "sMessage").Display(this.iPrivilege, "iPrivilege");
        }

        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }

        public int iPrivilege
        {
            get
            {
                return this._iPrivilege;
            }
            set
            {
                this._iPrivilege = value;
            }
        }

        private string _sMessage = "";

        private int _iPrivilege = 0;
    }

    public sealed partial class GetMeetingStatByUidReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Parameterless constructor that leaves every field at its declared default.
        /// </summary>
        public GetMeetingStatByUidReq()
        {
        }

        /// <summary>
        /// Writes six tags, 0 to 5, in ascending order. vType at tag 5 goes out as a list.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.lSessionId, 2);
            _os.Write(this.iModuleKey, 3);
            _os.Write(this.lHostUid, 4);
            _os.Write(this.vType, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads tags 0 to 5 back in the same order as WriteTo. Absent tags leave the current
            // values: 0 for lUid and lSessionId on a new instance.
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.lSessionId = _is.Read(this.lSessionId, 2, false);
            this.iModuleKey = _is.Read(this.iModuleKey, 3, false);
            this.lHostUid = _is.Read(this.lHostUid, 4, false);
            // vType is read back as a List<int>, so the list at tag 5 must hold int elements for
            // the cast to succeed.
            this.vType = (List<int>) _is.Read(this.vType, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId").Display(this.lUid, "lUid").Display(this.lSessionId, "lSessionId");
        }

        public ZENTERIX.UserId tId { get; set; }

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

        public long lSessionId
        {
            get
            {
                return this._lSessionId;
            }
            set
            {
                this._lSessionId = value;
            }
        }

        private long _lUid = 0L;

        private long _lSessionId = 0L;
    }

    /// <summary>
    /// Response with a message string at tag 0, a LiveMeetingSyncNotice at tag 1 and a
    /// RoomBackgroundDetail at tag 2. The two struct properties start null.
    /// </summary>
    public sealed class GetMeetingStatByUidRsp : Wup.Jce.JceStruct
    {
        public GetMeetingStatByUidRsp()
        {
        }

        /// <summary>
        /// The two nested structs are written as whole JCE structs under their own tags, after the
        /// message string.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
            _os.Write(this.tStat, 1);
            _os.Write(this.tDetail, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.tStat = (ZENTERIX.LiveMeetingSyncNotice) _is.Read(this.tStat, 1, false);
            this.tDetail = (ZENTERIX.RoomBackgroundDetail) _is.Read(this.tDetail, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sMessage, "sMessage").Display(this.tStat, "tStat").Display(this.tDetail, "tDetail");
        }

        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }

        public ZENTERIX.LiveMeetingSyncNotice tStat { get; set; }

        public ZENTERIX.RoomBackgroundDetail tDetail { get; set; }

        private string _sMessage = "";
    }

    /// <summary>
    /// Request with a UserId at tag 0 and a long uid at tag 1 defaulting to 0.
    /// </summary>
    public sealed class GetRelationReq : Wup.Jce.JceStruct
    {
        public GetRelationReq()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId").Display(this.lUid, "lUid");
        }

        public ZENTERIX.UserId tId { get; set; }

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

        private long _lUid = 0L;
    }

    /// <summary>
    /// Response with a single RelationItem struct at tag 0 and nothing else. tItem is null until
    /// assigned or read.
    /// </summary>
    public sealed class GetRelationRsp : Wup.Jce.JceStruct
    {
        public GetRelationRsp()
        {
        }

        /// <summary>
        /// A one-field message: the entire payload is the nested struct under tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tItem, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tItem = (ZENTERIX.RelationItem) _is.Read(this.tItem, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tItem, "tItem");
        }

        public ZENTERIX.RelationItem tItem { get; set; }
    }

    /// <summary>
    /// Search request using eleven tags, 0 to 10. It carries a keyword string, three page-size and
    /// first-page pairs for presenter, live and article results, a terminal type, the UserId at tag
    /// 6, and two further int fields.
    /// </summary>
    public sealed class GetResultByKeyWordReq : Wup.Jce.JceStruct
    {
        public GetResultByKeyWordReq()
        {
        }

        /// <summary>
        /// Tag 6 carries the UserId in the middle of the int fields, so tags do not follow how the
        /// properties are grouped. Keep the WriteTo and ReadFrom tag lists identical, and use
        /// unused tag numbers for any new field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sKeyWord, 0, false);
            _os.Write(this.iPresentPageSize, 1);
            _os.Write(this.iPresentFirstPageNum, 2);
            _os.Write(this.iLivePageSize, 3);
            _os.Write(this.iLiveFirstPageNum, 4);
            _os.Write(this.iTerminalType, 5);
            _os.Write(this.tId, 6);
            _os.Write(this.iForLoLBox, 7);
            _os.Write(this.iArtPageSize, 8);
            _os.Write(this.iArtFirstPageNum, 9);
            _os.Write(this.iLiveState, 10);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // An absent tag leaves the field's prior value. On a new instance, a stream holding
            // only sKeyWord decodes iPresentPageSize, iLivePageSize and iArtPageSize as 15 and the
            // three first-page numbers as 0.
            this.sKeyWord = _is.Read(this.sKeyWord, 0, false);
            this.iPresentPageSize = _is.Read(this.iPresentPageSize, 1, false);
            this.iPresentFirstPageNum = _is.Read(this.iPresentFirstPageNum, 2, false);
            this.iLivePageSize = _is.Read(this.iLivePageSize, 3, false);
            this.iLiveFirstPageNum = _is.Read(this.iLiveFirstPageNum, 4, false);
            this.iTerminalType = _is.Read(this.iTerminalType, 5, false);
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 6, false);
            this.iForLoLBox = _is.Read(this.iForLoLBox, 7, false);
            this.iArtPageSize = _is.Read(this.iArtPageSize, 8, false);
            this.iArtFirstPageNum = _is.Read(this.iArtFirstPageNum, 9, false);
            this.iLiveState = _is.Read(this.iLiveState, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Prints all eleven fields in tag order, including the nested UserId.
            new JceDisplayer(_os, _level).Display(this.sKeyWord, "sKeyWord").Display(this.iPresentPageSize, "iPresentPageSize").Display(this.iPresentFirstPageNum, "iPresentFirstPageNum").Display(this.iLivePageSize, "iLivePageSize").Display(this.iLiveFirstPageNum, "iLiveFirstPageNum").Display(this.iTerminalType, "iTerminalType").Display(this.tId, "tId").Display(this.iForLoLBox, "iForLoLBox").Display(this.iArtPageSize, "iArtPageSize").Display(this.iArtFirstPageNum, "iArtFirstPageNum").Display(this.iLiveState, "iLiveState");
        }

        public string sKeyWord
        {
            get
            {
                return this._sKeyWord;
            }
            set
            {
                this._sKeyWord = value;
            }
        }

        public int iPresentPageSize
        {
            get
            {
                return this._iPresentPageSize;
            }
            set
            {
                this._iPresentPageSize = value;
            }
        }

        public int iPresentFirstPageNum
        {
            get
            {
                return this._iPresentFirstPageNum;
            }
            set
            {
                this._iPresentFirstPageNum = value;
            }
        }

        public int iLivePageSize
        {
            get
            {
                return this._iLivePageSize;
            }
            set
            {
                this._iLivePageSize = value;
            }
        }

        public int iLiveFirstPageNum
        {
            get
            {
                return this._iLiveFirstPageNum;
            }
            set
            {
                this._iLiveFirstPageNum = value;
            }
        }

        public int iTerminalType
        {
            get
            {
                return this._iTerminalType;
            }
            set
            {
                this._iTerminalType = value;
            }
        }

        public ZENTERIX.UserId tId { get; set; }

        public int iForLoLBox
        {
            get
            {
                return this._iForLoLBox;
            }
            set
            {
                this._iForLoLBox = value;
            }
        }

        public int iArtPageSize
        {
            get
            {
                return this._iArtPageSize;
            }
            set
            {
                this._iArtPageSize = value;
            }
        }

        public int iArtFirstPageNum
        {
            get
            {
                return this._iArtFirstPageNum;
            }
            set
            {
                this._iArtFirstPageNum = value;
            }
        }

        public int iLiveState
        {
            get
            {
                return this._iLiveState;
            }
            set
            {
                this._iLiveState = value;
            }
        }

        private string _sKeyWord = "";

        /// <summary>
        /// Page sizes default to 15 and first-page numbers to 0. A request with only sKeyWord set
        /// therefore writes 15 at tags 1, 3 and 8 and 0 at tags 2, 4 and 9.
        /// </summary>
        private int _iPresentPageSize = 15;

        private int _iPresentFirstPageNum = 0;

        private int _iLivePageSize = 15;

        private int _iLiveFirstPageNum = 0;

        private int _iTerminalType = 0;

        private int _iForLoLBox = 0;

        private int _iArtPageSize = 15;

        private int _iArtFirstPageNum = 0;

        private int _iLiveState = 0;
    }

    /// <summary>
    /// Search response using fourteen tags, 0 to 13. It holds a bool flag, six lists of struct
    /// entries, two string lists, three int totals and two strings.
    /// </summary>
    public sealed class GetResultByKeyWordRsp : Wup.Jce.JceStruct
    {
        public GetResultByKeyWordRsp()
        {
        }

        /// <summary>
        /// Writes all fourteen fields in tag order, including the null-initialized lists as they
        /// currently stand.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bGetSearchResult, 0);
            _os.Write(this.vGameInfo, 1);
            _os.Write(this.vPresenterInfo, 2);
            _os.Write(this.vSubChannelInfo, 3);
            _os.Write(this.vRecommendInfo, 4);
            _os.Write(this.vPresenterMatchWord, 5);
            _os.Write(this.vSubChannelMatchWord, 6);
            _os.Write(this.iPresentTotalNum, 7);
            _os.Write(this.iLiveTotalNum, 8);
            _os.Write(this.sCacheId, 9, false);
            _os.Write(this.vPresenterRecommend, 10);
            _os.Write(this.vSSArticleInfo, 11);
            _os.Write(this.iArticleTotalNum, 12);
            _os.Write(this.sTraceId, 13, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.bGetSearchResult = _is.Read(this.bGetSearchResult, 0, false);
            // Each list is cast to its concrete List type, so the element type at each tag must
            // match. For example, tags 3 and 4 both hold LiveChannelInfo lists, while tags 2 and
            // 10 both hold SSPresenterInfo lists.
            this.vGameInfo = (List<SSGameInfo>) _is.Read(this.vGameInfo, 1, false);
            this.vPresenterInfo = (List<SSPresenterInfo>) _is.Read(this.vPresenterInfo, 2, false);
            this.vSubChannelInfo = (List<LiveChannelInfo>) _is.Read(this.vSubChannelInfo, 3, false);
            this.vRecommendInfo = (List<LiveChannelInfo>) _is.Read(this.vRecommendInfo, 4, false);
            this.vPresenterMatchWord = (List<string>) _is.Read(this.vPresenterMatchWord, 5, false);
            this.vSubChannelMatchWord = (List<string>) _is.Read(this.vSubChannelMatchWord, 6, false);
            this.iPresentTotalNum = _is.Read(this.iPresentTotalNum, 7, false);
            this.iLiveTotalNum = _is.Read(this.iLiveTotalNum, 8, false);
            this.sCacheId = _is.Read(this.sCacheId, 9, false);
            this.vPresenterRecommend = (List<SSPresenterInfo>) _is.Read(this.vPresenterRecommend, 10, false);
            this.vSSArticleInfo = (List<SSArticleInfo>) _is.Read(this.vSSArticleInfo, 11, false);
            this.iArticleTotalNum = _is.Read(this.iArticleTotalNum, 12, false);
            this.sTraceId = _is.Read(this.sTraceId, 13, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Prints all fourteen fields in tag order.
            new JceDisplayer(_os, _level).Display(this.bGetSearchResult, "bGetSearchResult").Display(this.vGameInfo, "vGameInfo").Display(this.vPresenterInfo, "vPresenterInfo").Display(this.vSubChannelInfo, "vSubChannelInfo").Display(this.vRecommendInfo, "vRecommendInfo").Display(this.vPresenterMatchWord, "vPresenterMatchWord").Display(this.vSubChannelMatchWord, "vSubChannelMatchWord").Display(this.iPresentTotalNum, "iPresentTotalNum").Display(this.iLiveTotalNum, "iLiveTotalNum").Display(this.sCacheId, "sCacheId").Display(this.vPresenterRecommend, "vPresenterRecommend").Display(this.vSSArticleInfo, "vSSArticleInfo").Display(this.iArticleTotalNum, "iArticleTotalNum").Display(this.sTraceId, "sTraceId");
        }

        public bool bGetSearchResult
        {
            get
            {
                return this._bGetSearchResult;
            }
            set
            {
                this._bGetSearchResult = value;
            }
        }

        /// <summary>
        /// The list properties have no initializer. They are null on a new instance and stay null
        /// after ReadFrom when their tag is absent.
        /// </summary>
        public List<SSGameInfo> vGameInfo { get; set; }

        public List<SSPresenterInfo> vPresenterInfo { get; set; }

        public List<LiveChannelInfo> vSubChannelInfo { get; set; }

        public List<LiveChannelInfo> vRecommendInfo { get; set; }

        public List<string> vPresenterMatchWord { get; set; }

        public List<string> vSubChannelMatchWord { get; set; }

        public int iPresentTotalNum
        {
            get
            {
                return this._iPresentTotalNum;
            }
            set
            {
                this._iPresentTotalNum = value;
            }
        }

        public int iLiveTotalNum
        {
            get
            {
                return this._iLiveTotalNum;
            }
            set
            {
                this._iLiveTotalNum = value;
            }
        }

        public string sCacheId
        {
            get
            {
                return this._sCacheId;
            }
            set
            {
                this._sCacheId = value;
            }
        }

        public List<SSPresenterInfo> vPresenterRecommend { get; set; }

        public List<SSArticleInfo> vSSArticleInfo { get; set; }

        public int iArticleTotalNum
        {
            get
            {
                return this._iArticleTotalNum;
            }
            set
            {
                this._iArticleTotalNum = value;
            }
        }

        public string sTraceId
        {
            get
            {
                return this._sTraceId;
            }
            set
            {
                this._sTraceId = value;
            }
        }

        /// <summary>
        /// Only the scalar and string fields get explicit defaults: false, 0 and empty strings.
        /// </summary>
        private bool _bGetSearchResult = false;

        private int _iPresentTotalNum = 0;

        private int _iLiveTotalNum = 0;

        private string _sCacheId = "";

        private int _iArticleTotalNum = 0;

        private string _sTraceId = "";
    }

    /// <summary>
    /// Groups compile-time constants: three negative Redis error codes and one string. Being
    /// internal, they are visible only within this assembly.
    /// </summary>
    internal class Const
    {
        /// <summary>
        /// C# const values are copied into calling code at compile time, so changing one requires
        /// rebuilding every caller. The three codes run -100, -101 and -102.
        /// </summary>
        public const int REDIS_CONNECT_FAIL = -100;

        public const int REDIS_COMMAND_FAIL = -101;

        public const int REDIS_RECORD_NOT_EXIST = -102;

        public const string UTSMD5KEY = "UTS_MD5_KEY_PLACEHOLDER";
    }

    /// <summary>
    /// Request with a UserId at tag 0 and a long at tag 1. The property is spelled lUId here, and
    /// Display labels it the same way.
    /// </summary>
    public sealed class LiveAnnouncementFetchReq : Wup.Jce.JceStruct
    {
        public LiveAnnouncementFetchReq()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lUId, 1);
        }

        /// <summary>
        /// Same optional-read rule as the other requests: lUId stays 0 if tag 1 is missing from a
        /// fresh instance's input.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            this.lUId = _is.Read(this.lUId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId").Display(this.lUId, "lUId");
        }

        public ZENTERIX.UserId tId { get; set; }

        public long lUId
        {
            get
            {
                return this._lUId;
            }
            set
            {
                this._lUId = value;
            }
        }

        private long _lUId = 0L;
    }

    /// <summary>
    /// Response holding one string at tag 0 that starts empty.
    /// </summary>
    public sealed class LiveAnnouncementFetchRsp : Wup.Jce.JceStruct
    {
        public LiveAnnouncementFetchRsp()
        {
        }

        /// <summary>
        /// Writes a single string field. The payload carries nothing besides tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sLiveAnnouncement, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // If tag 0 is absent, sLiveAnnouncement keeps its prior value, which is the empty
            // string on a new instance rather than null.
            this.sLiveAnnouncement = _is.Read(this.sLiveAnnouncement, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sLiveAnnouncement, "sLiveAnnouncement");
        }

        public string sLiveAnnouncement
        {
            get
            {
                return this._sLiveAnnouncement;
            }
            set
            {
                this._sLiveAnnouncement = value;
            }
        }

        private string _sLiveAnnouncement = "";
    }
}
