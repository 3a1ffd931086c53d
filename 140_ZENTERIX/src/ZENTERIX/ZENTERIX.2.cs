#pragma warning disable 1591

namespace ZENTERIX
{

    /// <summary>
    /// Request with a UserId at tag 0 followed by three scalars at tags 1 to 3; the constructor
    /// does no work, so every field starts at its type's default.
    /// </summary>
    public sealed class CheckEmojiAuthReq : Wup.Jce.JceStruct
    {
        public CheckEmojiAuthReq()
        {
        }
        /// <summary>
        /// Backing fields for the scalar properties; tId has none and is an auto-property, so
        /// unlike these it starts as null rather than zero.
        /// </summary>
        private long _lPid;
        private int _iFromType;
        private long _lPackageId;
        public UserId tId { get; set; }
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public int iFromType
        {
            get { return _iFromType; }
            set { _iFromType = value; }
        }

        public long lPackageId
        {
            get { return _lPackageId; }
            set { _lPackageId = value; }
        }

        /// <summary>
        /// Writes the nested identity first at tag 0, then the scalars at 1 to 3, the same tags
        /// ReadFrom uses below.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iFromType, 2);
            _os.Write(lPackageId, 3);
        }

        /// <summary>
        /// Each read reassigns its property; where a tag is absent, the value passed in comes back,
        /// so decoding into a reused instance keeps earlier values for any missing tag.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The current tId, null on a new instance, is passed as the fallback, and the result
            // is cast back to UserId before assignment.
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iFromType = _is.Read(iFromType, 2, false);
            lPackageId = _is.Read(lPackageId, 3, false);
        }

        /// <summary>
        /// A JceDisplayer wraps the caller's StringBuilder at the given nesting level, and each
        /// Display call appends one value labelled with its property name, in tag order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(tId, "tId");
            d.Display(lPid, "lPid");
            d.Display(iFromType, "iFromType");
            d.Display(lPackageId, "lPackageId");
        }

    }

    /// <summary>
    /// Reply with an int, a long, an int and a string at tags 0 to 3.
    /// </summary>
    public sealed class CheckEmojiAuthRsp : Wup.Jce.JceStruct
    {
        public CheckEmojiAuthRsp()
        {
        }
        private int _iRetCode;
        private long _lExpireTime;
        private int _iPrice;
        /// <summary>
        /// Starts as an empty string, so on an unassigned instance a payload without tag 3 leaves
        /// an empty string here rather than null.
        /// </summary>
        private string _sRechargeBtonText = "";
        public int iRetCode
        {
            get { return _iRetCode; }
            set { _iRetCode = value; }
        }

        public long lExpireTime
        {
            get { return _lExpireTime; }
            set { _lExpireTime = value; }
        }

        public int iPrice
        {
            get { return _iPrice; }
            set { _iPrice = value; }
        }

        public string sRechargeBtonText
        {
            get { return _sRechargeBtonText; }
            set { _sRechargeBtonText = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iRetCode, 0);
            _os.Write(lExpireTime, 1);
            _os.Write(iPrice, 2);
            _os.Write(sRechargeBtonText, 3, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
            lExpireTime = _is.Read(lExpireTime, 1, false);
            iPrice = _is.Read(iPrice, 2, false);
            sRechargeBtonText = _is.Read(sRechargeBtonText, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(iRetCode, "iRetCode");
            d.Display(lExpireTime, "lExpireTime");
            d.Display(iPrice, "iPrice");
            d.Display(sRechargeBtonText, "sRechargeBtonText");
        }

    }

    /// <summary>
    /// Request with a UserId at tag 0 and two longs at tags 1 and 2, then iOpType and iPos as ints
    /// at tags 3 and 4.
    /// </summary>
    public sealed class EditGuildPosReq : Wup.Jce.JceStruct
    {
        public EditGuildPosReq()
        {
        }
        private long _lUid;
        private long _lGuildId;
        private int _iOpType;
        private int _iPos;
        public UserId tId { get; set; }
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public long lGuildId
        {
            get { return _lGuildId; }
            set { _lGuildId = value; }
        }

        public int iOpType
        {
            get { return _iOpType; }
            set { _iOpType = value; }
        }

        public int iPos
        {
            get { return _iPos; }
            set { _iPos = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            _os.Write(lGuildId, 2);
            _os.Write(iOpType, 3);
            _os.Write(iPos, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            lGuildId = _is.Read(lGuildId, 2, false);
            iOpType = _is.Read(iOpType, 3, false);
            iPos = _is.Read(iPos, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(tId, "tId");
            d.Display(lUid, "lUid");
            d.Display(lGuildId, "lGuildId");
            d.Display(iOpType, "iOpType");
            d.Display(iPos, "iPos");
        }

    }

    /// <summary>
    /// An int code at tag 0 and a text reason at tag 1. ModRelationRsp, SetMessageConnectStatusRsp
    /// and SettingSetupRsp use the same int-then-string layout at the same tags, so their encoded
    /// bytes are interchangeable even though the property names differ.
    /// </summary>
    public sealed class EditGuildPosRsp : Wup.Jce.JceStruct
    {
        public EditGuildPosRsp()
        {
        }
        private int _iCode;
        private string _sReason = "";
        public int iCode
        {
            get { return _iCode; }
            set { _iCode = value; }
        }

        public string sReason
        {
            get { return _sReason; }
            set { _sReason = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sReason, 1, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            sReason = _is.Read(sReason, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(iCode, "iCode");
            d.Display(sReason, "sReason");
        }

    }

    /// <summary>
    /// Request naming a user by a UserId at tag 0 plus a long at tag 1; SuperFansRankListReq has
    /// the identical layout and property names.
    /// </summary>
    public sealed class FansScoreUpReq : Wup.Jce.JceStruct
    {
        public FansScoreUpReq()
        {
        }
        private long _lPid;
        public UserId tUserId { get; set; }
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(tUserId, "tUserId");
            d.Display(lPid, "lPid");
        }

    }

    /// <summary>
    /// Tag order differs from declaration order here: vItem is tag 0, sBadgeName tag 1 and lPid tag
    /// 2, although the lPid backing field is declared first.
    /// </summary>
    public sealed class FansScoreUpRsp : Wup.Jce.JceStruct
    {
        public FansScoreUpRsp()
        {
        }
        private long _lPid;
        private string _sBadgeName = "";
        /// <summary>
        /// List with no initializer, so it is null until ReadFrom or a caller assigns one.
        /// </summary>
        public System.Collections.Generic.List<FansScoreUpItem> vItem { get; set; }
        public string sBadgeName
        {
            get { return _sBadgeName; }
            set { _sBadgeName = value; }
        }

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Cast to object so the call binds to Write's object overload rather than to one for a
            // specific type.
            _os.Write((object)vItem, 0);
            _os.Write(sBadgeName, 1, false);
            _os.Write(lPid, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vItem = (System.Collections.Generic.List<FansScoreUpItem>)_is.Read<System.Collections.Generic.List<FansScoreUpItem>>(vItem, 0, false);
            sBadgeName = _is.Read(sBadgeName, 1, false);
            lPid = _is.Read(lPid, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            // The list is passed to the generic Display overload with its element type, unlike the
            // scalar calls around it.
            d.Display<FansScoreUpItem>(vItem, "vItem");
            d.Display(sBadgeName, "sBadgeName");
            d.Display(lPid, "lPid");
        }

    }

    /// <summary>
    /// A UserId at tag 0 and one long at tag 1; this is the same encoded layout as FansScoreUpReq,
    /// with the long named lUid here.
    /// </summary>
    public sealed class GetACGuestLevelBaseReq : Wup.Jce.JceStruct
    {
        public GetACGuestLevelBaseReq()
        {
        }
        private long _lUid;
        public UserId tId { get; set; }
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(tId, "tId");
            d.Display(lUid, "lUid");
        }

    }

    /// <summary>
    /// The text comes first at tag 0 and a nested ACGuestLevelBase follows at tag 1, whereas in the
    /// int-and-text replies the text sits at tag 1.
    /// </summary>
    public sealed class GetACGuestLevelBaseRsp : Wup.Jce.JceStruct
    {
        public GetACGuestLevelBaseRsp()
        {
        }
        private string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        /// <summary>
        /// Declared after sMessage and kept at tag 1; like the other nested records it starts as
        /// null.
        /// </summary>
        public ACGuestLevelBase tBase { get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
            _os.Write(tBase, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            tBase = (ACGuestLevelBase)_is.Read<ACGuestLevelBase>(tBase, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(sMessage, "sMessage");
            d.Display(tBase, "tBase");
        }

    }

    /// <summary>
    /// Tags skip from 1 to 3: lPid uses tag 3 in WriteTo and ReadFrom, and tag 2 is never written.
    /// </summary>
    public sealed class GetUserDiamondLevelReq : Wup.Jce.JceStruct
    {
        public GetUserDiamondLevelReq()
        {
        }
        private long _lUid;
        private long _lPid;
        public UserId tId { get; set; }
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            // Tag 3, not 2; ReadFrom also reads lPid from tag 3, so these two numbers must change
            // together.
            _os.Write(lPid, 3);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            lPid = _is.Read(lPid, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(tId, "tId");
            d.Display(lUid, "lUid");
            d.Display(lPid, "lPid");
        }

    }

    /// <summary>
    /// Result code at tag 0, message at tag 1 and level at tag 2; all reads are optional, so an
    /// empty payload leaves iRetCode and iLevel at 0 and sMsg empty on a new instance.
    /// </summary>
    public sealed class GetUserDiamondLevelRsp : Wup.Jce.JceStruct
    {
        public GetUserDiamondLevelRsp()
        {
        }
        private int _iRetCode;
        private string _sMsg = "";
        private int _iLevel;
        public int iRetCode
        {
            get { return _iRetCode; }
            set { _iRetCode = value; }
        }

        public string sMsg
        {
            get { return _sMsg; }
            set { _sMsg = value; }
        }

        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iRetCode, 0);
            _os.Write(sMsg, 1, false);
            _os.Write(iLevel, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
            iLevel = _is.Read(iLevel, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(iRetCode, "iRetCode");
            d.Display(sMsg, "sMsg");
            d.Display(iLevel, "iLevel");
        }

    }

    /// <summary>
    /// A UserId at tag 0, a long at 1, an int at 2 and a string at 3; the string's empty default is
    /// what ReadFrom keeps when tag 3 is absent.
    /// </summary>
    public sealed class ModRelationReq : Wup.Jce.JceStruct
    {
        public ModRelationReq()
        {
        }
        private long _lUid;
        private int _iOp;
        private string _sSource = "";
        public UserId tId { get; set; }
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public int iOp
        {
            get { return _iOp; }
            set { _iOp = value; }
        }

        public string sSource
        {
            get { return _sSource; }
            set { _sSource = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            _os.Write(iOp, 2);
            _os.Write(sSource, 3, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            iOp = _is.Read(iOp, 2, false);
            sSource = _is.Read(sSource, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(tId, "tId");
            d.Display(lUid, "lUid");
            d.Display(iOp, "iOp");
            d.Display(sSource, "sSource");
        }

    }

    /// <summary>
    /// An int at tag 0 and a message at tag 1, the same layout as EditGuildPosRsp.
    /// </summary>
    public sealed class ModRelationRsp : Wup.Jce.JceStruct
    {
        public ModRelationRsp()
        {
        }
        private int _iNewRelation;
        private string _sMessage = "";
        public int iNewRelation
        {
            get { return _iNewRelation; }
            set { _iNewRelation = value; }
        }

        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iNewRelation, 0);
            _os.Write(sMessage, 1, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iNewRelation = _is.Read(iNewRelation, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(iNewRelation, "iNewRelation");
            d.Display(sMessage, "sMessage");
        }

    }

    /// <summary>
    /// Int code at tag 0 and message at tag 1; the string is written with the same three-argument
    /// Write call used for every string in this file.
    /// </summary>
    public sealed class SetMessageConnectStatusRsp : Wup.Jce.JceStruct
    {
        public SetMessageConnectStatusRsp()
        {
        }
        private int _iCode;
        private string _sMsg = "";
        public int iCode
        {
            get { return _iCode; }
            set { _iCode = value; }
        }

        public string sMsg
        {
            get { return _sMsg; }
            set { _sMsg = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sMsg, 1, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(iCode, "iCode");
            d.Display(sMsg, "sMsg");
        }

    }

    /// <summary>
    /// iLevel at tag 0 and sMessage at tag 1; Display labels values with literal strings, so a
    /// renamed property keeps its old name in the dump unless the label changes too.
    /// </summary>
    public sealed class SettingSetupRsp : Wup.Jce.JceStruct
    {
        public SettingSetupRsp()
        {
        }
        private int _iLevel;
        private string _sMessage = "";
        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }

        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iLevel, 0);
            _os.Write(sMessage, 1, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iLevel = _is.Read(iLevel, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(iLevel, "iLevel");
            d.Display(sMessage, "sMessage");
        }

    }

    /// <summary>
    /// Two longs at tags 0 and 1, a nested SuperFansInfo at tag 2 and an int at tag 3, matching the
    /// order in which the properties are declared.
    /// </summary>
    public sealed class SuperFansExtendInfo : Wup.Jce.JceStruct
    {
        public SuperFansExtendInfo()
        {
        }
        private long _lUid;
        private long _lPid;
        private int _iOpType;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public SuperFansInfo tInfo { get; set; }
        public int iOpType
        {
            get { return _iOpType; }
            set { _iOpType = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(tInfo, 2);
            _os.Write(iOpType, 3);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            // Reads stay in ascending tag order, the same order in which WriteTo emits the fields.
            tInfo = (SuperFansInfo)_is.Read<SuperFansInfo>(tInfo, 2, false);
            iOpType = _is.Read(iOpType, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(lUid, "lUid");
            d.Display(lPid, "lPid");
            d.Display(tInfo, "tInfo");
            d.Display(iOpType, "iOpType");
        }

    }

    /// <summary>
    /// Same UserId-then-long layout as FansScoreUpReq, with tUserId at tag 0 and lPid at tag 1.
    /// </summary>
    public sealed class SuperFansRankListReq : Wup.Jce.JceStruct
    {
        public SuperFansRankListReq()
        {
        }
        private long _lPid;
        public UserId tUserId { get; set; }
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        /// <summary>
        /// Prints both values under their property names, in tag order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(tUserId, "tUserId");
            d.Display(lPid, "lPid");
        }

    }

}
