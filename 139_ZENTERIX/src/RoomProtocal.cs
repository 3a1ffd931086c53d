using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
#if false // built from 012's OrderInvitationInfo.cs (the later form, with sInvitationId, tag 7): see the csproj
    /// <summary>
    /// An order invitation between a presenter and a customer, encoded as Jce tags 0 to 6. The
    /// nested tRequirement at tag 3 is the only member without a backing field or default.
    /// </summary>
    public sealed class OrderInvitationInfo : JceStruct
    {
        public OrderInvitationInfo()
        {
        }
        public long lPresenterUid
        {
            get{ return _lPresenterUid; }
            set{ _lPresenterUid = value; }
        }
        public long lCustomerUid
        {
            get{ return _lCustomerUid; }
            set{ _lCustomerUid = value; }
        }
        public string sCustomerNick
        {
            get{ return _sCustomerNick; }
            set{ _sCustomerNick = value; }
        }
        public AccompanyOrderRequirement tRequirement
        {
            get; set;
        }
        public string sPresenterNick
        {
            get{ return _sPresenterNick; }
            set{ _sPresenterNick = value; }
        }
        public string sPresenterAvatar
        {
            get{ return _sPresenterAvatar; }
            set{ _sPresenterAvatar = value; }
        }
        public int iSourceType
        {
            get{ return _iSourceType; }
            set{ _iSourceType = value; }
        }
        /// <summary>
        /// Tag numbers are the wire identity of each field and must match ReadFrom on both ends. A
        /// new field needs an unused tag, and an existing tag must keep its type, or peers misread
        /// the stream.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
            _os.Write(lCustomerUid, 1);
            _os.Write(sCustomerNick, 2, false);
            _os.Write(tRequirement, 3);
            _os.Write(sPresenterNick, 4, false);
            _os.Write(sPresenterAvatar, 5, false);
            _os.Write(iSourceType, 6);
        }
        /// <summary>
        /// Each Read gets the current value as the type template and as the fallback. With
        /// isRequire false, a missing tag does not throw and leaves the property as it was. If an
        /// instance is read twice, fields absent from the second stream keep their values from the
        /// first.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            lCustomerUid = _is.Read(lCustomerUid, 1, false);
            sCustomerNick = _is.Read(sCustomerNick, 2, false);
            // The nested struct is an auto-property with no initializer, so on a new instance the
            // template passed here is null.
            tRequirement = (AccompanyOrderRequirement) _is.Read(tRequirement, 3, false);
            sPresenterNick = _is.Read(sPresenterNick, 4, false);
            sPresenterAvatar = _is.Read(sPresenterAvatar, 5, false);
            iSourceType = _is.Read(iSourceType, 6, false);
        }
        /// <summary>
        /// This is diagnostic output only and is not part of the wire format. The order follows the
        /// tags so that printed dumps line up with the encoded fields.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(lCustomerUid, "lCustomerUid");
            _ds.Display(sCustomerNick, "sCustomerNick");
            _ds.Display(tRequirement, "tRequirement");
            _ds.Display(sPresenterNick, "sPresenterNick");
            _ds.Display(sPresenterAvatar, "sPresenterAvatar");
            _ds.Display(iSourceType, "iSourceType");
        }
        /// <summary>
        /// These initializers are the values written when a caller never sets a property. They are
        /// also what ReadFrom leaves in place when a tag is absent. A string starts as "" rather
        /// than null, but its setter still accepts null.
        /// </summary>
        private long _lPresenterUid = 0;
        private long _lCustomerUid = 0;
        private string _sCustomerNick = "";
        private string _sPresenterNick = "";
        private string _sPresenterAvatar = "";
        private int _iSourceType = 0;
    }
