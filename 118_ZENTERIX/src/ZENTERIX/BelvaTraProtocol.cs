/*
 * Defines messages encoded and decoded in the Jce tag-based binary format: requests and responses
 * for audio chat hall and room lookups, live session summaries, presenter verification, cloud game
 * queue and running-game queries, plus the nested room records these responses carry. Each class
 * derives from JceStruct and implements the same three overrides: WriteTo emits every field under
 * a fixed numeric tag, ReadFrom reads those same tags back, and Display prints labelled fields for
 * logging. The hall response nests room-type groups, which nest room entries, which nest owner and
 * presenter records, so one decode fills the whole tree through each nested type's own ReadFrom.
 * Tag numbers are the contract with the peer and must match between WriteTo and ReadFrom of the
 * same class.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Response that wraps a single HYAudioChatRoomInfo under tag 0; all room details, including
    /// the per-user stream list, are encoded inside that nested struct rather than here.
    /// </summary>
    public sealed class GetHYAudioChatRoomInfoRsp : JceStruct
    {
        public HYAudioChatRoomInfo tRoomInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Only one tag is written; the nested struct's own WriteTo supplies its inner tags 0
        /// through 9, so those inner numbers do not collide with tag 0 at this level.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tRoomInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The read is not required and receives the current property value as its fallback, so
            // a body without tag 0 leaves tRoomInfo unchanged, which is null on a freshly
            // constructed instance.
            tRoomInfo = (HYAudioChatRoomInfo)_is.Read<HYAudioChatRoomInfo>(tRoomInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // JceDisplayer appends each field to the caller's StringBuilder at the given nesting
            // level; the string arguments are only labels and have no effect on encoding.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tRoomInfo, "tRoomInfo");
        }
    }

    /// <summary>
    /// Request for the audio hall listing; it carries nothing but the caller's UserId, encoded as a
    /// nested struct under tag 0.
    /// </summary>
    public sealed class GetHYAudioHallInfoReq : JceStruct
    {
        public UserId tId
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Optional read with the current value as fallback, so decoding an empty body leaves
            // tId as it was before the call.
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
        }
    }

    /// <summary>
    /// Hall listing response: a list of room-type groups under tag 0, each group holding its own
    /// list of room entries, giving a two-level tree of HYAudioChatRoomTypeListInfo and
    /// HYAudioChatRoomListInfo.
    /// </summary>
    public sealed class GetHYAudioHallInfoRsp : JceStruct
    {
        public List<HYAudioChatRoomTypeListInfo> vTypeList
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object routes the list through the general Write overload, which encodes
            // it as a list and each element through that element's WriteTo.
            _os.Write((object)vTypeList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The generic read returns an object, hence the cast back to the concrete list type;
            // an absent tag 0 leaves the previous list reference in place.
            vTypeList = (List<HYAudioChatRoomTypeListInfo>)_is.Read<List<HYAudioChatRoomTypeListInfo>>(vTypeList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vTypeList, "vTypeList");
        }
    }

    /// <summary>
    /// Assembly-internal request for the summary of one live session, identified by lLiveId at tag
    /// 1 together with the caller's UserId at tag 0.
    /// </summary>
    internal sealed class GetLiveSummaryReq : JceStruct
    {
        /// <summary>
        /// Starts at 0, so a request built without setting lLiveId sends 0, and decoding a body
        /// that lacks tag 1 also yields 0 on a fresh instance.
        /// </summary>
        private long _lLiveId = 0;
        public UserId tId
        {
            get;
            set;
        }

        public long lLiveId
        {
            get
            {
                return _lLiveId;
            }

            set
            {
                _lLiveId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag 0 for the identity and tag 1 for the id must match the tags used in ReadFrom; if
            // the two methods disagree, each side reads a value under the wrong tag and the fields
            // are mis-assigned or dropped.
            _os.Write(tId, 0);
            _os.Write(lLiveId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lLiveId = _is.Read(lLiveId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lLiveId, "lLiveId");
        }
    }

    /// <summary>
    /// Assembly-internal session summary with eleven fields at tags 0 to 10: seven ints, three
    /// strings (game name, text and jump URL) and one long.
    /// </summary>
    internal sealed class GetLiveSummaryRsp : JceStruct
    {
        /// <summary>
        /// All backing fields start at 0 or the empty string, so any tag missing from a decoded
        /// body leaves a zero or "" value rather than null for that field.
        /// </summary>
        private int _iDuration = 0;
        private int _iPeakViewer = 0;
        private int _iGiftCount = 0;
        private int _iNewFans = 0;
        private int _iLiveShare = 0;
        private int _iVideoShare = 0;
        private string _sGameName = "";
        private int _iInfluenceValue = 0;
        private string _sText = "";
        private string _sJumpUrl = "";
        /// <summary>
        /// A long counterpart at tag 10 beside the int iGiftCount at tag 2; the class treats them
        /// as two independent values and never derives one from the other.
        /// </summary>
        private long _lGiftCount = 0L;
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

        public int iPeakViewer
        {
            get
            {
                return _iPeakViewer;
            }

            set
            {
                _iPeakViewer = value;
            }
        }

        public int iGiftCount
        {
            get
            {
                return _iGiftCount;
            }

            set
            {
                _iGiftCount = value;
            }
        }

        public int iNewFans
        {
            get
            {
                return _iNewFans;
            }

            set
            {
                _iNewFans = value;
            }
        }

        public int iLiveShare
        {
            get
            {
                return _iLiveShare;
            }

            set
            {
                _iLiveShare = value;
            }
        }

        public int iVideoShare
        {
            get
            {
                return _iVideoShare;
            }

            set
            {
                _iVideoShare = value;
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

        public int iInfluenceValue
        {
            get
            {
                return _iInfluenceValue;
            }

            set
            {
                _iInfluenceValue = value;
            }
        }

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

        public string sJumpUrl
        {
            get
            {
                return _sJumpUrl;
            }

            set
            {
                _sJumpUrl = value;
            }
        }

        public long lGiftCount
        {
            get
            {
                return _lGiftCount;
            }

            set
            {
                _lGiftCount = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags follow declaration order with no gaps; adding a field means taking tag 11 in
            // both WriteTo and ReadFrom so the numbering stays identical in both directions.
            _os.Write(iDuration, 0);
            _os.Write(iPeakViewer, 1);
            _os.Write(iGiftCount, 2);
            _os.Write(iNewFans, 3);
            _os.Write(iLiveShare, 4);
            _os.Write(iVideoShare, 5);
            _os.Write(sGameName, 6, false);
            _os.Write(iInfluenceValue, 7);
            _os.Write(sText, 8, false);
            _os.Write(sJumpUrl, 9, false);
            _os.Write(lGiftCount, 10);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional and falls back to the field's current value; for example, a
            // body carrying only tags 0 and 6 on a fresh instance sets iDuration and sGameName and
            // leaves the other nine fields at 0 or "".
            iDuration = _is.Read(iDuration, 0, false);
            iPeakViewer = _is.Read(iPeakViewer, 1, false);
            iGiftCount = _is.Read(iGiftCount, 2, false);
            iNewFans = _is.Read(iNewFans, 3, false);
            iLiveShare = _is.Read(iLiveShare, 4, false);
            iVideoShare = _is.Read(iVideoShare, 5, false);
            sGameName = _is.Read(sGameName, 6, false);
            iInfluenceValue = _is.Read(iInfluenceValue, 7, false);
            sText = _is.Read(sText, 8, false);
            sJumpUrl = _is.Read(sJumpUrl, 9, false);
            lGiftCount = _is.Read(lGiftCount, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Fields are printed in tag order, so the log output lines up with the encoded layout.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iDuration, "iDuration");
            _ds.Display(this.iPeakViewer, "iPeakViewer");
            _ds.Display(this.iGiftCount, "iGiftCount");
            _ds.Display(this.iNewFans, "iNewFans");
            _ds.Display(this.iLiveShare, "iLiveShare");
            _ds.Display(this.iVideoShare, "iVideoShare");
            _ds.Display(this.sGameName, "sGameName");
            _ds.Display(this.iInfluenceValue, "iInfluenceValue");
            _ds.Display(this.sText, "sText");
            _ds.Display(this.sJumpUrl, "sJumpUrl");
            _ds.Display(this.lGiftCount, "lGiftCount");
        }
    }

    /// <summary>
    /// Assembly-internal request about one presenter's verification, keyed by lPresenterUid at tag
    /// 1 with the caller's UserId at tag 0.
    /// </summary>
    internal sealed class GetPresenterVeriInfoReq : JceStruct
    {
        private long _lPresenterUid = 0;
        public UserId tId
        {
            get;
            set;
        }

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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            // The presenter id is a separate long from the identity struct at tag 0; the two are
            // never compared or merged here.
            _os.Write(lPresenterUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPresenterUid, "lPresenterUid");
        }
    }

    /// <summary>
    /// Verification reply with two ints at tags 0 and 4 and three strings at tags 1 to 3; every
    /// field defaults to 0 or "" when its tag is absent.
    /// </summary>
    internal sealed class GetPresenterVeriInfoRsp : JceStruct
    {
        private int _iVerified = 0;
        private string _sVerifiedAvatar = "";
        private string _sPresenterName = "";
        private string _sVerifyUrl = "";
        private int _iIsForceVerify = 0;
        public int iVerified
        {
            get
            {
                return _iVerified;
            }

            set
            {
                _iVerified = value;
            }
        }

        public string sVerifiedAvatar
        {
            get
            {
                return _sVerifiedAvatar;
            }

            set
            {
                _sVerifiedAvatar = value;
            }
        }

        public string sPresenterName
        {
            get
            {
                return _sPresenterName;
            }

            set
            {
                _sPresenterName = value;
            }
        }

        public string sVerifyUrl
        {
            get
            {
                return _sVerifyUrl;
            }

            set
            {
                _sVerifyUrl = value;
            }
        }

        public int iIsForceVerify
        {
            get
            {
                return _iIsForceVerify;
            }

            set
            {
                _iIsForceVerify = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iVerified, 0);
            _os.Write(sVerifiedAvatar, 1, false);
            _os.Write(sPresenterName, 2, false);
            _os.Write(sVerifyUrl, 3, false);
            // iIsForceVerify comes last at tag 4, after the three strings, and ReadFrom reads it
            // at the same position and tag.
            _os.Write(iIsForceVerify, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iVerified = _is.Read(iVerified, 0, false);
            sVerifiedAvatar = _is.Read(sVerifiedAvatar, 1, false);
            sPresenterName = _is.Read(sPresenterName, 2, false);
            sVerifyUrl = _is.Read(sVerifyUrl, 3, false);
            // On a fresh instance a body that stops after tag 3 leaves iIsForceVerify at its
            // default of 0.
            iIsForceVerify = _is.Read(iIsForceVerify, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iVerified, "iVerified");
            _ds.Display(this.sVerifiedAvatar, "sVerifiedAvatar");
            _ds.Display(this.sPresenterName, "sPresenterName");
            _ds.Display(this.sVerifyUrl, "sVerifyUrl");
            _ds.Display(this.iIsForceVerify, "iIsForceVerify");
        }
    }

    /// <summary>
    /// Request for the caller's cloud game queue state: UserId at tag 0, a numeric uid at tag 1 and
    /// a game id string at tag 2.
    /// </summary>
    public sealed class GetUserCloudGameQueueInfoReq : JceStruct
    {
        private long _lUid = 0;
        /// <summary>
        /// Starts as the empty string rather than null, so a request built without setting sGameId
        /// still carries a string value under tag 2.
        /// </summary>
        private string _sGameId = "";
        public UserId tId
        {
            get;
            set;
        }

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

        public string sGameId
        {
            get
            {
                return _sGameId;
            }

            set
            {
                _sGameId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            _os.Write(sGameId, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            // Reads tags in ascending order 0, 1, 2, the same sequence WriteTo uses.
            sGameId = _is.Read(sGameId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sGameId, "sGameId");
        }
    }

    /// <summary>
    /// Queue reply holding two nested structs, push info at tag 0 and game base info at tag 1; both
    /// are auto-properties with no initializer, so they are null until assigned or decoded.
    /// </summary>
    public sealed class GetUserCloudGameQueueInfoRsp : JceStruct
    {
        public CloudGameQueuePushInfo tCloudGameQueuePushInfo
        {
            get;
            set;
        }

        public CloudGameQueueGameBaseInfo tGameBaseInfo
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tCloudGameQueuePushInfo, 0);
            // Writes the two nested structs in tag order; each one's inner tags are scoped inside
            // its own encoding, so they do not clash with tags 0 and 1 here.
            _os.Write(tGameBaseInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The two reads are independent: a body containing only tag 1 fills tGameBaseInfo and
            // leaves tCloudGameQueuePushInfo at its previous value.
            tCloudGameQueuePushInfo = (CloudGameQueuePushInfo)_is.Read<CloudGameQueuePushInfo>(tCloudGameQueuePushInfo, 0, false);
            tGameBaseInfo = (CloudGameQueueGameBaseInfo)_is.Read<CloudGameQueueGameBaseInfo>(tGameBaseInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tCloudGameQueuePushInfo, "tCloudGameQueuePushInfo");
            _ds.Display(this.tGameBaseInfo, "tGameBaseInfo");
        }
    }

    /// <summary>
    /// Request for the game currently running for the caller, with an int at tag 1 next to the
    /// UserId at tag 0.
    /// </summary>
    public sealed class GetUserRunningGameReq : JceStruct
    {
        /// <summary>
        /// The only numeric field in this file that starts at 1 instead of 0, so a request built
        /// without setting it sends 1, and decoding a body without tag 1 on a fresh instance yields
        /// 1, not 0.
        /// </summary>
        private int _iSignalProtocol = 1;
        public UserId tId
        {
            get;
            set;
        }

        public int iSignalProtocol
        {
            get
            {
                return _iSignalProtocol;
            }

            set
            {
                _iSignalProtocol = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iSignalProtocol, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            // Because the fallback is the current value, reading into an instance whose field was
            // changed keeps that changed value when tag 1 is absent, not the initial 1.
            iSignalProtocol = _is.Read(iSignalProtocol, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iSignalProtocol, "iSignalProtocol");
        }
    }

    /// <summary>
    /// Running-game reply with twelve fields at tags 0 to 11: five strings, the UserId, three ints,
    /// a nested CloudGameBaseInfo, a long stream session id and a string-to-string map.
    /// </summary>
    public sealed class GetUserRunningGameRsp : JceStruct
    {
        private string _sMessage = "";
        private string _sGameId = "";
        private string _sServerIP = "";
        private int _iServerPort = 0;
        private string _sRoomId = "";
        private string _sServerHost = "";
        private long _lStreamSessionId = 0L;
        private int _iHeartBeatInterval = 0;
        private int _iIsAvailable = 0;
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

        public string sGameId
        {
            get
            {
                return _sGameId;
            }

            set
            {
                _sGameId = value;
            }
        }

        /// <summary>
        /// Declared among the strings and encoded at tag 2, between sGameId at tag 1 and sServerIP
        /// at tag 3; the tag follows its declared position rather than grouping by type.
        /// </summary>
        public UserId tId
        {
            get;
            set;
        }

        public string sServerIP
        {
            get
            {
                return _sServerIP;
            }

            set
            {
                _sServerIP = value;
            }
        }

        public int iServerPort
        {
            get
            {
                return _iServerPort;
            }

            set
            {
                _iServerPort = value;
            }
        }

        public string sRoomId
        {
            get
            {
                return _sRoomId;
            }

            set
            {
                _sRoomId = value;
            }
        }

        /// <summary>
        /// Nested struct at tag 6 with no initializer, so it is null until assigned or decoded,
        /// unlike the neighbouring string fields that start as "".
        /// </summary>
        public CloudGameBaseInfo tGameInfo
        {
            get;
            set;
        }

        public string sServerHost
        {
            get
            {
                return _sServerHost;
            }

            set
            {
                _sServerHost = value;
            }
        }

        public long lStreamSessionId
        {
            get
            {
                return _lStreamSessionId;
            }

            set
            {
                _lStreamSessionId = value;
            }
        }

        public int iHeartBeatInterval
        {
            get
            {
                return _iHeartBeatInterval;
            }

            set
            {
                _iHeartBeatInterval = value;
            }
        }

        public int iIsAvailable
        {
            get
            {
                return _iIsAvailable;
            }

            set
            {
                _iIsAvailable = value;
            }
        }

        /// <summary>
        /// String-keyed map with no initializer, null until set or decoded; ReadFrom passes its
        /// current reference as the fallback for tag 11.
        /// </summary>
        public Dictionary<string, string> mpReportParams
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Written in tag order 0 to 11, mixing scalar, struct and map writes; ReadFrom mirrors
            // the same order and tags.
            _os.Write(sMessage, 0, false);
            _os.Write(sGameId, 1, false);
            _os.Write(tId, 2);
            _os.Write(sServerIP, 3, false);
            _os.Write(iServerPort, 4);
            _os.Write(sRoomId, 5, false);
            _os.Write(tGameInfo, 6);
            _os.Write(sServerHost, 7, false);
            _os.Write(lStreamSessionId, 8);
            _os.Write(iHeartBeatInterval, 9);
            _os.Write(iIsAvailable, 10);
            // The map goes last at tag 11, after every scalar and nested struct, matching its
            // position in ReadFrom and Display.
            _os.Write(mpReportParams, 11);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            sGameId = _is.Read(sGameId, 1, false);
            tId = (UserId)_is.Read<UserId>(tId, 2, false);
            sServerIP = _is.Read(sServerIP, 3, false);
            iServerPort = _is.Read(iServerPort, 4, false);
            sRoomId = _is.Read(sRoomId, 5, false);
            // Decoding tag 6 delegates to CloudGameBaseInfo's own reader, so its inner tags are
            // handled there and not in this method.
            tGameInfo = (CloudGameBaseInfo)_is.Read<CloudGameBaseInfo>(tGameInfo, 6, false);
            sServerHost = _is.Read(sServerHost, 7, false);
            lStreamSessionId = _is.Read(lStreamSessionId, 8, false);
            iHeartBeatInterval = _is.Read(iHeartBeatInterval, 9, false);
            iIsAvailable = _is.Read(iIsAvailable, 10, false);
            // An absent tag 11 leaves mpReportParams at its previous reference, which is null on a
            // fresh instance.
            mpReportParams = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpReportParams, 11, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.sGameId, "sGameId");
            _ds.Display(this.tId, "tId");
            _ds.Display(this.sServerIP, "sServerIP");
            _ds.Display(this.iServerPort, "iServerPort");
            _ds.Display(this.sRoomId, "sRoomId");
            _ds.Display(this.tGameInfo, "tGameInfo");
            _ds.Display(this.sServerHost, "sServerHost");
            _ds.Display(this.lStreamSessionId, "lStreamSessionId");
            _ds.Display(this.iHeartBeatInterval, "iHeartBeatInterval");
            _ds.Display(this.iIsAvailable, "iIsAvailable");
            _ds.Display(this.mpReportParams, "mpReportParams");
        }
    }

    /// <summary>
    /// Single-field struct holding one name string at tag 0, defaulting to "".
    /// </summary>
    public sealed class HYAudioChatRoomGameList : JceStruct
    {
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sName, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sName = _is.Read(sName, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sName, "sName");
        }
    }

    /// <summary>
    /// Full room record carried by GetHYAudioChatRoomInfoRsp: nine scalar fields at tags 0 to 8 and
    /// a list of per-user stream records at tag 9.
    /// </summary>
    public sealed class HYAudioChatRoomInfo : JceStruct
    {
        private string _sRoomId = "";
        private int _iSecretType = 0;
        private string _sNotice = "";
        private string _sName = "";
        private int _iMaxMember = 0;
        private int _iRoomType = 0;
        private string _sGameName = "";
        /// <summary>
        /// This backing field is a string and is written and read as a string at tag 7; changing
        /// its C# type would change the wire type under that tag and break decoding against peers
        /// using the string type.
        /// </summary>
        private string _iStatus = "";
        private string _sClientData = "";
        public string sRoomId
        {
            get
            {
                return _sRoomId;
            }

            set
            {
                _sRoomId = value;
            }
        }

        public int iSecretType
        {
            get
            {
                return _iSecretType;
            }

            set
            {
                _iSecretType = value;
            }
        }

        public string sNotice
        {
            get
            {
                return _sNotice;
            }

            set
            {
                _sNotice = value;
            }
        }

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

        public int iMaxMember
        {
            get
            {
                return _iMaxMember;
            }

            set
            {
                _iMaxMember = value;
            }
        }

        public int iRoomType
        {
            get
            {
                return _iRoomType;
            }

            set
            {
                _iRoomType = value;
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

        public string iStatus
        {
            get
            {
                return _iStatus;
            }

            set
            {
                _iStatus = value;
            }
        }

        public string sClientData
        {
            get
            {
                return _sClientData;
            }

            set
            {
                _sClientData = value;
            }
        }

        public List<HYAudioChatRoomUserStreamInfo> vUserStreamInfo
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Strings, ints and the final list share one tag sequence 0 to 9; the list is last, so
            // all scalar fields precede it in the encoding.
            _os.Write(sRoomId, 0, false);
            _os.Write(iSecretType, 1);
            _os.Write(sNotice, 2, false);
            _os.Write(sName, 3, false);
            _os.Write(iMaxMember, 4);
            _os.Write(iRoomType, 5);
            _os.Write(sGameName, 6, false);
            _os.Write(iStatus, 7, false);
            _os.Write(sClientData, 8, false);
            // Cast to object so the general Write overload encodes the list, with each
            // HYAudioChatRoomUserStreamInfo element encoded through its own WriteTo.
            _os.Write((object)vUserStreamInfo, 9);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sRoomId = _is.Read(sRoomId, 0, false);
            iSecretType = _is.Read(iSecretType, 1, false);
            sNotice = _is.Read(sNotice, 2, false);
            sName = _is.Read(sName, 3, false);
            iMaxMember = _is.Read(iMaxMember, 4, false);
            iRoomType = _is.Read(iRoomType, 5, false);
            sGameName = _is.Read(sGameName, 6, false);
            iStatus = _is.Read(iStatus, 7, false);
            sClientData = _is.Read(sClientData, 8, false);
            // A body without tag 9 leaves vUserStreamInfo at its prior value, null on a new
            // instance, so callers must handle a missing list.
            vUserStreamInfo = (List<HYAudioChatRoomUserStreamInfo>)_is.Read<List<HYAudioChatRoomUserStreamInfo>>(vUserStreamInfo, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sRoomId, "sRoomId");
            _ds.Display(this.iSecretType, "iSecretType");
            _ds.Display(this.sNotice, "sNotice");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.iMaxMember, "iMaxMember");
            _ds.Display(this.iRoomType, "iRoomType");
            _ds.Display(this.sGameName, "sGameName");
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.sClientData, "sClientData");
            _ds.Display(this.vUserStreamInfo, "vUserStreamInfo");
        }
    }

    /// <summary>
    /// Compact room entry used inside room-type groups: scalar fields at tags 0 to 4 and 6, an
    /// owner record at tag 5 and a list of presenter records at tag 7.
    /// </summary>
    public sealed class HYAudioChatRoomListInfo : JceStruct
    {
        private string _sRoomId = "";
        private int _iSecretType = 0;
        private string _sName = "";
        private int _iMaxMember = 0;
        private string _sGameName = "";
        private int _iMemberCount = 0;
        public string sRoomId
        {
            get
            {
                return _sRoomId;
            }

            set
            {
                _sRoomId = value;
            }
        }

        public int iSecretType
        {
            get
            {
                return _iSecretType;
            }

            set
            {
                _iSecretType = value;
            }
        }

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

        public int iMaxMember
        {
            get
            {
                return _iMaxMember;
            }

            set
            {
                _iMaxMember = value;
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

        /// <summary>
        /// Nested owner record with no initializer, so it is null until set or decoded from tag 5.
        /// </summary>
        public HYAudioChatRoomUserInfo tOwnerInfo
        {
            get;
            set;
        }

        public int iMemberCount
        {
            get
            {
                return _iMemberCount;
            }

            set
            {
                _iMemberCount = value;
            }
        }

        /// <summary>
        /// Presenter list uses the same HYAudioChatRoomUserInfo type as tOwnerInfo, so one record
        /// type serves both the single owner and each list entry.
        /// </summary>
        public List<HYAudioChatRoomUserInfo> vPresenterInfo
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sRoomId, 0, false);
            _os.Write(iSecretType, 1);
            _os.Write(sName, 2, false);
            _os.Write(iMaxMember, 3);
            _os.Write(sGameName, 4, false);
            // The owner struct sits at tag 5 between scalars at tags 4 and 6; ReadFrom reads the
            // same type at the same tag, keeping the interleaved order intact.
            _os.Write(tOwnerInfo, 5);
            _os.Write(iMemberCount, 6);
            // Cast to object so the general Write overload encodes the presenter list element by
            // element.
            _os.Write((object)vPresenterInfo, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sRoomId = _is.Read(sRoomId, 0, false);
            iSecretType = _is.Read(iSecretType, 1, false);
            sName = _is.Read(sName, 2, false);
            iMaxMember = _is.Read(iMaxMember, 3, false);
            sGameName = _is.Read(sGameName, 4, false);
            tOwnerInfo = (HYAudioChatRoomUserInfo)_is.Read<HYAudioChatRoomUserInfo>(tOwnerInfo, 5, false);
            iMemberCount = _is.Read(iMemberCount, 6, false);
            // iMemberCount and vPresenterInfo are read from separate tags and never checked
            // against each other here.
            vPresenterInfo = (List<HYAudioChatRoomUserInfo>)_is.Read<List<HYAudioChatRoomUserInfo>>(vPresenterInfo, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sRoomId, "sRoomId");
            _ds.Display(this.iSecretType, "iSecretType");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.iMaxMember, "iMaxMember");
            _ds.Display(this.sGameName, "sGameName");
            _ds.Display(this.tOwnerInfo, "tOwnerInfo");
            _ds.Display(this.iMemberCount, "iMemberCount");
            _ds.Display(this.vPresenterInfo, "vPresenterInfo");
        }
    }

    /// <summary>
    /// Room-type group: one iRoomType number at tag 0 paired with a list of HYAudioChatRoomListInfo
    /// entries at tag 1; GetHYAudioHallInfoRsp carries a list of these groups.
    /// </summary>
    public sealed class HYAudioChatRoomTypeListInfo : JceStruct
    {
        private int _iRoomType = 0;
        public int iRoomType
        {
            get
            {
                return _iRoomType;
            }

            set
            {
                _iRoomType = value;
            }
        }

        public List<HYAudioChatRoomListInfo> vRoomList
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRoomType, 0);
            // Cast to object so the general Write overload encodes the room list and each entry
            // through its WriteTo.
            _os.Write((object)vRoomList, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRoomType = _is.Read(iRoomType, 0, false);
            // An absent tag 1 leaves vRoomList at its previous reference, so on a fresh instance
            // the group decodes with a room type but a null list.
            vRoomList = (List<HYAudioChatRoomListInfo>)_is.Read<List<HYAudioChatRoomListInfo>>(vRoomList, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // Display prints the room type first and then the nested list, in the same order as
            // the tags.
            _ds.Display(this.iRoomType, "iRoomType");
            _ds.Display(this.vRoomList, "vRoomList");
        }
    }
}
