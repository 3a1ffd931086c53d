/*
 * Defines the JCE wire structs for requests and responses about meetings, multi-PK invitations and
 * panels, order broadcasts, receptionist statistics, relations and master seats, plus the value
 * structs they nest. Each struct derives from JceStruct and overrides three methods. WriteTo emits
 * each field under a fixed numeric tag in ascending order, ReadFrom reads the same tags back into
 * the properties, and Display prints each field with a name label through JceDisplayer. Structs
 * nest by reference: GetMeetingStatByUidRsp carries a LiveMeetingSyncNotice, which carries a
 * MeetingStat and a MeetingSeat list, and MeetingActionReq carries a MeetingExtraInfo, which
 * carries a LocationPos. The tag numbers are the contract with the peer, so WriteTo and ReadFrom
 * in a struct must keep the same tag for each field.
 */
namespace ZENTERIX {
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    // 获取嘉宾统计
    public sealed class GetMeetingStatByUidRsp : JceStruct
    {
        /// <summary>
        /// Starts as an empty string instead of null, so a new instance already has a string to
        /// write under tag 0. The same value is what ReadFrom passes as the fallback for that tag.
        /// </summary>
        private string _sMessage = "";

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
        /// Null until it is assigned or read. It travels under tag 1 as a nested struct that
        /// serializes through its own tags.
        /// </summary>
        public LiveMeetingSyncNotice tStat { get; set; }

        public RoomBackgroundDetail tDetail { get; set; }

        /// <summary>
        /// Writes tags 0 to 2 in order. Only the string write passes the extra true flag, and every
        /// string write in this namespace passes it the same way.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
            _os.Write(tStat, 1);
            _os.Write(tDetail, 2);
        }

