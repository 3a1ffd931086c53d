/*
 * Defines Jce wire structs for requests, responses and notifications, each built the same way.
 * Scalar values sit in private backing fields that start at "", 0 or false. Nested structs sit in
 * auto-properties that start null. WriteTo emits every value under a fixed numeric tag, and
 * ReadFrom asks for the same tags in the same ascending order. Display appends a labeled dump of
 * the fields to a StringBuilder through JceDisplayer. Every read passes the current value as its
 * default with required set to false, so a tag missing from the input leaves that field as it was.
 */
using ZENTERIX;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Response carrying one string at tag 0; because the backing field starts as "", a freshly
    /// built instance writes an empty string rather than a null.
    /// </summary>
    public sealed class PublishOrderInvitationRsp : Wup.Jce.JceStruct
    {
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        /// <summary>
        /// Tag 0 here must match the tag ReadFrom asks for; renumbering it on one side only means
        /// the peer no longer finds the message.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
        }

        /// <summary>
        /// The current sMessage is passed as the default with required false, so an input without
        /// tag 0 leaves the value untouched, for example "" on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
        }

        /// <summary>
        /// JceDisplayer appends the value labeled with its name at nesting depth _level; the label
        /// is only for the dump and plays no part in the wire format.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }

        /// <summary>
        /// Initialized to "" so the getter never returns null before a set or a read.
        /// </summary>
        string _sMessage = "";
    }

    /// <summary>
    /// Six scalar values on tags 0 to 5: a long at tag 0 followed by five ints. All are plain
    /// numbers that the struct stores and passes along without checking.
    /// </summary>
    public sealed class RelationItem : Wup.Jce.JceStruct
    {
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

        public int iRelation
        {
            get
            {
                return _iRelation;
            }
            set
            {
                _iRelation = value;
            }
        }

        public int iSubscribeToTime
        {
            get
            {
                return _iSubscribeToTime;
            }
            set
            {
                _iSubscribeToTime = value;
            }
        }

        public int iSubscribeFromTime
        {
            get
            {
                return _iSubscribeFromTime;
            }
            set
            {
                _iSubscribeFromTime = value;
            }
        }

        public int iBlackTime
        {
            get
            {
                return _iBlackTime;
            }
            set
            {
                _iBlackTime = value;
            }
        }

        public int iModifyTime
        {
            get
            {
                return _iModifyTime;
            }
            set
            {
                _iModifyTime = value;
            }
        }

        /// <summary>
        /// Writes lUid first and then the five ints in tag order; a value added later needs the
        /// next free tag, 6, in WriteTo, ReadFrom and Display alike.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iRelation, 1);
            _os.Write(iSubscribeToTime, 2);
            _os.Write(iSubscribeFromTime, 3);
            _os.Write(iBlackTime, 4);
            _os.Write(iModifyTime, 5);
        }

        /// <summary>
        /// Each read falls back to the field's current value. For example, an input holding only
        /// tags 0 and 1 sets lUid and iRelation, while iSubscribeToTime through iModifyTime keep
        /// their prior values, which are 0 on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            iRelation = _is.Read(iRelation, 1, false);
            iSubscribeToTime = _is.Read(iSubscribeToTime, 2, false);
            iSubscribeFromTime = _is.Read(iSubscribeFromTime, 3, false);
            iBlackTime = _is.Read(iBlackTime, 4, false);
            iModifyTime = _is.Read(iModifyTime, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(iRelation, "iRelation");
            _ds.Display(iSubscribeToTime, "iSubscribeToTime");
            _ds.Display(iSubscribeFromTime, "iSubscribeFromTime");
            _ds.Display(iBlackTime, "iBlackTime");
            _ds.Display(iModifyTime, "iModifyTime");
        }

        /// <summary>
        /// All backing fields start at zero, so an instance that is never read from writes six zero
        /// values.
        /// </summary>
        long _lUid = 0L;
        int _iRelation = 0;
        int _iSubscribeToTime = 0;
        int _iSubscribeFromTime = 0;
        int _iBlackTime = 0;
        int _iModifyTime = 0;
    }

    /// <summary>
    /// Request pairing a nested UserId at tag 0 with an announcement string at tag 1.
    /// </summary>
    public sealed class SetMakeFriendsAnnouncementReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Auto-property with no initializer, so it is null until a caller sets it or ReadFrom
        /// assigns it.
        /// </summary>
        public global::ZENTERIX.UserId tId { get; set; }

        public string sAnnouncement
        {
            get
            {
                return _sAnnouncement;
            }
            set
            {
                _sAnnouncement = value;
            }
        }

        /// <summary>
        /// The nested struct goes out as a single tagged value at tag 0, ahead of the string at tag
        /// 1, matching the order ReadFrom uses.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sAnnouncement, 1, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The existing tId is handed to Read<UserId> as its default and the result is cast
            // back to UserId; on a fresh instance that default is the null left by the
            // auto-property.
            tId = (global::ZENTERIX.UserId)_is.Read<global::ZENTERIX.UserId>(tId, 0, false);
            sAnnouncement = _is.Read(sAnnouncement, 1, false);
        }

        /// <summary>
        /// The nested UserId goes through the generic Display overload, which nests its own fields
        /// beneath this level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<global::ZENTERIX.UserId>(tId, "tId");
            _ds.Display(sAnnouncement, "sAnnouncement");
        }

        /// <summary>
        /// Starts as "" so the announcement is never null before it is set or read.
        /// </summary>
        string _sAnnouncement = "";
    }

    /// <summary>
    /// Same wire shape as the other single-message responses: one string at tag 0 that defaults to
    /// "".
    /// </summary>
    public sealed class SetMakeFriendsAnnouncementRsp : Wup.Jce.JceStruct
    {
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        /// <summary>
        /// Writes only tag 0; nothing else travels with this response.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
        }

        /// <summary>
        /// An input lacking tag 0 keeps whatever sMessage already held.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
        }

        /// <summary>
        /// Labels the single field for a debug dump.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }

        string _sMessage = "";
    }

    /// <summary>
    /// Article record on tags 0 to 4: an int at tag 0, three strings at tags 1 to 3 and a long at
    /// tag 4.
    /// </summary>
    public sealed class SSArticleInfo : Wup.Jce.JceStruct
    {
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

        public string sTag
        {
            get
            {
                return _sTag;
            }
            set
            {
                _sTag = value;
            }
        }

        public long lCreateTime
        {
            get
            {
                return _lCreateTime;
            }
            set
            {
                _lCreateTime = value;
            }
        }

        /// <summary>
        /// The numeric kind of each value is fixed by its property type, so changing id to a long
        /// or lCreateTime to an int changes what the peer receives at that tag.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(id, 0);
            _os.Write(sTitle, 1, false);
            _os.Write(sUrl, 2, false);
            _os.Write(sTag, 3, false);
            _os.Write(lCreateTime, 4);
        }

        /// <summary>
        /// Reads back tags 0 to 4 in the same order WriteTo wrote them, each defaulting to the
        /// field's present value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            id = _is.Read(id, 0, false);
            sTitle = _is.Read(sTitle, 1, false);
            sUrl = _is.Read(sUrl, 2, false);
            sTag = _is.Read(sTag, 3, false);
            lCreateTime = _is.Read(lCreateTime, 4, false);
        }

        /// <summary>
        /// Dump order follows the tag order, which makes the output easy to match against the wire
        /// layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(id, "id");
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sUrl, "sUrl");
            _ds.Display(sTag, "sTag");
            _ds.Display(lCreateTime, "lCreateTime");
        }

        /// <summary>
        /// The three strings start as "" and the numbers as zero, so a default instance writes no
        /// null strings.
        /// </summary>
        int _id = 0;
        string _sTitle = "";
        string _sUrl = "";
        string _sTag = "";
        long _lCreateTime = 0L;
    }

    /// <summary>
    /// Game entry with a string at tag 0, three ints at tags 1 to 3 and a string at tag 4. The tags
    /// follow declaration order rather than being grouped by type.
    /// </summary>
    public sealed class SSGameInfo : Wup.Jce.JceStruct
    {
        public string sGameName
        {
            get
            {
                return _sGameName;
            }
            set
            {
                _sGameName = value;
            }
        }

        public int iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                _iGameId = value;
            }
        }

        public int iLiveCount
        {
            get
            {
                return _iLiveCount;
            }
            set
            {
                _iLiveCount = value;
            }
        }

        public int iAudiences
        {
            get
            {
                return _iAudiences;
            }
            set
            {
                _iAudiences = value;
            }
        }

        public string sImgUrl
        {
            get
            {
                return _sImgUrl;
            }
            set
            {
                _sImgUrl = value;
            }
        }

        /// <summary>
        /// sGameName comes before iGameId on the wire, so tag 0 is the name and tag 1 the id.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sGameName, 0, false);
            _os.Write(iGameId, 1);
            _os.Write(iLiveCount, 2);
            _os.Write(iAudiences, 3);
            _os.Write(sImgUrl, 4, false);
        }

        /// <summary>
        /// Each tag falls back to the current value. For example, reading an input without tag 3
        /// leaves iAudiences at 0 on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sGameName = _is.Read(sGameName, 0, false);
            iGameId = _is.Read(iGameId, 1, false);
            iLiveCount = _is.Read(iLiveCount, 2, false);
            iAudiences = _is.Read(iAudiences, 3, false);
            sImgUrl = _is.Read(sImgUrl, 4, false);
        }

        /// <summary>
        /// Dumps the five values in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sGameName, "sGameName");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(iLiveCount, "iLiveCount");
            _ds.Display(iAudiences, "iAudiences");
            _ds.Display(sImgUrl, "sImgUrl");
        }

        /// <summary>
        /// Defaults of "" and 0 keep a never-read instance writable without null strings.
        /// </summary>
        string _sGameName = "";
        int _iGameId = 0;
        int _iLiveCount = 0;
        int _iAudiences = 0;
        string _sImgUrl = "";
    }

    /// <summary>
    /// The largest struct in the file, holding 28 values on contiguous tags 0 through 27. All but
    /// tTag use backing fields with "", 0 or false defaults.
    /// </summary>
    public sealed class SSPresenterInfo : Wup.Jce.JceStruct
    {
        public long lPresenterId
        {
            get
            {
                return _lPresenterId;
            }
            set
            {
                _lPresenterId = value;
            }
        }

        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }

        public long lSubscribe
        {
            get
            {
                return _lSubscribe;
            }
            set
            {
                _lSubscribe = value;
            }
        }

        public bool bLive
        {
            get
            {
                return _bLive;
            }
            set
            {
                _bLive = value;
            }
        }

        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                _lTid = value;
            }
        }

        public long lSTid
        {
            get
            {
                return _lSTid;
            }
            set
            {
                _lSTid = value;
            }
        }

        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                _lSid = value;
            }
        }

        public string sSidName
        {
            get
            {
                return _sSidName;
            }
            set
            {
                _sSidName = value;
            }
        }

        /// <summary>
        /// The only nested struct here and the only auto-property, so unlike its neighbours it
        /// starts null rather than with a default value.
        /// </summary>
        public global::ZENTERIX.MSProfileTag tTag { get; set; }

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

        public string sLiveIntro
        {
            get
            {
                return _sLiveIntro;
            }
            set
            {
                _sLiveIntro = value;
            }
        }

        public int iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                _iGameId = value;
            }
        }

        public string sGameName
        {
            get
            {
                return _sGameName;
            }
            set
            {
                _sGameName = value;
            }
        }

        public long lAttendeeCount
        {
            get
            {
                return _lAttendeeCount;
            }
            set
            {
                _lAttendeeCount = value;
            }
        }

        public string sSimpleNick
        {
            get
            {
                return _sSimpleNick;
            }
            set
            {
                _sSimpleNick = value;
            }
        }

        public int iSourceType
        {
            get
            {
                return _iSourceType;
            }
            set
            {
                _iSourceType = value;
            }
        }

        public int iScreenType
        {
            get
            {
                return _iScreenType;
            }
            set
            {
                _iScreenType = value;
            }
        }

        public long lImid
        {
            get
            {
                return _lImid;
            }
            set
            {
                _lImid = value;
            }
        }

        public string sPrivateHost
        {
            get
            {
                return _sPrivateHost;
            }
            set
            {
                _sPrivateHost = value;
            }
        }

        public int iSortIdx
        {
            get
            {
                return _iSortIdx;
            }
            set
            {
                _iSortIdx = value;
            }
        }

        public long lLiveCompatibleFlag
        {
            get
            {
                return _lLiveCompatibleFlag;
            }
            set
            {
                _lLiveCompatibleFlag = value;
            }
        }

        public int iAid
        {
            get
            {
                return _iAid;
            }
            set
            {
                _iAid = value;
            }
        }

        public int iRecLiveTime
        {
            get
            {
                return _iRecLiveTime;
            }
            set
            {
                _iRecLiveTime = value;
            }
        }

        public string sRecGameName
        {
            get
            {
                return _sRecGameName;
            }
            set
            {
                _sRecGameName = value;
            }
        }

        public int iLevel
        {
            get
            {
                return _iLevel;
            }
            set
            {
                _iLevel = value;
            }
        }

        public string sRecommendedText
        {
            get
            {
                return _sRecommendedText;
            }
            set
            {
                _sRecommendedText = value;
            }
        }
        public int iRoomId
        {
            get
            {
                return _iRoomId;
            }
            set
            {
                _iRoomId = value;
            }
        }
        public int iRoomIdWb
        {
            get
            {
                return _iRoomIdWb;
            }
            set
            {
                _iRoomIdWb = value;
            }
        }

        /// <summary>
        /// Tags run 0 to 27 without gaps and follow declaration order. A new value should take tag
        /// 28 and be added in WriteTo, ReadFrom and Display together.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPresenterId, 0);
            _os.Write(sNickName, 1, false);
            _os.Write(lSubscribe, 2);
            _os.Write(bLive, 3);
            _os.Write(lTid, 4);
            _os.Write(lSTid, 5);
            _os.Write(lSid, 6);
            _os.Write(sSidName, 7, false);
            _os.Write(tTag, 8);
            _os.Write(sAvatarUrl, 9, false);
            _os.Write(sLiveIntro, 10, false);
            _os.Write(iGameId, 11);
            _os.Write(sGameName, 12, false);
            _os.Write(lAttendeeCount, 13);
            _os.Write(sSimpleNick, 14, false);
            _os.Write(iSourceType, 15);
            _os.Write(iScreenType, 16);
            _os.Write(lImid, 17);
            _os.Write(sPrivateHost, 18, false);
            _os.Write(iSortIdx, 19);
            _os.Write(lLiveCompatibleFlag, 20);
            _os.Write(iAid, 21);
            _os.Write(iRecLiveTime, 22);
            _os.Write(sRecGameName, 23, false);
            _os.Write(iLevel, 24);
            _os.Write(sRecommendedText, 25, false);
            _os.Write(iRoomId, 26);
            _os.Write(iRoomIdWb, 27);
        }

        /// <summary>
        /// Every read is optional and falls back to the field's current value. For example, an
        /// input that stops after tag 25 fills everything up to sRecommendedText and leaves iRoomId
        /// and iRoomIdWb at their prior values, 0 on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPresenterId = _is.Read(lPresenterId, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            lSubscribe = _is.Read(lSubscribe, 2, false);
            // bLive travels as a bool at tag 3 and defaults to the current value, false on a fresh
            // instance.
            bLive = _is.Read(bLive, 3, false);
            lTid = _is.Read(lTid, 4, false);
            lSTid = _is.Read(lSTid, 5, false);
            lSid = _is.Read(lSid, 6, false);
            sSidName = _is.Read(sSidName, 7, false);
            // tTag is passed as the default to Read<MSProfileTag> and the result is cast back; on
            // an instance that never had tTag set, that default is null.
            tTag = (global::ZENTERIX.MSProfileTag)_is.Read<global::ZENTERIX.MSProfileTag>(tTag, 8, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 9, false);
            sLiveIntro = _is.Read(sLiveIntro, 10, false);
            iGameId = _is.Read(iGameId, 11, false);
            sGameName = _is.Read(sGameName, 12, false);
            lAttendeeCount = _is.Read(lAttendeeCount, 13, false);
            sSimpleNick = _is.Read(sSimpleNick, 14, false);
            iSourceType = _is.Read(iSourceType, 15, false);
            iScreenType = _is.Read(iScreenType, 16, false);
            lImid = _is.Read(lImid, 17, false);
            sPrivateHost = _is.Read(sPrivateHost, 18, false);
            iSortIdx = _is.Read(iSortIdx, 19, false);
            lLiveCompatibleFlag = _is.Read(lLiveCompatibleFlag, 20, false);
            iAid = _is.Read(iAid, 21, false);
            iRecLiveTime = _is.Read(iRecLiveTime, 22, false);
            sRecGameName = _is.Read(sRecGameName, 23, false);
            iLevel = _is.Read(iLevel, 24, false);
            sRecommendedText = _is.Read(sRecommendedText, 25, false);
            iRoomId = _is.Read(iRoomId, 26, false);
            iRoomIdWb = _is.Read(iRoomIdWb, 27, false);
        }

        /// <summary>
        /// Lists all 28 values in tag order, with tTag going through the generic overload so its
        /// own fields nest beneath it.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPresenterId, "lPresenterId");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(lSubscribe, "lSubscribe");
            _ds.Display(bLive, "bLive");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSTid, "lSTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(sSidName, "sSidName");
            _ds.Display<global::ZENTERIX.MSProfileTag>(tTag, "tTag");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(sLiveIntro, "sLiveIntro");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(sGameName, "sGameName");
            _ds.Display(lAttendeeCount, "lAttendeeCount");
            _ds.Display(sSimpleNick, "sSimpleNick");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(iScreenType, "iScreenType");
            _ds.Display(lImid, "lImid");
            _ds.Display(sPrivateHost, "sPrivateHost");
            _ds.Display(iSortIdx, "iSortIdx");
            _ds.Display(lLiveCompatibleFlag, "lLiveCompatibleFlag");
            _ds.Display(iAid, "iAid");
            _ds.Display(iRecLiveTime, "iRecLiveTime");
            _ds.Display(sRecGameName, "sRecGameName");
            _ds.Display(iLevel, "iLevel");
            _ds.Display(sRecommendedText, "sRecommendedText");
            _ds.Display(iRoomId, "iRoomId");
            _ds.Display(iRoomIdWb, "iRoomIdWb");
        }

        /// <summary>
        /// Backing fields appear in the same order as the tags; tTag has none because it is an
        /// auto-property.
        /// </summary>
        long _lPresenterId = 0L;
        string _sNickName = "";
        long _lSubscribe = 0L;
        bool _bLive = false;
        long _lTid = 0L;
        long _lSTid = 0L;
        long _lSid = 0L;
        string _sSidName = "";
        string _sAvatarUrl = "";
        string _sLiveIntro = "";
        int _iGameId = 0;
        string _sGameName = "";
        long _lAttendeeCount = 0L;
        string _sSimpleNick = "";
        int _iSourceType = 0;
        int _iScreenType = 0;
        long _lImid = 0L;
        string _sPrivateHost = "";
        int _iSortIdx = 0;
        long _lLiveCompatibleFlag = 0L;
        int _iAid = 0;
        int _iRecLiveTime = 0;
        string _sRecGameName = "";
        int _iLevel = 0;
        string _sRecommendedText = "";
        int _iRoomId = 0;
        int _iRoomIdWb = 0;
    }

    public sealed partial class StartMakeFriendsPKReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Nested UserId at tag 0, null until set or read, the same as in the other requests in
        /// this file.
        /// </summary>
        public global::ZENTERIX.UserId tId { get; set; }

        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Writes three tags: tId at 0, lPid at 1 and iDuration at 2.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iDuration, 2);
        }

        /// <summary>
        /// Reads tags 0 to 2 in write order; each keeps its current value when the input lacks that
        /// tag.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (global::ZENTERIX.UserId)_is.Read<global::ZENTERIX.UserId>(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iDuration = _is.Read(iDuration, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<global::ZENTERIX.UserId>(tId, "tId");
            _ds.Display(lPid, "lPid");
        }

        /// <summary>
        /// Starts at 0, which is what goes out at tag 1 if lPid is never assigned.
        /// </summary>
        long _lPid = 0L;
    }

    /// <summary>
    /// Response with a string at tag 0 and a nested MakeFriendsPKInfo at tag 1; the nested value
    /// starts null because its property has no initializer.
    /// </summary>
    public sealed class StartMakeFriendsPKRsp : Wup.Jce.JceStruct
    {
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        public global::ZENTERIX.MakeFriendsPKInfo tPKInfo { get; set; }

        /// <summary>
        /// The message precedes the nested struct, matching the order ReadFrom reads them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
            _os.Write(tPKInfo, 1);
        }

        /// <summary>
        /// tPKInfo is handed in as the default for Read&lt;MakeFriendsPKInfo&gt;, so a response
        /// without tag 1 keeps the prior tPKInfo.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            tPKInfo = (global::ZENTERIX.MakeFriendsPKInfo)_is.Read<global::ZENTERIX.MakeFriendsPKInfo>(tPKInfo, 1, false);
        }

        /// <summary>
        /// The nested struct is dumped through the generic overload beneath the message line.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display<global::ZENTERIX.MakeFriendsPKInfo>(tPKInfo, "tPKInfo");
        }

        string _sMessage = "";
    }

    /// <summary>
    /// Shares tags 0 and 1 with StartMakeFriendsPKReq (tId and lPid) but writes nothing at tag 2.
    /// </summary>
    public sealed class StopMakeFriendsPKReq : Wup.Jce.JceStruct
    {
        public global::ZENTERIX.UserId tId { get; set; }

        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Writes tId at tag 0 and lPid at tag 1 in that order.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }

        /// <summary>
        /// Both reads default to the current values, so an input without tag 1 leaves lPid at 0 on
        /// a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (global::ZENTERIX.UserId)_is.Read<global::ZENTERIX.UserId>(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<global::ZENTERIX.UserId>(tId, "tId");
            _ds.Display(lPid, "lPid");
        }

        long _lPid = 0L;
    }

    /// <summary>
    /// Same wire layout as StartMakeFriendsPKRsp: a message at tag 0 and a MakeFriendsPKInfo at tag
    /// 1.
    /// </summary>
    public sealed class StopMakeFriendsPKRsp : Wup.Jce.JceStruct
    {
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        public global::ZENTERIX.MakeFriendsPKInfo tPKInfo { get; set; }

        /// <summary>
        /// Order and tags match ReadFrom below; a change to one must be made in the other.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
            _os.Write(tPKInfo, 1);
        }

        /// <summary>
        /// Missing tags leave sMessage and tPKInfo as they were.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            tPKInfo = (global::ZENTERIX.MakeFriendsPKInfo)_is.Read<global::ZENTERIX.MakeFriendsPKInfo>(tPKInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display<global::ZENTERIX.MakeFriendsPKInfo>(tPKInfo, "tPKInfo");
        }

        string _sMessage = "";
    }

    /// <summary>
    /// Request with the caller's UserId at tag 0 and a presenter uid as a long at tag 1.
    /// </summary>
    public sealed class StopOrderInvitationReq : Wup.Jce.JceStruct
    {
        public global::ZENTERIX.UserId tId { get; set; }

        public long lPresenterUid
        {
            get
            {
                return _lPresenterUid;
            }
            set
            {
                _lPresenterUid = value;
            }
        }

        /// <summary>
        /// tId must be set before writing if the peer needs it, because the auto-property starts
        /// null.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPresenterUid, 1);
        }

        /// <summary>
        /// lPresenterUid falls back to its current value, 0 on a fresh instance, when tag 1 is
        /// absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (global::ZENTERIX.UserId)_is.Read<global::ZENTERIX.UserId>(tId, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<global::ZENTERIX.UserId>(tId, "tId");
            _ds.Display(lPresenterUid, "lPresenterUid");
        }

        /// <summary>
        /// Zero default so the request always has a value to write at tag 1.
        /// </summary>
        long _lPresenterUid = 0L;
    }

    /// <summary>
    /// Single-message response with a string at tag 0 defaulting to "".
    /// </summary>
    public sealed class StopOrderInvitationRsp : Wup.Jce.JceStruct
    {
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        /// <summary>
        /// Writes only the message at tag 0.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
        }

        /// <summary>
        /// Leaves sMessage unchanged when tag 0 is absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }

        string _sMessage = "";
    }

    /// <summary>
    /// Request made only of two nested structs, UserId at tag 0 and Activity at tag 1. It has no
    /// backing fields, and both properties start null.
    /// </summary>
    public sealed class SubscribedCountReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Declared with the short name UserId, which resolves through the enclosing namespace to
        /// the same ZENTERIX.UserId the other requests spell with global::.
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// Activity at tag 1 here, while SubscribedCountResp and SubscribeInfoNotify carry Activity
        /// at tag 0.
        /// </summary>
        public global::ZENTERIX.Activity tTo { get; set; }

        /// <summary>
        /// Writes tId then tTo; both are whatever the caller assigned, possibly still null.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(tTo, 1);
        }

        /// <summary>
        /// Each nested value is read with the current property as its default and cast back to its
        /// own type.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (global::ZENTERIX.UserId)_is.Read<global::ZENTERIX.UserId>(tId, 0, false);
            tTo = (global::ZENTERIX.Activity)_is.Read<global::ZENTERIX.Activity>(tTo, 1, false);
        }

        /// <summary>
        /// Both nested values are dumped through the generic overload, so their fields appear
        /// nested under these labels.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<global::ZENTERIX.UserId>(tId, "tId");
            _ds.Display<global::ZENTERIX.Activity>(tTo, "tTo");
        }
    }

    /// <summary>
    /// Response with an Activity at tag 0 and an int count at tag 1.
    /// </summary>
    public sealed class SubscribedCountResp : Wup.Jce.JceStruct
    {
        public global::ZENTERIX.Activity tTo { get; set; }

        public int iCount
        {
            get
            {
                return _iCount;
            }
            set
            {
                _iCount = value;
            }
        }

        /// <summary>
        /// tTo moves to tag 0 in this response, so request and response must each be read with
        /// their own struct and not swapped.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tTo, 0);
            _os.Write(iCount, 1);
        }

        /// <summary>
        /// iCount falls back to its current value, 0 on a new instance, when tag 1 is missing.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tTo = (global::ZENTERIX.Activity)_is.Read<global::ZENTERIX.Activity>(tTo, 0, false);
            iCount = _is.Read(iCount, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<global::ZENTERIX.Activity>(tTo, "tTo");
            _ds.Display(iCount, "iCount");
        }

        /// <summary>
        /// Zero default written when no count has been assigned.
        /// </summary>
        int _iCount = 0;
    }


    /// <summary>
    /// Notification with the same wire layout as SubscribedCountResp: an Activity at tag 0 and an
    /// int at tag 1, though the int property here is named iToCount.
    /// </summary>
    public sealed class SubscribeInfoNotify : Wup.Jce.JceStruct
    {
        public global::ZENTERIX.Activity tTo { get; set; }

        public int iToCount
        {
            get
            {
                return _iToCount;
            }
            set
            {
                _iToCount = value;
            }
        }

        /// <summary>
        /// Tag numbers and value kinds match SubscribedCountResp.WriteTo one for one.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tTo, 0);
            _os.Write(iToCount, 1);
        }

        /// <summary>
        /// Reads tTo then iToCount, each defaulting to its present value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tTo = (global::ZENTERIX.Activity)_is.Read<global::ZENTERIX.Activity>(tTo, 0, false);
            iToCount = _is.Read(iToCount, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<global::ZENTERIX.Activity>(tTo, "tTo");
            _ds.Display(iToCount, "iToCount");
        }

        /// <summary>
        /// Starts at 0 until a value is set or read.
        /// </summary>
        int _iToCount = 0;
    }

    /// <summary>
    /// Request carrying a UserId at tag 0, a long session id at tag 1 and an int action at tag 2.
    /// </summary>
    public sealed class TakeOverLiveMeetingRoomReq : Wup.Jce.JceStruct
    {
        public global::ZENTERIX.UserId tId { get; set; }

        public long lSessionId
        {
            get
            {
                return _lSessionId;
            }
            set
            {
                _lSessionId = value;
            }
        }

        public int iAction
        {
            get
            {
                return _iAction;
            }
            set
            {
                _iAction = value;
            }
        }

        /// <summary>
        /// Writes the three values in tag order 0, 1, 2.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lSessionId, 1);
            _os.Write(iAction, 2);
        }

        /// <summary>
        /// An input holding only tags 0 and 1 leaves iAction at its prior value, 0 on a fresh
        /// instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (global::ZENTERIX.UserId)_is.Read<global::ZENTERIX.UserId>(tId, 0, false);
            lSessionId = _is.Read(lSessionId, 1, false);
            iAction = _is.Read(iAction, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<global::ZENTERIX.UserId>(tId, "tId");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(iAction, "iAction");
        }

        /// <summary>
        /// Both scalar fields default to zero, which is what gets written if they are never set.
        /// </summary>
        long _lSessionId = 0L;
        int _iAction = 0;
    }

    /// <summary>
    /// Response bundling a message at tag 0, a long at tag 1 and two nested structs at tags 2 and
    /// 3. The two nested values start null.
    /// </summary>
    public sealed class TakeOverLiveMeetingRoomRsp : Wup.Jce.JceStruct
    {
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }
        public long lNewSessionId
        {
            get
            {
                return _lNewSessionId;
            }
            set
            {
                _lNewSessionId = value;
            }
        }

        public global::ZENTERIX.BeginLiveReq tBeginLiveReq { get; set; }

        public global::ZENTERIX.BeginLiveRsp tBeginLiveRsp { get; set; }

        /// <summary>
        /// The nested BeginLiveReq and BeginLiveRsp each travel as one tagged value, after the two
        /// scalars.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
            _os.Write(lNewSessionId, 1);
            _os.Write(tBeginLiveReq, 2);
            _os.Write(tBeginLiveRsp, 3);
        }

        /// <summary>
        /// Each of the four reads defaults to the current value. For example, an input with only
        /// tags 0 and 1 sets the message and lNewSessionId and leaves tBeginLiveReq and
        /// tBeginLiveRsp as they were, null on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            lNewSessionId = _is.Read(lNewSessionId, 1, false);
            tBeginLiveReq = (global::ZENTERIX.BeginLiveReq)_is.Read<global::ZENTERIX.BeginLiveReq>(tBeginLiveReq, 2, false);
            tBeginLiveRsp = (global::ZENTERIX.BeginLiveRsp)_is.Read<global::ZENTERIX.BeginLiveRsp>(tBeginLiveRsp, 3, false);
        }

        /// <summary>
        /// Scalars are dumped first, then the two nested structs beneath them through the generic
        /// overload.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(lNewSessionId, "lNewSessionId");
            _ds.Display<global::ZENTERIX.BeginLiveReq>(tBeginLiveReq, "tBeginLiveReq");
            _ds.Display<global::ZENTERIX.BeginLiveRsp>(tBeginLiveRsp, "tBeginLiveRsp");
        }

        /// <summary>
        /// Defaults of "" and 0 for the two scalar values; the nested structs have no backing
        /// fields.
        /// </summary>
        string _sMessage = "";
        long _lNewSessionId = 0L;
    }

    /// <summary>
    /// Starts like TakeOverLiveMeetingRoomReq, but lToUid sits at tag 2, which pushes iAction to
    /// tag 3.
    /// </summary>
    public sealed class TransferLiveMeetingRoomReq : Wup.Jce.JceStruct
    {
        public global::ZENTERIX.UserId tId { get; set; }

        public long lSessionId
        {
            get
            {
                return _lSessionId;
            }
            set
            {
                _lSessionId = value;
            }
        }

        public long lToUid
        {
            get
            {
                return _lToUid;
            }
            set
            {
                _lToUid = value;
            }
        }

        public int iAction
        {
            get
            {
                return _iAction;
            }
            set
            {
                _iAction = value;
            }
        }

        /// <summary>
        /// Because iAction is at tag 3 here and at tag 2 in TakeOverLiveMeetingRoomReq, the two
        /// requests are not interchangeable on the wire.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lSessionId, 1);
            _os.Write(lToUid, 2);
            _os.Write(iAction, 3);
        }

        /// <summary>
        /// Reads tags 0 to 3 in write order, each falling back to the field's current value when
        /// absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (global::ZENTERIX.UserId)_is.Read<global::ZENTERIX.UserId>(tId, 0, false);
            lSessionId = _is.Read(lSessionId, 1, false);
            lToUid = _is.Read(lToUid, 2, false);
            iAction = _is.Read(iAction, 3, false);
        }

        /// <summary>
        /// Dumps the four values in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<global::ZENTERIX.UserId>(tId, "tId");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(lToUid, "lToUid");
            _ds.Display(iAction, "iAction");
        }

        /// <summary>
        /// All three scalar fields default to zero until set or read.
        /// </summary>
        long _lSessionId = 0L;
        long _lToUid = 0L;
        int _iAction = 0;
    }
}
