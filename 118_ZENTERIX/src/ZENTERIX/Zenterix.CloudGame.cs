#pragma warning disable 1591

namespace ZENTERIX
{
    /// <summary>
    /// Chat-room user record with tags 0 to 2. The uid starts at 0 and both strings start empty, so
    /// a fresh instance can be written without setting anything first.
    /// </summary>
    public sealed class HYAudioChatRoomUserInfo : Wup.Jce.JceStruct
    {
        private long _lUid = 0;
        public long lUid
        {
            get => _lUid;
            set => _lUid = value;
        }

        private string _sNick = "";
        public string sNick
        {
            get => _sNick;
            set => _sNick = value;
        }

        private string _sAvatar = "";
        public string sAvatar
        {
            get => _sAvatar;
            set => _sAvatar = value;
        }

        /// <summary>
        /// The tag numbers here are the wire contract and must stay equal to the ones in ReadFrom;
        /// renumbering a field would make the other side read it into the wrong slot or skip it.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, false);
            _os.Write(sAvatar, 2, false);
        }

        /// <summary>
        /// Each Read is given the property's current value and false for required, so a tag missing
        /// from the stream does not fail the read. Reading into a reused instance can therefore
        /// leave values from earlier use in place.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sAvatar = _is.Read(sAvatar, 2, false);
        }

        /// <summary>
        /// The displayer is created over the caller's builder and level, and each field is shown
        /// under its own property name in the same order as the tags.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(sAvatar, "sAvatar");
        }

    }
    /// <summary>
    /// Pairs a user id with a stream name and an integer user type at tags 0, 1 and 2. The integer
    /// is written with the two-argument overload, while the string takes an extra false argument.
    /// </summary>
    public sealed class HYAudioChatRoomUserStreamInfo : Wup.Jce.JceStruct
    {
        private long _lUid = 0;
        public long lUid
        {
            get => _lUid;
            set => _lUid = value;
        }

        private string _sStreamName = "";
        public string sStreamName
        {
            get => _sStreamName;
            set => _sStreamName = value;
        }

        private int _iUserType = 0;
        public int iUserType
        {
            get => _iUserType;
            set => _iUserType = value;
        }

        /// <summary>
        /// Writes the fields in ascending tag order, 0 through 2, matching the order in which
        /// ReadFrom consumes them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sStreamName, 1, false);
            _os.Write(iUserType, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sStreamName = _is.Read(sStreamName, 1, false);
            iUserType = _is.Read(iUserType, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sStreamName, "sStreamName");
            _ds.Display(iUserType, "iUserType");
        }

    }
    /// <summary>
    /// Fetch request carrying a UserId at tag 0 and a long at tag 1. Unlike the string and number
    /// fields, tId has no initializer and starts out null until a caller assigns it or ReadFrom
    /// fills it.
    /// </summary>
    internal sealed class LiveAnnouncementFetchReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        private long _lUId = 0;
        public long lUId
        {
            get => _lUId;
            set => _lUId = value;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUId, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Read on a nested struct is cast back to UserId. The current tId is passed in the
            // same way as the scalar fields.
            tId = (UserId)_is.Read(tId, 0, false);
            lUId = _is.Read(lUId, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUId, "lUId");
        }

    }
    /// <summary>
    /// Response with a single announcement string at tag 0. It starts empty, so an absent tag
    /// leaves it as an empty string rather than null.
    /// </summary>
    internal sealed class LiveAnnouncementFetchRsp : Wup.Jce.JceStruct
    {
        private string _sLiveAnnouncement = "";
        public string sLiveAnnouncement
        {
            get => _sLiveAnnouncement;
            set => _sLiveAnnouncement = value;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sLiveAnnouncement, 0, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sLiveAnnouncement = _is.Read(sLiveAnnouncement, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(sLiveAnnouncement, "sLiveAnnouncement");
        }

    }
    /// <summary>
    /// Setting request: the same UserId at tag 0 as the fetch request, with the announcement text
    /// at tag 1 in place of the long.
    /// </summary>
    internal sealed class LiveAnnouncementSettingReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        private string _sLiveAnnouncement = "";
        public string sLiveAnnouncement
        {
            get => _sLiveAnnouncement;
            set => _sLiveAnnouncement = value;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // tId goes out first at tag 0. It is null on a new instance unless the caller sets it
            // before writing.
            _os.Write(tId, 0);
            _os.Write(sLiveAnnouncement, 1, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            sLiveAnnouncement = _is.Read(sLiveAnnouncement, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sLiveAnnouncement, "sLiveAnnouncement");
        }

    }
    /// <summary>
    /// Response to the setting request: one message string at tag 0, with the same shape as the
    /// public-message response further down.
    /// </summary>
    internal sealed class LiveAnnouncementSettingRsp : Wup.Jce.JceStruct
    {
        private string _sMessage = "";
        public string sMessage
        {
            get => _sMessage;
            set => _sMessage = value;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }

    }
    /// <summary>
    /// Two integers at tags 0 and 1. SenderInfo embeds this type at its tag 6, so changing these
    /// tags changes how every sender record encodes.
    /// </summary>
    internal sealed class NobleLevelInfo : Wup.Jce.JceStruct
    {
        private int _iNobleLevel = 0;
        public int iNobleLevel
        {
            get => _iNobleLevel;
            set => _iNobleLevel = value;
        }

        private int _iAttrType = 0;
        public int iAttrType
        {
            get => _iAttrType;
            set => _iAttrType = value;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iNobleLevel, 0);
            _os.Write(iAttrType, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Both reads are optional, so each integer stays 0 on a new instance when its tag is
            // absent.
            iNobleLevel = _is.Read(iNobleLevel, 0, false);
            iAttrType = _is.Read(iAttrType, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(iAttrType, "iAttrType");
        }

    }
    /// <summary>
    /// Queue heartbeat request: user identity at tag 0 and a queue session id string at tag 1,
    /// which starts empty.
    /// </summary>
    public sealed class OnCloudGameQueueHeartBeatReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        private string _sQueueSessionId = "";
        public string sQueueSessionId
        {
            get => _sQueueSessionId;
            set => _sQueueSessionId = value;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sQueueSessionId, 1, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            sQueueSessionId = _is.Read(sQueueSessionId, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sQueueSessionId, "sQueueSessionId");
        }

    }
    /// <summary>
    /// Heartbeat response holding only an integer return code at tag 0. The code starts at 0, and
    /// an absent tag on a fresh instance also yields 0, so the two cases cannot be told apart from
    /// this field alone.
    /// </summary>
    public sealed class OnCloudGameQueueHeartBeatRsp : Wup.Jce.JceStruct
    {
        private int _iRetCode = 0;
        public int iRetCode
        {
            get => _iRetCode;
            set => _iRetCode = value;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iRetCode, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iRetCode, "iRetCode");
        }

    }
    /// <summary>
    /// Button record with a title, an action string and an integer login status at tags 0, 1 and 2.
    /// The class is public, unlike several of its neighbours that are internal.
    /// </summary>
    public sealed class PopupButtonInfo : Wup.Jce.JceStruct
    {
        private string _sTitle = "";
        public string sTitle
        {
            get => _sTitle;
            set => _sTitle = value;
        }

        private string _sActionUrl = "";
        public string sActionUrl
        {
            get => _sActionUrl;
            set => _sActionUrl = value;
        }

        private int _iLoginStatus = 0;
        public int iLoginStatus
        {
            get => _iLoginStatus;
            set => _iLoginStatus = value;
        }

        /// <summary>
        /// The two strings are written with the three-argument overload and the integer with the
        /// two-argument one, the same split used throughout the file.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTitle, 0, false);
            _os.Write(sActionUrl, 1, false);
            _os.Write(iLoginStatus, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTitle = _is.Read(sTitle, 0, false);
            sActionUrl = _is.Read(sActionUrl, 1, false);
            iLoginStatus = _is.Read(iLoginStatus, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sActionUrl, "sActionUrl");
            _ds.Display(iLoginStatus, "iLoginStatus");
        }

    }
    /// <summary>
    /// Present heartbeat request with ten fields. The tags run 0 to 5 and then 7 to 10, so no field
    /// uses tag 6. A new field given tag 6 would occupy a slot no current field writes.
    /// </summary>
    internal sealed class PresentHeartBeatReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        private long _lTid = 0;
        public long lTid
        {
            get => _lTid;
            set => _lTid = value;
        }

        private long _lSid = 0;
        public long lSid
        {
            get => _lSid;
            set => _lSid = value;
        }

        private long _lShortTid = 0;
        public long lShortTid
        {
            get => _lShortTid;
            set => _lShortTid = value;
        }

        /// <summary>
        /// The two flags default to false. Because the reads are optional, a stream that omits tags
        /// 4 or 5 leaves them false on a new instance.
        /// </summary>
        private bool _bIsCameraOpen = false;
        public bool bIsCameraOpen
        {
            get => _bIsCameraOpen;
            set => _bIsCameraOpen = value;
        }

        private bool _bIsRoomSecret = false;
        public bool bIsRoomSecret
        {
            get => _bIsRoomSecret;
            set => _bIsRoomSecret = value;
        }

        /// <summary>
        /// eSource is typed as a plain int and written as one. Nothing in this class limits it to a
        /// set of values.
        /// </summary>
        private int _eSource = 0;
        public int eSource
        {
            get => _eSource;
            set => _eSource = value;
        }

        private long _lLiveId = 0;
        public long lLiveId
        {
            get => _lLiveId;
            set => _lLiveId = value;
        }

        /// <summary>
        /// The report dictionary has no initializer and stays null until assigned. It is written at
        /// tag 9 and read back with a cast to Dictionary&lt;string, string&gt;.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mReportMessage { get; set; }

        private int _iBitRate = 0;
        public int iBitRate
        {
            get => _iBitRate;
            set => _iBitRate = value;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lShortTid, 3);
            _os.Write(bIsCameraOpen, 4);
            _os.Write(bIsRoomSecret, 5);
            // This write jumps from tag 5 to tag 7. It must keep matching the Read of eSource in
            // ReadFrom, which also uses tag 7.
            _os.Write(eSource, 7);
            _os.Write(lLiveId, 8);
            _os.Write(mReportMessage, 9);
            _os.Write(iBitRate, 10);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            lShortTid = _is.Read(lShortTid, 3, false);
            bIsCameraOpen = _is.Read(bIsCameraOpen, 4, false);
            bIsRoomSecret = _is.Read(bIsRoomSecret, 5, false);
            eSource = _is.Read(eSource, 7, false);
            lLiveId = _is.Read(lLiveId, 8, false);
            // The optional read of tag 9 passes the current dictionary, which may be null, and
            // casts the returned object back to the dictionary type.
            mReportMessage = (System.Collections.Generic.Dictionary<string, string>)_is.Read(mReportMessage, 9, false);
            iBitRate = _is.Read(iBitRate, 10, false);
        }

        /// <summary>
        /// The display order follows the field order, not the tag numbers, though here both run the
        /// same way apart from the missing 6.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(lShortTid, "lShortTid");
            _ds.Display(bIsCameraOpen, "bIsCameraOpen");
            _ds.Display(bIsRoomSecret, "bIsRoomSecret");
            _ds.Display(eSource, "eSource");
            _ds.Display(lLiveId, "lLiveId");
            _ds.Display(mReportMessage, "mReportMessage");
            _ds.Display(iBitRate, "iBitRate");
        }

    }
    /// <summary>
    /// Pairs an integer protocol id at tag 0 with a list of bytes at tag 1. Nothing in this class
    /// reads or checks the bytes; they travel as an uncast payload next to the id.
    /// </summary>
    public sealed class ProtocolPacket : Wup.Jce.JceStruct
    {
        private int _protocolId = 0;
        public int protocolId
        {
            get => _protocolId;
            set => _protocolId = value;
        }

        /// <summary>
        /// packetBytes is a List&lt;byte&gt;, not a byte array, and it starts null. Callers must
        /// assign a list before writing if the payload is meant to be sent.
        /// </summary>
        public System.Collections.Generic.List<byte> packetBytes { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(protocolId, 0);
            _os.Write(packetBytes, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            protocolId = _is.Read(protocolId, 0, false);
            // Reading tag 1 returns an object that is cast back to List<byte>. The existing list,
            // possibly null, is what gets passed in.
            packetBytes = (System.Collections.Generic.List<byte>)_is.Read(packetBytes, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(protocolId, "protocolId");
            _ds.Display(packetBytes, "packetBytes");
        }

    }
    /// <summary>
    /// Sender record with seven tags from 0 to 6. It holds a noble level twice: as the integer
    /// iNobleLevel at tag 5 and inside the nested NobleLevelInfo at tag 6. This class does nothing
    /// to keep the two values equal.
    /// </summary>
    internal sealed class SenderInfo : Wup.Jce.JceStruct
    {
        private long _lUid = 0;
        public long lUid
        {
            get => _lUid;
            set => _lUid = value;
        }

        private long _lImid = 0;
        public long lImid
        {
            get => _lImid;
            set => _lImid = value;
        }

        private string _sNickName = "";
        public string sNickName
        {
            get => _sNickName;
            set => _sNickName = value;
        }

        private int _iGender = 0;
        public int iGender
        {
            get => _iGender;
            set => _iGender = value;
        }

        private string _sAvatarUrl = "";
        public string sAvatarUrl
        {
            get => _sAvatarUrl;
            set => _sAvatarUrl = value;
        }

        private int _iNobleLevel = 0;
        public int iNobleLevel
        {
            get => _iNobleLevel;
            set => _iNobleLevel = value;
        }

        /// <summary>
        /// The nested struct starts null. When assigned, its own WriteTo and ReadFrom encode tags 0
        /// and 1 inside tag 6 of this record.
        /// </summary>
        public NobleLevelInfo tNobleLevelInfo { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lImid, 1);
            _os.Write(sNickName, 2, false);
            _os.Write(iGender, 3);
            _os.Write(sAvatarUrl, 4, false);
            _os.Write(iNobleLevel, 5);
            _os.Write(tNobleLevelInfo, 6);
        }

        /// <summary>
        /// Fields are read in the same order as they are written, 0 to 6. The last read casts the
        /// nested result back to NobleLevelInfo.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lImid = _is.Read(lImid, 1, false);
            sNickName = _is.Read(sNickName, 2, false);
            iGender = _is.Read(iGender, 3, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 4, false);
            iNobleLevel = _is.Read(iNobleLevel, 5, false);
            // The nested NobleLevelInfo is passed in as it stands, possibly null, and the returned
            // object is cast back to NobleLevelInfo.
            tNobleLevelInfo = (NobleLevelInfo)_is.Read(tNobleLevelInfo, 6, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lImid, "lImid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(iGender, "iGender");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(tNobleLevelInfo, "tNobleLevelInfo");
        }

    }
    /// <summary>
    /// Public chat-room message request: sender identity at tag 0, a room id string at tag 1 and
    /// the message content at tag 2.
    /// </summary>
    public sealed class SendHYAudioChatRoomPublicMessageReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        private string _sRoomId = "";
        public string sRoomId
        {
            get => _sRoomId;
            set => _sRoomId = value;
        }

        private string _sContent = "";
        public string sContent
        {
            get => _sContent;
            set => _sContent = value;
        }

        /// <summary>
        /// The room and content strings default to empty. If they are not set before writing, empty
        /// strings go out under tags 1 and 2.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sRoomId, 1, false);
            _os.Write(sContent, 2, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            sRoomId = _is.Read(sRoomId, 1, false);
            sContent = _is.Read(sContent, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sRoomId, "sRoomId");
            _ds.Display(sContent, "sContent");
        }

    }
    /// <summary>
    /// Response with one message string at tag 0. Its encoding has the same shape as
    /// LiveAnnouncementSettingRsp, but the two are separate types.
    /// </summary>
    public sealed class SendHYAudioChatRoomPublicMessageRsp : Wup.Jce.JceStruct
    {
        private string _sMessage = "";
        public string sMessage
        {
            get => _sMessage;
            set => _sMessage = value;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }

    }
    /// <summary>
    /// Cloud-game start request with six fields at tags 0 to 5: identity, a game id, two integers,
    /// a startup-arguments string and an integer expiry field.
    /// </summary>
    public sealed class StartCloudGameReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set; }

        private string _sGameId = "";
        public string sGameId
        {
            get => _sGameId;
            set => _sGameId = value;
        }

        private int _iSignalProtocol = 0;
        public int iSignalProtocol
        {
            get => _iSignalProtocol;
            set => _iSignalProtocol = value;
        }

        private int _iAppId = 0;
        public int iAppId
        {
            get => _iAppId;
            set => _iAppId = value;
        }

        private string _sStartupArgs = "";
        public string sStartupArgs
        {
            get => _sStartupArgs;
            set => _sStartupArgs = value;
        }

        private int _iExpiredTime = 0;
        public int iExpiredTime
        {
            get => _iExpiredTime;
            set => _iExpiredTime = value;
        }

        /// <summary>
        /// The integers at tags 2, 3 and 5 use the two-argument Write. The strings at tags 1 and 4
        /// pass the extra false, matching the pattern in every other class here.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sGameId, 1, false);
            _os.Write(iSignalProtocol, 2);
            _os.Write(iAppId, 3);
            _os.Write(sStartupArgs, 4, false);
            _os.Write(iExpiredTime, 5);
        }

        /// <summary>
        /// Every field is optional on read. A stream carrying only tags 0 and 1 would leave the
        /// integers at 0 and sStartupArgs empty on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            sGameId = _is.Read(sGameId, 1, false);
            iSignalProtocol = _is.Read(iSignalProtocol, 2, false);
            iAppId = _is.Read(iAppId, 3, false);
            sStartupArgs = _is.Read(sStartupArgs, 4, false);
            iExpiredTime = _is.Read(iExpiredTime, 5, false);
        }

        /// <summary>
        /// Display shows all six fields in tag order, 0 to 5, which makes a request easy to compare
        /// with what WriteTo sends.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sGameId, "sGameId");
            _ds.Display(iSignalProtocol, "iSignalProtocol");
            _ds.Display(iAppId, "iAppId");
            _ds.Display(sStartupArgs, "sStartupArgs");
            _ds.Display(iExpiredTime, "iExpiredTime");
        }

    }
}
#pragma warning restore 1591