#endif

    /// <summary>
    /// Weekly growth figures for a presenter. It is nested at tag 4 of both PresenterLevelNotice
    /// and PresenterLevelProgressRsp, so its tags affect both of them.
    /// </summary>
    public sealed class PresenterGrowInfo : JceStruct
    {
        public PresenterGrowInfo()
        {
        }
        public long lWeeklyExp
        {
            get{ return _lWeeklyExp; }
            set{ _lWeeklyExp = value; }
        }
        public long lWeeklyIncExp
        {
            get{ return _lWeeklyIncExp; }
            set{ _lWeeklyIncExp = value; }
        }
        public int iRank
        {
            get{ return _iRank; }
            set{ _iRank = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lWeeklyExp, 0);
            _os.Write(lWeeklyIncExp, 1);
            _os.Write(iRank, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lWeeklyExp = _is.Read(lWeeklyExp, 0, false);
            lWeeklyIncExp = _is.Read(lWeeklyIncExp, 1, false);
            iRank = _is.Read(iRank, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lWeeklyExp, "lWeeklyExp");
            _ds.Display(lWeeklyIncExp, "lWeeklyIncExp");
            _ds.Display(iRank, "iRank");
        }
        private long _lWeeklyExp = 0;
        private long _lWeeklyIncExp = 0;
        private int _iRank = 0;
    }

    /// <summary>
    /// The base level record for a presenter. It is nested at tag 0 of both PresenterLevelNotice
    /// and PresenterLevelProgressRsp.
    /// </summary>
    public sealed class PresenterLevelBase : JceStruct
    {
        public PresenterLevelBase()
        {
        }
        public long lPid
        {
            get{ return _lPid; }
            set{ _lPid = value; }
        }
        public int iLevel
        {
            get{ return _iLevel; }
            set{ _iLevel = value; }
        }
        public long lExp
        {
            get{ return _lExp; }
            set{ _lExp = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iLevel, 1);
            _os.Write(lExp, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            iLevel = _is.Read(iLevel, 1, false);
            lExp = _is.Read(lExp, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(iLevel, "iLevel");
            _ds.Display(lExp, "lExp");
        }
        private long _lPid = 0;
        private int _iLevel = 0;
        private long _lExp = 0;
    }

    /// <summary>
    /// Same tags, types and order as PresenterLevelProgressRsp, so the same bytes decode as either
    /// type.
    /// </summary>
    public sealed class PresenterLevelNotice : JceStruct
    {
        public PresenterLevelNotice()
        {
        }
        public PresenterLevelBase tLevelBase
        {
            get; set;
        }
        public long lCurrLevelExp
        {
            get{ return _lCurrLevelExp; }
            set{ _lCurrLevelExp = value; }
        }
        public long lNextLevelExp
        {
            get{ return _lNextLevelExp; }
            set{ _lNextLevelExp = value; }
        }
        public long lNext2LevelExp
        {
            get{ return _lNext2LevelExp; }
            set{ _lNext2LevelExp = value; }
        }
        public PresenterGrowInfo tGrowInfo
        {
            get; set;
        }
        public int iLightUp
        {
            get{ return _iLightUp; }
            set{ _iLightUp = value; }
        }
        public int iLevelMax
        {
            get{ return _iLevelMax; }
            set{ _iLevelMax = value; }
        }
        /// <summary>
        /// A change to a tag here splits this layout from PresenterLevelProgressRsp, and after that
        /// the shared bytes no longer decode as both.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tLevelBase, 0);
            _os.Write(lCurrLevelExp, 1);
            _os.Write(lNextLevelExp, 2);
            _os.Write(lNext2LevelExp, 3);
            _os.Write(tGrowInfo, 4);
            _os.Write(iLightUp, 5);
            _os.Write(iLevelMax, 6);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Both nested structs start as null on a new instance. This read and the one at tag 4
            // receive null as their template unless a caller has assigned them first.
            tLevelBase = (PresenterLevelBase) _is.Read(tLevelBase, 0, false);
            lCurrLevelExp = _is.Read(lCurrLevelExp, 1, false);
            lNextLevelExp = _is.Read(lNextLevelExp, 2, false);
            lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
            tGrowInfo = (PresenterGrowInfo) _is.Read(tGrowInfo, 4, false);
            iLightUp = _is.Read(iLightUp, 5, false);
            iLevelMax = _is.Read(iLevelMax, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tLevelBase, "tLevelBase");
            _ds.Display(lCurrLevelExp, "lCurrLevelExp");
            _ds.Display(lNextLevelExp, "lNextLevelExp");
            _ds.Display(lNext2LevelExp, "lNext2LevelExp");
            _ds.Display(tGrowInfo, "tGrowInfo");
            _ds.Display(iLightUp, "iLightUp");
            _ds.Display(iLevelMax, "iLevelMax");
        }
        private long _lCurrLevelExp = 0;
        private long _lNextLevelExp = 0;
        private long _lNext2LevelExp = 0;
        private int _iLightUp = 0;
        private int _iLevelMax = 0;
    }

    /// <summary>
    /// tId is a nested struct with no initializer, so it is null until a caller sets it or ReadFrom
    /// fills it.
    /// </summary>
    public sealed class PresenterLevelProgressReq : JceStruct
    {
        public PresenterLevelProgressReq()
        {
        }
        public UserId tId
        {
            get; set;
        }
        public long lPid
        {
            get{ return _lPid; }
            set{ _lPid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId) _is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
        private long _lPid = 0;
    }

    /// <summary>
    /// Mirrors PresenterLevelNotice tag for tag. Edit both together to keep the shared layout.
    /// </summary>
    public sealed class PresenterLevelProgressRsp : JceStruct
    {
        public PresenterLevelProgressRsp()
        {
        }
        public PresenterLevelBase tLevelBase
        {
            get; set;
        }
        public long lCurrLevelExp
        {
            get{ return _lCurrLevelExp; }
            set{ _lCurrLevelExp = value; }
        }
        public long lNextLevelExp
        {
            get{ return _lNextLevelExp; }
            set{ _lNextLevelExp = value; }
        }
        public long lNext2LevelExp
        {
            get{ return _lNext2LevelExp; }
            set{ _lNext2LevelExp = value; }
        }
        public PresenterGrowInfo tGrowInfo
        {
            get; set;
        }
        public int iLightUp
        {
            get{ return _iLightUp; }
            set{ _iLightUp = value; }
        }
        public int iLevelMax
        {
            get{ return _iLevelMax; }
            set{ _iLevelMax = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tLevelBase, 0);
            _os.Write(lCurrLevelExp, 1);
            _os.Write(lNextLevelExp, 2);
            _os.Write(lNext2LevelExp, 3);
            _os.Write(tGrowInfo, 4);
            _os.Write(iLightUp, 5);
            _os.Write(iLevelMax, 6);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tLevelBase = (PresenterLevelBase) _is.Read(tLevelBase, 0, false);
            lCurrLevelExp = _is.Read(lCurrLevelExp, 1, false);
            lNextLevelExp = _is.Read(lNextLevelExp, 2, false);
            lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
            tGrowInfo = (PresenterGrowInfo) _is.Read(tGrowInfo, 4, false);
            iLightUp = _is.Read(iLightUp, 5, false);
            iLevelMax = _is.Read(iLevelMax, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tLevelBase, "tLevelBase");
            _ds.Display(lCurrLevelExp, "lCurrLevelExp");
            _ds.Display(lNextLevelExp, "lNextLevelExp");
            _ds.Display(lNext2LevelExp, "lNext2LevelExp");
            _ds.Display(tGrowInfo, "tGrowInfo");
            _ds.Display(iLightUp, "iLightUp");
            _ds.Display(iLevelMax, "iLevelMax");
        }
        private long _lCurrLevelExp = 0;
        private long _lNextLevelExp = 0;
        private long _lNext2LevelExp = 0;
        private int _iLightUp = 0;
        private int _iLevelMax = 0;
    }

    /// <summary>
    /// This is the element type of vQQs in both QQListNotice and QQListRsp. Any tag change here
    /// alters the encoding of both lists.
    /// </summary>
    public sealed class QQEnterNotice : JceStruct
    {
        public QQEnterNotice()
        {
        }
        public long lUid
        {
            get{ return _lUid; }
            set{ _lUid = value; }
        }
        public string sNickName
        {
            get{ return _sNickName; }
            set{ _sNickName = value; }
        }
        public int iNickNameColor
        {
            get{ return _iNickNameColor; }
            set{ _iNickNameColor = value; }
        }
        public string sNotice
        {
            get{ return _sNotice; }
            set{ _sNotice = value; }
        }
        public int iNoticeColor
        {
            get{ return _iNoticeColor; }
            set{ _iNoticeColor = value; }
        }
        /// <summary>
        /// The color fields are written as plain ints with no range check. Whatever a caller stores
        /// goes out unchanged.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, false);
            _os.Write(iNickNameColor, 2);
            _os.Write(sNotice, 3, false);
            _os.Write(iNoticeColor, 4);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            iNickNameColor = _is.Read(iNickNameColor, 2, false);
            sNotice = _is.Read(sNotice, 3, false);
            iNoticeColor = _is.Read(iNoticeColor, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(iNickNameColor, "iNickNameColor");
            _ds.Display(sNotice, "sNotice");
            _ds.Display(iNoticeColor, "iNoticeColor");
        }
        private long _lUid = 0;
        private string _sNickName = "";
        private int _iNickNameColor = 0;
        private string _sNotice = "";
        private int _iNoticeColor = 0;
    }

    /// <summary>
    /// A reply that lacks tag 0 reads as iReturnCode 0. That cannot be told apart from a reply that
    /// sent 0 explicitly.
    /// </summary>
    public sealed class QQHeartBeatEventRsp : JceStruct
    {
        public QQHeartBeatEventRsp()
        {
        }
        public int iReturnCode
        {
            get{ return _iReturnCode; }
            set{ _iReturnCode = value; }
        }
        public string sMsg
        {
            get{ return _sMsg; }
            set{ _sMsg = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReturnCode, 0);
            _os.Write(sMsg, 1, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iReturnCode = _is.Read(iReturnCode, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iReturnCode, "iReturnCode");
            _ds.Display(sMsg, "sMsg");
        }
        private int _iReturnCode = 0;
        private string _sMsg = "";
    }

    /// <summary>
    /// eOp and eSource are auto-properties that start at 0. This type never checks them against any
    /// set of allowed values.
    /// </summary>
    public sealed class QQHeartBeatReq : JceStruct
    {
        public QQHeartBeatReq()
        {
        }
        public UserId tId
        {
            get; set;
        }
        public int eOp
        {
            get; set;
        }
        public string sChan
        {
            get{ return _sChan; }
            set{ _sChan = value; }
        }
        public int eSource
        {
            get; set;
        }
        public long lPid
        {
            get{ return _lPid; }
            set{ _lPid = value; }
        }
        public string sNickName
        {
            get{ return _sNickName; }
            set{ _sNickName = value; }
        }
        public string sIv
        {
            get{ return _sIv; }
            set{ _sIv = value; }
        }
        public string sEncryptedData
        {
            get{ return _sEncryptedData; }
            set{ _sEncryptedData = value; }
        }
        public string sAppId
        {
            get{ return _sAppId; }
            set{ _sAppId = value; }
        }
        /// <summary>
        /// sIv and sEncryptedData are written exactly as set. This type neither encrypts nor
        /// decodes them; it only carries the strings at tags 6 and 7.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(eOp, 1);
            _os.Write(sChan, 2, false);
            _os.Write(eSource, 3);
            _os.Write(lPid, 4);
            _os.Write(sNickName, 5, false);
            _os.Write(sIv, 6, false);
            _os.Write(sEncryptedData, 7, false);
            _os.Write(sAppId, 8, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // tId is null on a new instance, so this read receives null as its template.
            tId = (UserId) _is.Read(tId, 0, false);
            eOp = _is.Read(eOp, 1, false);
            sChan = _is.Read(sChan, 2, false);
            eSource = _is.Read(eSource, 3, false);
            lPid = _is.Read(lPid, 4, false);
            sNickName = _is.Read(sNickName, 5, false);
            sIv = _is.Read(sIv, 6, false);
            sEncryptedData = _is.Read(sEncryptedData, 7, false);
            sAppId = _is.Read(sAppId, 8, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(eOp, "eOp");
            _ds.Display(sChan, "sChan");
            _ds.Display(eSource, "eSource");
            _ds.Display(lPid, "lPid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sIv, "sIv");
            _ds.Display(sEncryptedData, "sEncryptedData");
            _ds.Display(sAppId, "sAppId");
        }
        private string _sChan = "";
        private long _lPid = 0;
        private string _sNickName = "";
        private string _sIv = "";
        private string _sEncryptedData = "";
        private string _sAppId = "";
    }

    /// <summary>
    /// No other type in this file refers to QQInfo. Its tags are fixed only by its own WriteTo and
    /// ReadFrom.
    /// </summary>
    public sealed class QQInfo : JceStruct
    {
        public QQInfo()
        {
        }
        public long lUid
        {
            get{ return _lUid; }
            set{ _lUid = value; }
        }
        public string sNickName
        {
            get{ return _sNickName; }
            set{ _sNickName = value; }
        }
        public int iYearVip
        {
            get{ return _iYearVip; }
            set{ _iYearVip = value; }
        }
        public int iYellowYearVip
        {
            get{ return _iYellowYearVip; }
            set{ _iYellowYearVip = value; }
        }
        public int iLevelQQVip
        {
            get{ return _iLevelQQVip; }
            set{ _iLevelQQVip = value; }
        }
        public int iLevelYellowVip
        {
            get{ return _iLevelYellowVip; }
            set{ _iLevelYellowVip = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, false);
            _os.Write(iYearVip, 2);
            _os.Write(iYellowYearVip, 3);
            _os.Write(iLevelQQVip, 4);
            _os.Write(iLevelYellowVip, 5);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            iYearVip = _is.Read(iYearVip, 2, false);
            iYellowYearVip = _is.Read(iYellowYearVip, 3, false);
            iLevelQQVip = _is.Read(iLevelQQVip, 4, false);
            iLevelYellowVip = _is.Read(iLevelYellowVip, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(iYearVip, "iYearVip");
            _ds.Display(iYellowYearVip, "iYellowYearVip");
            _ds.Display(iLevelQQVip, "iLevelQQVip");
            _ds.Display(iLevelYellowVip, "iLevelYellowVip");
        }
        private long _lUid = 0;
        private string _sNickName = "";
        private int _iYearVip = 0;
        private int _iYellowYearVip = 0;
        private int _iLevelQQVip = 0;
        private int _iLevelYellowVip = 0;
    }

    /// <summary>
    /// Here the list sits at tag 1, while QQListRsp carries the same element type at tag 2. The two
    /// messages cannot be parsed as each other.
    /// </summary>
    public sealed class QQListNotice : JceStruct
    {
        public QQListNotice()
        {
        }
        public long lPid
        {
            get{ return _lPid; }
            set{ _lPid = value; }
        }
        public List<QQEnterNotice> vQQs
        {
            get; set;
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(vQQs, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            // vQQs has no initializer, so a new instance passes null as the list template.
            // Whatever list the read returns replaces the property outright.
            vQQs = (List<QQEnterNotice>) _is.Read(vQQs, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(vQQs, "vQQs");
        }
        private long _lPid = 0;
    }

    public sealed class QQListReq : JceStruct
    {
        public QQListReq()
        {
        }
        public UserId tId
        {
            get; set;
        }
        public long lPid
        {
            get{ return _lPid; }
            set{ _lPid = value; }
        }
        /// <summary>
        /// iNum is written exactly as set. Zero or a negative value is not rejected here.
        /// </summary>
        public int iNum
        {
            get{ return _iNum; }
            set{ _iNum = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iNum, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId) _is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iNum = _is.Read(iNum, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iNum, "iNum");
        }
        private long _lPid = 0;
        private int _iNum = 0;
    }

    /// <summary>
    /// The return code and message come first, and the list follows at tag 2.
    /// </summary>
    public sealed class QQListRsp : JceStruct
    {
        public QQListRsp()
        {
        }
        public int iReturnCode
        {
            get{ return _iReturnCode; }
            set{ _iReturnCode = value; }
        }
        public string sMsg
        {
            get{ return _sMsg; }
            set{ _sMsg = value; }
        }
        public List<QQEnterNotice> vQQs
        {
            get; set;
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReturnCode, 0);
            _os.Write(sMsg, 1, false);
            _os.Write(vQQs, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iReturnCode = _is.Read(iReturnCode, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
            // If tag 2 is absent, vQQs keeps its prior value, which is null on a new instance.
            vQQs = (List<QQEnterNotice>) _is.Read(vQQs, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iReturnCode, "iReturnCode");
            _ds.Display(sMsg, "sMsg");
            _ds.Display(vQQs, "vQQs");
        }
        private int _iReturnCode = 0;
        private string _sMsg = "";
    }

    /// <summary>
    /// The rank is a long here, while PresenterGrowInfo.iRank is an int. Values moved between the
    /// two are not interchangeable without a cast.
    /// </summary>
    public sealed class QQRankItem : JceStruct
    {
        public QQRankItem()
        {
        }
        public long lUid
        {
            get{ return _lUid; }
            set{ _lUid = value; }
        }
        /// <summary>
        /// Tags 0 to 2 carry uid, rank and score in that order. A reader that swaps rank and score
        /// would still decode without error, because all three are longs.
        /// </summary>
        public long lRank
        {
            get{ return _lRank; }
            set{ _lRank = value; }
        }
        public long lScore
        {
            get{ return _lScore; }
            set{ _lScore = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lRank, 1);
            _os.Write(lScore, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lRank = _is.Read(lRank, 1, false);
            lScore = _is.Read(lScore, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lRank, "lRank");
            _ds.Display(lScore, "lScore");
        }
        private long _lUid = 0;
        private long _lRank = 0;
        private long _lScore = 0;
    }
}