        /// <summary>
        /// Each read passes the property's current value and false as the required flag. In JCE
        /// this means an absent tag keeps that current value instead of failing. The generic
        /// overload returns object, which is why each nested read is cast back to its type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            tStat = (LiveMeetingSyncNotice)_is.Read<LiveMeetingSyncNotice>(tStat, 1, false);
            tDetail = (RoomBackgroundDetail)_is.Read<RoomBackgroundDetail>(tDetail, 2, false);
        }

        /// <summary>
        /// Builds an indented debug dump at the given level. The labels are literal strings, so
        /// renaming a property does not change its label, and a label can drift from the name
        /// unless it is edited by hand.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display<LiveMeetingSyncNotice>(tStat, "tStat");
            _ds.Display<RoomBackgroundDetail>(tDetail, "tDetail");
        }
    }

    // 获取当前面板数据 Req
    public sealed class GetMultiPKPanelInfoReq : JceStruct
    {
        private long _lPid;

        /// <summary>
        /// Caller identity, sent as a nested struct under tag 0. It stays null until set.
        /// </summary>
        public UserId tId { get; set; }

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
        /// Tag 0 is the caller identity and tag 1 is the pid. ReadFrom below must use the same two
        /// numbers, or the values land in the wrong fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }

        /// <summary>
        /// A payload without tag 1 leaves lPid at its current value, which is 0 on a newly
        /// constructed instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }

    // 获取当前面板数据 Rsp
    public sealed class GetMultiPKPanelInfoRsp : JceStruct
    {
        private int _iRetCode;

        public MultiPKPanelInfo tInfo { get; set; }

        public int iRetCode
        {
            get
            {
                return _iRetCode;
            }
            set
            {
                _iRetCode = value;
            }
        }

        /// <summary>
        /// The panel info goes under tag 0 and the return code under tag 1. In
        /// GetOrderBroadcastInfoRsp the code comes first. The layout is decided by the tags, not by
        /// the order in which the properties are declared.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tInfo, 0);
            _os.Write(iRetCode, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tInfo = (MultiPKPanelInfo)_is.Read<MultiPKPanelInfo>(tInfo, 0, false);
            // If tag 1 is absent, iRetCode keeps its prior value, which is 0 on a new instance.
            // That result cannot be told apart from an explicit 0 sent by the peer.
            iRetCode = _is.Read(iRetCode, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<MultiPKPanelInfo>(tInfo, "tInfo");
            _ds.Display(iRetCode, "iRetCode");
        }
    }

    // 下单播报信息 Req
    public sealed class GetOrderBroadcastInfoReq : JceStruct
    {
        private long _anthorId;

        private string _streamName = "";

        private int _appid;

        /// <summary>
        /// String list written under tag 0, ahead of the scalar fields. It is null until assigned.
        /// </summary>
        public List<string> busses { get; set; }


        public long anthorId
        {
            get
            {
                return _anthorId;
            }
            set
            {
                _anthorId = value;
            }
        }


        public string streamName
        {
            get
            {
                return _streamName;
            }
            set
            {
                _streamName = value;
            }
        }


        public int appid
        {
            get
            {
                return _appid;
            }
            set
            {
                _appid = value;
            }
        }

        /// <summary>
        /// Writes the list under tag 0, then anthorId, streamName and appid under tags 1 to 3. Only
        /// streamName takes the extra string flag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(busses, 0);
            _os.Write(anthorId, 1);
            _os.Write(streamName, 2, true);
            _os.Write(appid, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current list is the fallback. A payload missing tag 0 keeps whatever busses
            // already referenced, which is null on a new instance.
            busses = (List<string>)_is.Read<List<string>>(busses, 0, false);
            anthorId = _is.Read(anthorId, 1, false);
            streamName = _is.Read(streamName, 2, false);
            appid = _is.Read(appid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // The string type argument selects the list overload of Display rather than the
            // single-value one.
            _ds.Display<string>(busses, "busses");
            _ds.Display(anthorId, "anthorId");
            _ds.Display(streamName, "streamName");
            _ds.Display(appid, "appid");
        }
    }

    // 下单播报信息 Rsp
    public sealed class GetOrderBroadcastInfoRsp : JceStruct
    {
        private int _ret;

        private long _anthorId;

        public int ret
        {
            get
            {
                return _ret;
            }
            set
            {
                _ret = value;
            }
        }


        public long anthorId
        {
            get
            {
                return _anthorId;
            }
            set
            {
                _anthorId = value;
            }
        }

        /// <summary>
        /// One nested OrderBroadcastInfo per entry, all written together under the single tag 2.
        /// </summary>
        public List<OrderBroadcastInfo> broadcastInfos { get; set; }

        /// <summary>
        /// The return code, anthorId and the list go under tags 0, 1 and 2, the same order as they
        /// are declared.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(ret, 0);
            _os.Write(anthorId, 1);
            _os.Write(broadcastInfos, 2);
        }

        /// <summary>
        /// Example: a payload carrying only tags 0 and 1 fills ret and anthorId from the wire,
        /// while broadcastInfos stays null on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            ret = _is.Read(ret, 0, false);
            anthorId = _is.Read(anthorId, 1, false);
            broadcastInfos = (List<OrderBroadcastInfo>)_is.Read<List<OrderBroadcastInfo>>(broadcastInfos, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(ret, "ret");
            _ds.Display(anthorId, "anthorId");
            _ds.Display<OrderBroadcastInfo>(broadcastInfos, "broadcastInfos");
        }
    }

    // 获取当前时间之后的陪玩对象（目前为抢单对象）的统计数据
    public sealed class GetReceptionistDataByTimeReq:JceStruct
    {
        /// <summary>
        /// Plain long with no conversion or range check in this struct. It goes out under tag 1
        /// exactly as set.
        /// </summary>
        private long _lOfferSeatTime;

        public UserId tId { get; set; }

        // 上抢单时间
        public long lOfferSeatTime
        {
            get
            {
                return _lOfferSeatTime;
            }
            set
            {
                _lOfferSeatTime = value;
            }
        }

        /// <summary>
        /// Identity goes under tag 0 and the offer seat time under tag 1. ReadFrom mirrors both
        /// numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lOfferSeatTime, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lOfferSeatTime = _is.Read(lOfferSeatTime, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tId, "tId");
            _ds.Display(lOfferSeatTime, "lOfferSeatTime");
        }
    }

    // 获取当前时间之后的陪玩对象（目前为抢单对象）的统计数据
    public sealed class GetReceptionistDataByTimeRsp : JceStruct
    {
        private int _iReceptionCustomerNum;

        private int _iReceptionWorth;

        private int _iReceptionOrderNum;

        /// <summary>
        /// The only double in this struct. It sits at tag 3 between the integer counts, so its tag
        /// must stay 3 for the counts around it to decode correctly.
        /// </summary>
        private double _dEvaluteScore;

        private int _iPurchaseCustomerNum;

        // 上抢单接粉数
        public int iReceptionCustomerNum
        {
            get
            {
                return _iReceptionCustomerNum;
            }
            set
            {
                _iReceptionCustomerNum = value;
            }
        }

        // 上抢单的收入［单位未知］
        public int iReceptionWorth
        {
            get
            {
                return _iReceptionWorth;
            }
            set
            {
                _iReceptionWorth = value;
            }
        }

        // 上抢单的接单数量
        public int iReceptionOrderNum
        {
            get
            {
                return _iReceptionOrderNum;
            }
            set
            {
                _iReceptionOrderNum = value;
            }
        }

        // 服务质量评分
        public double dEvaluteScore
        {
            get
            {
                return _dEvaluteScore;
            }
            set
            {
                _dEvaluteScore = value;
            }
        }

        // 上抢单的购买粉丝数
        public int iPurchaseCustomerNum
        {
            get
            {
                return _iPurchaseCustomerNum;
            }
            set
            {
                _iPurchaseCustomerNum = value;
            }
        }

        /// <summary>
        /// Five fields under tags 0 through 4, following the declaration order of the properties.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReceptionCustomerNum, 0);
            _os.Write(iReceptionWorth, 1);
            _os.Write(iReceptionOrderNum, 2);
            _os.Write(dEvaluteScore, 3);
            _os.Write(iPurchaseCustomerNum, 4);
        }

        /// <summary>
        /// Counts missing from the payload stay 0, and the score stays 0.0, on a new instance. A
        /// zero can therefore mean either "not sent" or "really zero".
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iReceptionCustomerNum = _is.Read(iReceptionCustomerNum, 0, false);
            iReceptionWorth = _is.Read(iReceptionWorth, 1, false);
            iReceptionOrderNum = _is.Read(iReceptionOrderNum, 2, false);
            dEvaluteScore = _is.Read(dEvaluteScore, 3, false);
            iPurchaseCustomerNum = _is.Read(iPurchaseCustomerNum, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Labels match the property names, including the spelling of dEvaluteScore, so
            // searches against dumps must use that spelling.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iReceptionCustomerNum, "iReceptionCustomerNum");
            _ds.Display(iReceptionWorth, "iReceptionWorth");
            _ds.Display(iReceptionOrderNum, "iReceptionOrderNum");
            _ds.Display(dEvaluteScore, "dEvaluteScore");
            _ds.Display(iPurchaseCustomerNum, "iPurchaseCustomerNum");
        }
    }

    // 获取关系
    public sealed class GetRelationReq : JceStruct
    {
        private long _lUid;

        // 当前uid
        public UserId tId { get; set; }

        // 查询哪个嘉宾uid的面板数据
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

        /// <summary>
        /// Tag 0 carries the caller and tag 1 the uid being queried.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both reads are optional. A request without tag 1 queries with lUid left at 0 on a
            // new instance.
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tId, "tId");
            _ds.Display(lUid, "lUid");
        }
    }

    // 获取关系
    public sealed class GetRelationRsp : JceStruct
    {
        /// <summary>
        /// The whole response is this one nested item under tag 0.
        /// </summary>
        public RelationItem tItem { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tItem, 0);
        }

        /// <summary>
        /// If tag 0 is absent, tItem keeps its current reference, which is null on a new instance.
        /// Code reading the relation must allow for null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tItem = (RelationItem)_is.Read<RelationItem>(tItem, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<RelationItem>(tItem, "tItem");
        }
    }

    // 检查房间里是否有主驾
    public sealed class HasMasterSeatInRoomReq : JceStruct
    {
        private long _lPresenterUid;

        public UserId tId { get; set; }

        /// <summary>
        /// 房间 ID
        /// </summary>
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
        /// Same two-tag layout as MasterProfileInRoomReq: the identity at 0 and the presenter uid
        /// at 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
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
            _ds.Display<UserId>(tId, "tId");
            _ds.Display(lPresenterUid, "lPresenterUid");
        }
    }

    // 检查房间里是否有主驾
    public sealed class HasMasterSeatInRoomRsp : JceStruct
    {
        /// <summary>
        /// Integer flag rather than bool. Nothing in this struct limits it to 0 and 1, so readers
        /// should not assume only those two values.
        /// </summary>
        private int _iHasMasterSeat;

        public int iHasMasterSeat
        {
            get
            {
                return _iHasMasterSeat;
            }
            set
            {
                _iHasMasterSeat = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iHasMasterSeat, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag 0 leaves the flag at its current value, which is 0 on a new instance.
            iHasMasterSeat = _is.Read(iHasMasterSeat, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iHasMasterSeat, "iHasMasterSeat");
        }
    }


    // 邀请 请求
    public sealed class InviteMultiPKReq : JceStruct
    {
        private long _lInviteePid;

        private int _iOpType;

        /// <summary>
        /// Written last, under tag 4, after the nested context. Its numeric values are not checked
        /// here.
        /// </summary>
        private int _iPKModeType;

        public UserId tId { get; set; }

        public long lInviteePid
        {
            get
            {
                return _lInviteePid;
            }
            set
            {
                _lInviteePid = value;
            }
        }

        public int iOpType
        {
            get
            {
                return _iOpType;
            }
            set
            {
                _iOpType = value;
            }
        }

        public MultiPKUserContext tContext { get; set; }

        public int iPKModeType
        {
            get
            {
                return _iPKModeType;
            }
            set
            {
                _iPKModeType = value;
            }
        }

        /// <summary>
        /// Five tags in order: the identity, the invitee pid, the operation type, the context
        /// struct at tag 3 between two ints, and the PK mode type at tag 4. Renumbering any of them
        /// breaks decoding on the peer that still uses the old tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lInviteePid, 1);
            _os.Write(iOpType, 2);
            _os.Write(tContext, 3);
            _os.Write(iPKModeType, 4);
        }

        /// <summary>
        /// Each field is read independently. A payload carrying only tags 0 and 1 leaves iOpType
        /// and iPKModeType at 0 and tContext null on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lInviteePid = _is.Read(lInviteePid, 1, false);
            iOpType = _is.Read(iOpType, 2, false);
            tContext = (MultiPKUserContext)_is.Read<MultiPKUserContext>(tContext, 3, false);
            iPKModeType = _is.Read(iPKModeType, 4, false);
        }

        /// <summary>
        /// The MultiPKUserContext type argument routes tContext to the nested-struct overload,
        /// which indents its fields one level deeper.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tId, "tId");
            _ds.Display(lInviteePid, "lInviteePid");
            _ds.Display(iOpType, "iOpType");
            _ds.Display<MultiPKUserContext>(tContext, "tContext");
            _ds.Display(iPKModeType, "iPKModeType");
        }
    }

    // 邀请 响应
    public sealed class InviteMultiPKRsp : JceStruct
    {
        private long _lInviterPid;

        private long _lInviteePid;

        private int _iRetCode;

        /// <summary>
        /// Empty by default, so Display and the tag 3 write have a string even when no error text
        /// was set.
        /// </summary>
        private string _sErrMsg = "";

        public long lInviterPid
        {
            get
            {
                return _lInviterPid;
            }
            set
            {
                _lInviterPid = value;
            }
        }

        public long lInviteePid
        {
            get
            {
                return _lInviteePid;
            }
            set
            {
                _lInviteePid = value;
            }
        }

        public int iRetCode
        {
            get
            {
                return _iRetCode;
            }
            set
            {
                _iRetCode = value;
            }
        }

        public string sErrMsg
        {
            get
            {
                return _sErrMsg;
            }
            set
            {
                _sErrMsg = value;
            }
        }

        /// <summary>
        /// Pids go under tags 0 and 1, the return code under 2, and the error text under 3 with the
        /// string flag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lInviterPid, 0);
            _os.Write(lInviteePid, 1);
            _os.Write(iRetCode, 2);
            _os.Write(sErrMsg, 3, true);
        }

        /// <summary>
        /// The return code and the message are read separately. A payload with only iRetCode leaves
        /// sErrMsg as the empty string on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lInviterPid = _is.Read(lInviterPid, 0, false);
            lInviteePid = _is.Read(lInviteePid, 1, false);
            iRetCode = _is.Read(iRetCode, 2, false);
            sErrMsg = _is.Read(sErrMsg, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lInviterPid, "lInviterPid");
            _ds.Display(lInviteePid, "lInviteePid");
            _ds.Display(iRetCode, "iRetCode");
            _ds.Display(sErrMsg, "sErrMsg");
        }
    }

    public sealed class LiveMeetingSyncNotice : JceStruct
    {
        /// <summary>
        /// Plain int carried under tag 2. This struct never compares it with an earlier notice, so
        /// any ordering by version happens outside it.
        /// </summary>
        private int _iVersion;

        private string _sMessage = "";

        public MeetingStat tStat { get; set; }

        /// <summary>
        /// Seat list under tag 1. Each MeetingSeat inside serializes through its own tags.
        /// </summary>
        public List<MeetingSeat> vSeats { get; set; }

        public int iVersion
        {
            get
            {
                return _iVersion;
            }
            set
            {
                _iVersion = value;
            }
        }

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
        /// The nested stat comes first, then the seats, the version and the message. Two nested
        /// values precede the scalars, so the scalar tags start at 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tStat, 0);
            _os.Write(vSeats, 1);
            _os.Write(iVersion, 2);
            _os.Write(sMessage, 3, true);
        }

        /// <summary>
        /// A notice missing the seat list keeps vSeats at its current value, which is null on a new
        /// instance. Callers iterating the seats must allow for that.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tStat = (MeetingStat)_is.Read<MeetingStat>(tStat, 0, false);
            vSeats = (List<MeetingSeat>)_is.Read<List<MeetingSeat>>(vSeats, 1, false);
            iVersion = _is.Read(iVersion, 2, false);
            sMessage = _is.Read(sMessage, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<MeetingStat>(tStat, "tStat");
            // The MeetingSeat type argument picks the list overload for vSeats, while tStat above
            // goes through the single-struct overload.
            _ds.Display<MeetingSeat>(vSeats, "vSeats");
            _ds.Display(iVersion, "iVersion");
            _ds.Display(sMessage, "sMessage");
        }
    }

    public sealed class LocationPos : JceStruct
    {
        /// <summary>
        /// Latitude and longitude both start at -1 instead of 0. A new instance, or a read with a
        /// missing tag, therefore reports -1 rather than a real-looking 0,0 point.
        /// </summary>
        private double _lat = -1d;

        private double _lng = -1d;

        public double lat
        {
            get
            {
                return _lat;
            }
            set
            {
                _lat = value;
            }
        }

        public double lng
        {
            get
            {
                return _lng;
            }
            set
            {
                _lng = value;
            }
        }

        /// <summary>
        /// Both doubles travel under tags 0 and 1. The -1 defaults are written like any other value
        /// when nothing has been assigned.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lat, 0);
            _os.Write(lng, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The -1 defaults are the read fallbacks, so example: a payload with only tag 0 set to
            // 31.2 gives lat 31.2 and lng -1.
            lat = _is.Read(lat, 0, false);
            lng = _is.Read(lng, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lat, "lat");
            _ds.Display(lng, "lng");
        }
    }

    /// <summary>
    /// 交友版本商汤的PK状态
    /// </summary>
    public sealed class MakeFriendsPKInfo : JceStruct
    {
        private long _lPKSessionId;

        private long _lPid;

        private int _iStatus;

        private long _lStartTime;

        private long _lEndTime;

        /// <summary>
        /// Kept as its own field under tag 5. This struct never derives it from lStartTime or
        /// lEndTime, so the three can disagree if the sender sets them inconsistently.
        /// </summary>
        private long _lRemainingSecond;

        public long lPKSessionId
        {
            get
            {
                return _lPKSessionId;
            }
            set
            {
                _lPKSessionId = value;
            }
        }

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

        public int iStatus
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

        public long lStartTime
        {
            get
            {
                return _lStartTime;
            }
            set
            {
                _lStartTime = value;
            }
        }

        public long lEndTime
        {
            get
            {
                return _lEndTime;
            }
            set
            {
                _lEndTime = value;
            }
        }

        public long lRemainingSecond
        {
            get
            {
                return _lRemainingSecond;
            }
            set
            {
                _lRemainingSecond = value;
            }
        }

        /// <summary>
        /// The two teams go under tags 6 and 7, each with a name and a score.
        /// </summary>
        public MakeFriendsPKTeam tTeam1 { get; set; }

        public MakeFriendsPKTeam tTeam2 { get; set; }

        /// <summary>
        /// Eight tags, 0 to 7: six scalars first, then the two nested teams last.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPKSessionId, 0);
            _os.Write(lPid, 1);
            _os.Write(iStatus, 2);
            _os.Write(lStartTime, 3);
            _os.Write(lEndTime, 4);
            _os.Write(lRemainingSecond, 5);
            _os.Write(tTeam1, 6);
            _os.Write(tTeam2, 7);
        }

        /// <summary>
        /// Fields missing from a payload keep their current values. On a new instance that is 0 for
        /// the longs and the int, and null for both teams.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPKSessionId = _is.Read(lPKSessionId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iStatus = _is.Read(iStatus, 2, false);
            lStartTime = _is.Read(lStartTime, 3, false);
            lEndTime = _is.Read(lEndTime, 4, false);
            lRemainingSecond = _is.Read(lRemainingSecond, 5, false);
            tTeam1 = (MakeFriendsPKTeam)_is.Read<MakeFriendsPKTeam>(tTeam1, 6, false);
            tTeam2 = (MakeFriendsPKTeam)_is.Read<MakeFriendsPKTeam>(tTeam2, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPKSessionId, "lPKSessionId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(lStartTime, "lStartTime");
            _ds.Display(lEndTime, "lEndTime");
            _ds.Display(lRemainingSecond, "lRemainingSecond");
            _ds.Display<MakeFriendsPKTeam>(tTeam1, "tTeam1");
            _ds.Display<MakeFriendsPKTeam>(tTeam2, "tTeam2");
        }
    }

    /// <summary>
    /// 交友版本商汤的PK队伍
    /// </summary>
    public sealed class MakeFriendsPKTeam : JceStruct
    {
        private string _sTeamName = "";

        /// <summary>
        /// Score as a long under tag 1. Nothing here compares it with the other team's score.
        /// </summary>
        private long _lScore;

        public string sTeamName
        {
            get
            {
                return _sTeamName;
            }
            set
            {
                _sTeamName = value;
            }
        }

        public long lScore
        {
            get
            {
                return _lScore;
            }
            set
            {
                _lScore = value;
            }
        }

        /// <summary>
        /// The name is tag 0 with the string flag and the score is tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTeamName, 0, true);
            _os.Write(lScore, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sTeamName = _is.Read(sTeamName, 0, false);
            lScore = _is.Read(lScore, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sTeamName, "sTeamName");
            _ds.Display(lScore, "lScore");
        }
    }

    public sealed class MasterProfileInRoomReq : JceStruct
    {
        private long _lPresenterUid;

        /// <summary>
        /// Caller identity under tag 0. It is null until set.
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// 当前房间的presenterUid
        /// </summary>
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
        /// Identity goes under tag 0 and the presenter uid under tag 1, mirrored by ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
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
            _ds.Display<UserId>(tId, "tId");
            _ds.Display(lPresenterUid, "lPresenterUid");
        }
    }

    public sealed class MasterProfileInRoomRsp : JceStruct
    {
        /// <summary>
        /// List of master profiles, the only field, under tag 0.
        /// </summary>
        public List<AccompanyMasterProfile> vMaster { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vMaster, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag 0 leaves vMaster at its current reference, which is null on a new
            // instance, rather than an empty list.
            vMaster = (List<AccompanyMasterProfile>)_is.Read<List<AccompanyMasterProfile>>(vMaster, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<AccompanyMasterProfile>(vMaster, "vMaster");
        }
    }

    public sealed class MeetingActionReq : JceStruct
    {
        private long _lSessionId;

        private int _iAction;

        private long _lUid;

        private int _iPos;

        private string _sMessage = "";

        public UserId tId { get; set; }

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

        // ReSharper disable once InconsistentNaming
        public Dictionary<string, string> mpContext { get; set; }

        public int iPos
        {
            get
            {
                return _iPos;
            }
            set
            {
                _iPos = value;
            }
        }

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
        /// Extra info under tag 7. It nests a LocationPos and a location state.
        /// </summary>
        public MeetingExtraInfo tInfo { get; set; }

        /// <summary>
        /// Eight tags in order: the identity, session, action, target uid, the string-to-string
        /// context map at 4, the position, the message and the extra info. The whole map travels
        /// under one tag however many entries it holds.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lSessionId, 1);
            _os.Write(iAction, 2);
            _os.Write(lUid, 3);
            _os.Write(mpContext, 4);
            _os.Write(iPos, 5);
            _os.Write(sMessage, 6, true);
            _os.Write(tInfo, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lSessionId = _is.Read(lSessionId, 1, false);
            iAction = _is.Read(iAction, 2, false);
            lUid = _is.Read(lUid, 3, false);
            // The map is read as a Dictionary of string to string, with the current map as the
            // fallback. A missing tag 4 leaves it null on a new instance.
            mpContext = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpContext, 4, false);
            iPos = _is.Read(iPos, 5, false);
            sMessage = _is.Read(sMessage, 6, false);
            tInfo = (MeetingExtraInfo)_is.Read<MeetingExtraInfo>(tInfo, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tId, "tId");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(iAction, "iAction");
            _ds.Display(lUid, "lUid");
            // The two type arguments select the map overload of Display, which prints keys and
            // values.
            _ds.Display<string, string>(mpContext, "mpContext");
            _ds.Display(iPos, "iPos");
            _ds.Display(sMessage, "sMessage");
            _ds.Display<MeetingExtraInfo>(tInfo, "tInfo");
        }
    }

    public sealed class MeetingActionRsp : JceStruct
    {
        private string _sMessage = "";

        private string _sActionUrl = "";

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

        public string sActionUrl
        {
            get
            {
                return _sActionUrl;
            }
            set
            {
                _sActionUrl = value;
            }
        }

        /// <summary>
        /// Both strings go out with the extra flag, under tags 0 and 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
            _os.Write(sActionUrl, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each string falls back to its current value, which is empty on a new instance, so
            // neither property becomes null from a missing tag.
            sMessage = _is.Read(sMessage, 0, false);
            sActionUrl = _is.Read(sActionUrl, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(sActionUrl, "sActionUrl");
        }
    }


    public sealed class MeetingExtraInfo : JceStruct
    {
        private int _iLocationState;

        /// <summary>
        /// Null until assigned. The -1 defaults of LocationPos apply only once an instance exists,
        /// either assigned or created by the read of tag 0.
        /// </summary>
        public LocationPos tPos { get; set; }

        public int iLocationState
        {
            get
            {
                return _iLocationState;
            }
            set
            {
                _iLocationState = value;
            }
        }

        /// <summary>
        /// The position struct goes under tag 0 and the state int under tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tPos, 0);
            _os.Write(iLocationState, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag 0 keeps tPos at its current value, so code reading the coordinates
            // must check for null before using lat or lng.
            tPos = (LocationPos)_is.Read<LocationPos>(tPos, 0, false);
            iLocationState = _is.Read(iLocationState, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<LocationPos>(tPos, "tPos");
            _ds.Display(iLocationState, "iLocationState");
        }
    }
}
