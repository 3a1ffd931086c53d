/*
 * Declares Jce-serialized request and response message structs, grouped in Req/Rsp pairs by name,
 * for gift lists, mounts, motorcade tips, relations, sequence numbers and stroll sessions. Each
 * class derives from JceStruct and overrides the same three methods. WriteTo sends each field
 * under a fixed tag number, ReadFrom reads those same tags back, and Display writes the fields by
 * name into a StringBuilder. No state is shared between classes; each instance holds only its own
 * fields. Defaults set on the private backing fields decide what a field holds when its tag is
 * missing from the input.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Unlike most structs in this namespace, its tags start at 1, so tag 0 is never written or
    /// read. A peer decoding it must use tags 1 to 9.
    /// </summary>
    public sealed class GetMobilePropsListReq : JceStruct
    {
        /// <summary>
        /// Has no initializer, so it is null on a new instance until a caller sets it or ReadFrom
        /// fills it. WriteTo passes it to the stream as-is under tag 1.
        /// </summary>
        public UserId tUserId
        {
            get;
            set;
        }

        // 道具的md5 这样就可以减少下发的数据包大小
        public string sMd5
        {
            get
            {
                return this._sMd5;
            }
            set
            {
                this._sMd5 = value;
            }
        }

        // 模板维度 1 小模板;2 大模板;4 皮肤模板;32 pc可展示;64 可在手机上展示
        public int iTemplateType
        {
            get
            {
                return this._iTemplateType;
            }
            set
            {
                this._iTemplateType = value;
            }
        }

        // 版本号
        public string sVersion
        {
            get
            {
                return this._sVersion;
            }
            set
            {
                this._sVersion = value;
            }
        }

        // 直播间appId
        public int iAppId
        {
            get
            {
                return this._iAppId;
            }
            set
            {
                this._iAppId = value;
            }
        }

        // 主播uid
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

        // 直播频道号,yyuid
        public long lSid
        {
            get
            {
                return this._lSid;
            }
            set
            {
                this._lSid = value;
            }
        }

        // 子频道, 如横屏房间的涂涂uid
        public long lSubSid
        {
            get
            {
                return this._lSubSid;
            }
            set
            {
                this._lSubSid = value;
            }
        }

        // 游戏类型id
        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        /// <summary>
        /// Writes the nine fields in ascending tag order, 1 through 9. The reader matches fields by
        /// tag number, so renumbering a tag, or giving it a different type, breaks decoding on the
        /// other side even when the property name stays the same.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // tUserId is a nested struct, so the stream encodes it as a sub-structure under tag 1.
            // Its own WriteTo decides its inner layout.
            _os.Write(this.tUserId, 1);
            _os.Write(this.sMd5, 2, true);
            _os.Write(this.iTemplateType, 3);
            _os.Write(this.sVersion, 4, true);
            _os.Write(this.iAppId, 5);
            _os.Write(this.lPresenterUid, 6);
            _os.Write(this.lSid, 7);
            _os.Write(this.lSubSid, 8);
            _os.Write(this.iGameId, 9);
        }

        /// <summary>
        /// Each Read gets the current value as its default and false for required. A tag missing
        /// from the input therefore leaves that field unchanged. For example, a fresh instance that
        /// receives only tag 2 keeps iTemplateType at 64 and both ids at 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The generic Read returns a value that must be cast back to UserId. The current
            // tUserId, null on a fresh instance, is passed in as the template.
            this.tUserId = (UserId) _is.Read<UserId>(this.tUserId, 1, false);
            this.sMd5 = _is.Read(this.sMd5, 2, false);
            this.iTemplateType = _is.Read(this.iTemplateType, 3, false);
            this.sVersion = _is.Read(this.sVersion, 4, false);
            this.iAppId = _is.Read(this.iAppId, 5, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 6, false);
            this.lSid = _is.Read(this.lSid, 7, false);
            this.lSubSid = _is.Read(this.lSubSid, 8, false);
            this.iGameId = _is.Read(this.iGameId, 9, false);
        }

        /// <summary>
        /// Appends each field with its property name as the label, in the same order as the tags.
        /// The _level argument goes unchanged to the JceDisplayer that does the formatting.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tUserId, "tUserId");
            _jceDisplayer.Display(this.sMd5, "sMd5");
            _jceDisplayer.Display(this.iTemplateType, "iTemplateType");
            _jceDisplayer.Display(this.sVersion, "sVersion");
            _jceDisplayer.Display(this.iAppId, "iAppId");
            _jceDisplayer.Display(this.lPresenterUid, "lPresenterUid");
            _jceDisplayer.Display(this.lSid, "lSid");
            _jceDisplayer.Display(this.lSubSid, "lSubSid");
            _jceDisplayer.Display(this.iGameId, "iGameId");
        }

        /// <summary>
        /// Empty-string defaults mean an unset request still hands a string to the writer for tags
        /// 2 and 4, not null.
        /// </summary>
        private string _sMd5 = "";
        /// <summary>
        /// The default of 64 is the mobile-display value in the list on iTemplateType. Each listed
        /// value (1, 2, 4, 32, 64) is a single bit.
        /// </summary>
        private int _iTemplateType = 64;
        private string _sVersion = "";
        /// <summary>
        /// The numeric ids default to 0 and are still written under tags 5 to 9 when the caller
        /// never sets them.
        /// </summary>
        private int _iAppId = 0;
        private long _lPresenterUid = 0L;
        private long _lSid = 0L;
        private long _lSubSid = 0L;
        private int _iGameId = 0;
    }

    //送礼物，获取礼物列表
    public sealed class GetMobilePropsListRsp : JceStruct
    {
        /// <summary>
        /// A list of gift items under tag 1. It has no initializer, so it stays null until ReadFrom
        /// or a caller assigns it.
        /// </summary>
        public List<MobilePropsItem> vPropsItemList
        {
            get;
            set;
        }

        // 幻影展示模板md5
        public string sMd5
        {
            get
            {
                return this._sMd5;
            }
            set
            {
                this._sMd5 = value;
            }
        }

        // 幻影区展示模板道具数量
        public short iMirrorRoomShowNum
        {
            get
            {
                return this._iMirrorRoomShowNum;
            }
            set
            {
                this._iMirrorRoomShowNum = value;
            }
        }

        // 游戏区展示模板道具数量
        public short iGameRoomShowNum
        {
            get
            {
                return this._iGameRoomShowNum;
            }
            set
            {
                this._iGameRoomShowNum = value;
            }
        }

        // 活动面板
        public PropsActivity tPropsAct
        {
            get;
            set;
        }

        // 上下文
        public Dictionary<string, string> mpConext
        {
            get;
            set;
        }

        // 绿钻限制
        public long lOnceLimitGreenBean
        {
            get
            {
                return this._lOnceLimitGreenBean;
            }
            set
            {
                this._lOnceLimitGreenBean = value;
            }
        }

        /// <summary>
        /// Writes tags 1 to 7 in order. For the two shorts and the long it writes the backing
        /// fields directly, while Display reads the properties; both see the same value because the
        /// accessors only forward.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object makes the compiler pick the object-typed Write overload for the
            // list, not a more specific one.
            _os.Write((object) this.vPropsItemList, 1);
            _os.Write(this.sMd5, 2, true);
            _os.Write(this._iMirrorRoomShowNum, 3);
            _os.Write(this._iGameRoomShowNum, 4);
            _os.Write(this.tPropsAct, 5);
            // The cast to the non-generic IDictionary selects the map overload of Write for the
            // string-to-string context map under tag 6.
            _os.Write((System.Collections.IDictionary) this.mpConext, 6);
            _os.Write(this._lOnceLimitGreenBean, 7);
        }

        /// <summary>
        /// Reads tags 1 to 7 with the current values as defaults. A reply missing tag 7 leaves
        /// lOnceLimitGreenBean at -1, and one missing tag 1 leaves vPropsItemList at whatever it
        /// held before.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The existing list is passed as the template and default; the result is cast back to
            // the concrete List type.
            this.vPropsItemList = (List<MobilePropsItem>) _is.Read<List<MobilePropsItem>>(this.vPropsItemList, 1, false);
            this.sMd5 = _is.Read(this.sMd5, 2, false);
            this._iMirrorRoomShowNum = _is.Read(this._iMirrorRoomShowNum, 3, false);
            this._iGameRoomShowNum = _is.Read(this._iGameRoomShowNum, 4, false);
            this.tPropsAct = (PropsActivity) _is.Read<PropsActivity>(this.tPropsAct, 5, false);
            // Read as a Dictionary of string to string; the tag number must match the 6 used in
            // WriteTo.
            this.mpConext = (Dictionary<string, string>) _is.Read<Dictionary<string, string>>(this.mpConext, 6, false);
            this._lOnceLimitGreenBean = _is.Read(this._lOnceLimitGreenBean, 7, false);
        }

        /// <summary>
        /// The list, the nested PropsActivity and the map each use the matching generic Display
        /// overload, so their contents are expanded under their labels.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<MobilePropsItem>(vPropsItemList, "vPropsItemList");
            _jceDisplayer.Display(sMd5, "sMd5");
            _jceDisplayer.Display(iMirrorRoomShowNum, "iMirrorRoomShowNum");
            _jceDisplayer.Display(iGameRoomShowNum, "iGameRoomShowNum");
            _jceDisplayer.Display<PropsActivity>(tPropsAct, "tPropsAct");
            _jceDisplayer.Display<string, string>(mpConext, "mpConext");
            _jceDisplayer.Display(lOnceLimitGreenBean, "lOnceLimitGreenBean");
        }

        /// <summary>
        /// Like the request, the md5 string defaults to empty rather than null.
        /// </summary>
        private string _sMd5 = "";
        /// <summary>
        /// Both display counts are shorts and default to 0 when the reply omits tags 3 and 4.
        /// </summary>
        private short _iMirrorRoomShowNum = 0;
        private short _iGameRoomShowNum = 0;
        /// <summary>
        /// The default is -1 rather than 0, so a reply without tag 7 can be told apart from one
        /// that explicitly sends 0.
        /// </summary>
        private long _lOnceLimitGreenBean = -1L;
    }

    /// <summary>
    /// Carries the caller's UserId at tag 0 and the motorcade Pid at tag 1; it has no other fields.
    /// </summary>
    public sealed class GetMotorcadeGatheringTipsReq : JceStruct
    {
        // 用户ID(TId)
        public UserId tId
        {
            get;
            set;
        }

        // 想看的车队Pid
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

        /// <summary>
        /// Tags start at 0 here, unlike GetMobilePropsListReq.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this._lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            // If tag 1 is absent, _lPid keeps its value; on a fresh instance that is 0.
            this._lPid = _is.Read(this._lPid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tId, "tId");
            _jceDisplayer.Display(this._lPid, "lPid");
        }

        /// <summary>
        /// Pid defaults to 0 when the caller does not set one.
        /// </summary>
        private long _lPid = 0L;
    }

    /// <summary>
    /// The backing fields are declared in an order different from their tags. Only WriteTo and
    /// ReadFrom decide the wire order, which runs from iRetCode at tag 0 to lMotorcadeId at tag 6.
    /// </summary>
    public sealed class GetMotorcadeGatheringTipsRsp : JceStruct
    {
        /// <summary>
        /// The default of 0 means a reply missing tag 0 reads as success under the property's
        /// non-zero-is-error rule.
        /// </summary>
        private int _iRetCode = 0;
        /// <summary>
        /// The remaining and total free counts are independent ints; nothing here checks that
        /// remaining stays at or below total.
        /// </summary>
        private int _iRemainCount = 0;
        private int _iTotalCount = 0;
        private long _lMotorcadeId = 0L;
        /// <summary>
        /// Both strings default to empty, so an error-free reply with no message reads as "".
        /// </summary>
        private string _sErrMsg = "";
        private string _sMotorcadeName = "";

        // 返回码(非0就是错误)
        public int iRetCode
        {
            get
            {
                return this._iRetCode;
            }
            set
            {
                this._iRetCode = value;
            }
        }

        // 错误信息
        public string sErrMsg
        {
            get
            {
                return this._sErrMsg;
            }
            set
            {
                this._sErrMsg = value;
            }
        }

        // 车队信息
        public MotorcadeFlag tFlag
        {
            get;
            set;
        }

        // 车队名称
        public string sMotorcadeName
        {
            get
            {
                return this._sMotorcadeName;
            }
            set
            {
                this._sMotorcadeName = value;
            }
        }

        // 剩余免费次数
        public int iRemainCount
        {
            get
            {
                return this._iRemainCount;
            }
            set
            {
                this._iRemainCount = value;
            }
        }

        // 总的免费次数
        public int iTotalCount
        {
            get
            {
                return this._iTotalCount;
            }
            set
            {
                this._iTotalCount = value;
            }
        }

        // 车队ID
        public long lMotorcadeId
        {
            get
            {
                return this._lMotorcadeId;
            }
            set
            {
                this._lMotorcadeId = value;
            }
        }

        /// <summary>
        /// The nested MotorcadeFlag at tag 2 sits between the two strings; its position is fixed by
        /// the tag, not by where the property is declared.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._iRetCode, 0);
            _os.Write(this._sErrMsg, 1, true);
            _os.Write(this.tFlag, 2);
            _os.Write(this._sMotorcadeName, 3, true);
            _os.Write(this._iRemainCount, 4);
            _os.Write(this._iTotalCount, 5);
            _os.Write(this._lMotorcadeId, 6);
        }

        /// <summary>
        /// Reads the seven tags back in the order written, each one optional. A reply carrying only
        /// tag 0 leaves the counts at 0 and the names empty.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._iRetCode = _is.Read(this._iRetCode, 0, false);
            this._sErrMsg = _is.Read(this._sErrMsg, 1, false);
            // tFlag is passed as the template and stays null on a fresh instance if the reply has
            // no tag 2.
            this.tFlag = (MotorcadeFlag) _is.Read<MotorcadeFlag>(this.tFlag, 2, false);
            this._sMotorcadeName = _is.Read(this._sMotorcadeName, 3, false);
            this._iRemainCount = _is.Read(this._iRemainCount, 4, false);
            this._iTotalCount = _is.Read(this._iTotalCount, 5, false);
            this._lMotorcadeId = _is.Read(this._lMotorcadeId, 6, false);
        }

        /// <summary>
        /// Labels match the public property names, not the underscored fields that are passed in.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this._iRetCode, "iRetCode");
            _jceDisplayer.Display(this._sErrMsg, "sErrMsg");
            _jceDisplayer.Display<MotorcadeFlag>(this.tFlag, "tFlag");
            _jceDisplayer.Display(this._sMotorcadeName, "sMotorcadeName");
            _jceDisplayer.Display(this._iRemainCount, "iRemainCount");
            _jceDisplayer.Display(this._iTotalCount, "iTotalCount");
            _jceDisplayer.Display(this._lMotorcadeId, "lMotorcadeId");
        }
    }

    //获取坐骑信息
    public sealed class GetMountsListReq : JceStruct
    {
        // 用户id
        public UserId tUserId
        {
            get;
            set;
        }

        // 坐骑类型; -- 1默认坐骑;DIYMounts; 2动态坐骑;DynamicMounts
        public int iMountsListType
        {
            get
            {
                return this._iMountsListType;
            }
            set
            {
                this._iMountsListType = value;
            }
        }

        /// <summary>
        /// The UserId goes at tag 0 and the list type at tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this._iMountsListType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId) _is.Read<UserId>(this.tUserId, 0, false);
            // A missing tag 1 leaves the list type unchanged.
            this._iMountsListType = _is.Read(this._iMountsListType, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tUserId, "tUserId");
            _jceDisplayer.Display(this._iMountsListType, "iMountsListType");
        }

        /// <summary>
        /// The default 0 is neither of the listed types 1 or 2, so an unset request sends a type
        /// outside those values.
        /// </summary>
        private int _iMountsListType = 0;
    }

    //获取坐骑信息
    public sealed class GetMountsListRsp : JceStruct
    {
        /// <summary>
        /// The list of mount records is under tag 0; it starts null until read or assigned.
        /// </summary>
        public List<MountsInfo> vMountsInfoList
        {
            get;
            set;
        }

        // 扩展信息
        public DIYMountsExterInfo tExterInfo
        {
            get;
            set;
        }

        /// <summary>
        /// The list at tag 0 goes through the object overload via the cast; the extra info struct
        /// follows at tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object) this.vMountsInfoList, 0);
            _os.Write(this.tExterInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current list is the default, so a reply with no tag 0 does not clear a list
            // already present.
            this.vMountsInfoList = (List<MountsInfo>) _is.Read<List<MountsInfo>>(this.vMountsInfoList, 0, false);
            // The extension struct stays null when tag 1 is absent and nothing was set before.
            this.tExterInfo = (DIYMountsExterInfo) _is.Read<DIYMountsExterInfo>(this.tExterInfo, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<MountsInfo>(this.vMountsInfoList, "vMountsInfoList");
            _jceDisplayer.Display<DIYMountsExterInfo>(this.tExterInfo, "tExterInfo");
        }
    }

    /// <summary>
    /// A versioned request. lVersion at tag 3 carries the client's cached version; 0, its default,
    /// is the no-cache case described on the response's iForceUpdateVInfo.
    /// </summary>
    public sealed class GetPidPropsListReq : JceStruct
    {
        // 用户id
        public UserId tUserId
        {
            get;
            set;
        }

        // 主播uid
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

        // 游戏类型id
        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        // 版本号
        public long lVersion
        {
            get
            {
                return this._lVersion;
            }
            set
            {
                this._lVersion = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 3 in order from the backing fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this._lPresenterUid, 1);
            _os.Write(this._iGameId, 2);
            _os.Write(this._lVersion, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId) _is.Read<UserId>(this.tUserId, 0, false);
            this._lPresenterUid = _is.Read(this._lPresenterUid, 1, false);
            this._iGameId = _is.Read(this._iGameId, 2, false);
            // Each of the three numbers keeps its prior value when its tag is missing.
            this._lVersion = _is.Read(this._lVersion, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tUserId, "tUserId");
            _jceDisplayer.Display(this._lPresenterUid, "lPresenterUid");
            _jceDisplayer.Display(this._iGameId, "iGameId");
            _jceDisplayer.Display(this._lVersion, "lVersion");
        }

        private long _lPresenterUid = 0L;
        private int _iGameId = 0;
        /// <summary>
        /// 0 here means the client holds no cached data.
        /// </summary>
        private long _lVersion = 0L;
    }

    /// <summary>
    /// Tags 2 and 4 are unused. WriteTo and ReadFrom go from 1 to 3 and from 3 to 5, so those
    /// numbers carry nothing in this message.
    /// </summary>
    public sealed class GetPidPropsListRsp : JceStruct
    {
        // 类型列表
        public List<PropsPidInfo> vInfo
        {
            get;
            set;
        }

        // 类型排序列表
        public List<int> vSortedItemType
        {
            get;
            set;
        }

        // 版本号
        public long lVersion
        {
            get
            {
                return this._lVersion;
            }
            set
            {
                this._lVersion = value;
            }
        }

        // 上下文
        public Dictionary<string, string> mpConext
        {
            get;
            set;
        }

        // 绿钻限制
        public long lOnceLimitGreenBean
        {
            get
            {
                return this._lOnceLimitGreenBean;
            }
            set
            {
                this._lOnceLimitGreenBean = value;
            }
        }

        // 0-返回数据, 1-版本未更新, 109999-封禁
        public int iRetCode
        {
            get
            {
                return this._iRetCode;
            }
            set
            {
                this._iRetCode = value;
            }
        }

        // 错误信息
        public string sMsg
        {
            get
            {
                return this._sMsg;
            }
            set
            {
                this._sMsg = value;
            }
        }

        // 当输入的lVersion 为0的时候（前端没有缓存时），后台总会全量下发，即使这份数据和版本号没变，这可能存在一个问题：受限于前端实现，此时代码会认为存在数据变更，属于非预期行为，而实际上数据是没有变更的，因此新增本参数，服务端可以通过设置该参数强制
        public int iForceUpdateVInfo
        {
            get
            {
                return this._iForceUpdateVInfo;
            }
            set
            {
                this._iForceUpdateVInfo = value;
            }
        }

        /// <summary>
        /// Unlike most structs here, writes go through the public properties, not the backing
        /// fields; the values are the same.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object) this.vInfo, 0);
            // The list of ints is written through the object overload because of the cast, at tag
            // 1.
            _os.Write((object) this.vSortedItemType, 1);
            _os.Write(this.lVersion, 3);
            _os.Write((System.Collections.IDictionary) this.mpConext, 5);
            _os.Write(this.lOnceLimitGreenBean, 6);
            // The return code sits at tag 7, after the data, so reading the lists does not depend
            // on it.
            _os.Write(this.iRetCode, 7);
            _os.Write(this.sMsg, 8, true);
            _os.Write(this.iForceUpdateVInfo, 9);
        }

        /// <summary>
        /// Worked case: a reply carrying tag 7 = 1 (version not updated) and no tag 0 leaves vInfo
        /// exactly as it was before the call, which keeps a cached list on an instance that is
        /// reused.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vInfo = (List<PropsPidInfo>) _is.Read<List<PropsPidInfo>>(this.vInfo, 0, false);
            this.vSortedItemType = (List<int>) _is.Read<List<int>>(this.vSortedItemType, 1, false);
            this.lVersion = _is.Read(this.lVersion, 3, false);
            this.mpConext = (Dictionary<string, string>) _is.Read<Dictionary<string, string>>(this.mpConext, 5, false);
            this.lOnceLimitGreenBean = _is.Read(this.lOnceLimitGreenBean, 6, false);
            this.iRetCode = _is.Read(this.iRetCode, 7, false);
            this.sMsg = _is.Read(this.sMsg, 8, false);
            // iForceUpdateVInfo defaults to 0 when tag 9 is missing.
            this.iForceUpdateVInfo = _is.Read(this.iForceUpdateVInfo, 9, false);
        }

        /// <summary>
        /// The generic overloads expand both lists and the map under their labels.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<PropsPidInfo>(this.vInfo, "vInfo");
            _jceDisplayer.Display<int>(this.vSortedItemType, "vSortedItemType");
            _jceDisplayer.Display(this.lVersion, "lVersion");
            _jceDisplayer.Display<string, string>(this.mpConext, "mpConext");
            _jceDisplayer.Display(this.lOnceLimitGreenBean, "lOnceLimitGreenBean");
            _jceDisplayer.Display(this.iRetCode, "iRetCode");
            _jceDisplayer.Display(this.sMsg, "sMsg");
            _jceDisplayer.Display(this.iForceUpdateVInfo, "iForceUpdateVInfo");
        }

        /// <summary>
        /// lVersion defaults to 0, the same value the request uses for no cache.
        /// </summary>
        private long _lVersion = 0L;
        /// <summary>
        /// 0 is the data-returned code, so a reply without tag 7 reads as carrying data.
        /// </summary>
        private int _iRetCode = 0;
        private int _iForceUpdateVInfo = 0;
        /// <summary>
        /// -1 for the same reason as in GetMobilePropsListRsp: it keeps a missing tag 6 distinct
        /// from an explicit 0.
        /// </summary>
        private long _lOnceLimitGreenBean = -1L;
        private string _sMsg = "";
    }

    /// <summary>
    /// Like GetMobilePropsListReq, it starts its tags at 1: UserId at 1 and the gift id at 2.
    /// </summary>
    public sealed class GetPropsItemReq : JceStruct
    {
        // 用户ID(TId)
        public UserId tUserId
        {
            get;
            set;
        }

        // 礼物id
        public long lPropId
        {
            get
            {
                return this._lPropId;
            }
            set
            {
                this._lPropId = value;
            }
        }

        /// <summary>
        /// No tag 0 is written.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 1);
            _os.Write(this._lPropId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId) _is.Read<UserId>(this.tUserId, 1, false);
            // The gift id stays 0 on a fresh instance if tag 2 is absent.
            this._lPropId = _is.Read(this._lPropId, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tUserId, "tUserId");
            _jceDisplayer.Display(this._lPropId, "lPropId");
        }

        private long _lPropId = 0L;
    }

    // 获得礼物详细
    public sealed class GetPropsItemRsp : JceStruct
    {
        /// <summary>
        /// The single PropsItem is written at tag 1. The property is declared below these methods,
        /// which has no effect on the wire format.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tPropsItem, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // tPropsItem stays null if the reply has no tag 1 and nothing was set before.
            this.tPropsItem = (PropsItem) _is.Read<PropsItem>(this.tPropsItem, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<PropsItem>(this.tPropsItem, "tPropsItem");
        }

        public PropsItem tPropsItem
        {
            get;
            set;
        }
    }

    //获取道具的配置xml
    public sealed class GetPropsListXmlStrReq : JceStruct
    {
        // 用户ID(TId)
        public UserId tUserId
        {
            get;
            set;
        }

        /// <summary>
        /// The only field is the UserId at tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The existing tUserId is the template and default.
            this.tUserId = (UserId) _is.Read<UserId>(this.tUserId, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tUserId, "tUserId");
        }
    }

    //获取礼物的配置xml
    public sealed class GetPropsListXmlStrRsp : JceStruct
    {
        // 礼物xml字符串
        public string sXmlStr
        {
            get
            {
                return this._sXmlStr;
            }
            set
            {
                this._sXmlStr = value;
            }
        }

        /// <summary>
        /// The whole XML document goes out as one string at tag 1; nothing here parses it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sXmlStr, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag 1 leaves the empty-string default.
            this.sXmlStr = _is.Read(this.sXmlStr, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.sXmlStr, "sXmlStr");
        }

        /// <summary>
        /// Empty rather than null, so callers reading sXmlStr after a reply without tag 1 get "".
        /// </summary>
        private string _sXmlStr = "";
    }

    /// <summary>
    /// Carries the logged-in user's UserId at tag 0 and the uid to look up at tag 1.
    /// </summary>
    public sealed class GetRelationReq : JceStruct
    {
        // 用户ID(TId)
        public UserId tId
        {
            get;
            set;
        }

        // 查询用户ID(tId表示登陆用户)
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            // 0, the default, is sent when no target uid was set.
            _os.Write(this._lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            this._lUid = _is.Read(this._lUid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tId, "tId");
            _jceDisplayer.Display(this._lUid, "lUid");
        }

        private long _lUid = 0L;
    }

    public sealed class GetRelationRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            // One RelationItem at tag 0 is the whole reply.
            _os.Write(this.tItem, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The result stays null on a fresh instance if tag 0 is missing.
            this.tItem = (RelationItem) _is.Read<RelationItem>(this.tItem, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<RelationItem>(this.tItem, "tItem");
        }

        public RelationItem tItem
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Fields run in tag order from UserId at 0 to the signature string at 4. The string is
    /// declared first but is still written last.
    /// </summary>
    public sealed class GetSequenceReq : JceStruct
    {
        /// <summary>
        /// The signature defaults to empty; this struct only carries it and neither computes nor
        /// checks it.
        /// </summary>
        private string _sSgin = "";

        // 用户ID(TId)
        public UserId tId
        {
            get;
            set;
        }

        // 序列
        public int iSeqNum
        {
            get
            {
                return this._iSeqNum;
            }
            set
            {
                this._iSeqNum = value;
            }
        }

        // 请求来源; 1-wap,2-ios,3-android,4-winphone
        public int iFromType
        {
            get
            {
                return this._iFromType;
            }
            set
            {
                this._iFromType = value;
            }
        }

        // 业务类型;  0-默认
        public int iBusinessType
        {
            get
            {
                return this._iBusinessType;
            }
            set
            {
                this._iBusinessType = value;
            }
        }

        // 签名sMd5Sgin=sha1($lSeqNum+$tId.iTId+$sWapSecret)
        public string sSgin
        {
            get
            {
                return this._sSgin;
            }
            set
            {
                this._sSgin = value;
            }
        }

        /// <summary>
        /// The signature goes out last at tag 4, after the sequence, source and business values at
        /// tags 1 to 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this._iSeqNum, 1);
            _os.Write(this._iFromType, 2);
            _os.Write(this._iBusinessType, 3);
            _os.Write(this.sSgin, 4, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            // Each int keeps its current value when its tag is absent.
            this._iSeqNum = _is.Read(this._iSeqNum, 1, false);
            this._iFromType = _is.Read(this._iFromType, 2, false);
            this._iBusinessType = _is.Read(this._iBusinessType, 3, false);
            this.sSgin = _is.Read(this.sSgin, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tId, "tId");
            _jceDisplayer.Display(this._iSeqNum, "iSeqNum");
            _jceDisplayer.Display(this._iFromType, "iFromType");
            _jceDisplayer.Display(this._iBusinessType, "iBusinessType");
            _jceDisplayer.Display(this.sSgin, "sSgin");
        }

        private int _iSeqNum = 0;
        /// <summary>
        /// 0 is not one of the listed sources 1 to 4, so an unset request sends a source outside
        /// those values.
        /// </summary>
        private int _iFromType = 0;
        /// <summary>
        /// 0 is the listed default business type.
        /// </summary>
        private int _iBusinessType = 0;
    }

    /// <summary>
    /// The return code at tag 0 and the sequence string at tag 1 are the only fields.
    /// </summary>
    public sealed class GetSequenceRsp : JceStruct
    {
        /// <summary>
        /// The sequence is carried as an opaque string; nothing here decrypts it.
        /// </summary>
        private string _sSeq = "";

        // 返回码
        public int iRetCode
        {
            get
            {
                return this._iRetCode;
            }
            set
            {
                this._iRetCode = value;
            }
        }

        // 返回加密后的字符串 AES加密
        public string sSeq
        {
            get
            {
                return this._sSeq;
            }
            set
            {
                this._sSeq = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._iRetCode, 0);
            _os.Write(this._sSeq, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A reply missing tag 0 leaves iRetCode at 0.
            this._iRetCode = _is.Read(this._iRetCode, 0, false);
            this._sSeq = _is.Read(this._sSeq, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this._iRetCode, "iRetCode");
            _jceDisplayer.Display(this._sSeq, "sSeq");
        }

        /// <summary>
        /// Declared after the methods, but it is still the tag-0 field.
        /// </summary>
        private int _iRetCode = 0;
    }

    /// <summary>
    /// Same layout as GetMotorcadeGatheringTipsReq: UserId at tag 0 and a long Pid at tag 1.
    /// </summary>
    public sealed class GetStrollInfoByPresenterIdReq : JceStruct
    {
        // 用户ID(TId)
        public UserId tId
        {
            get;
            set;
        }

        // 主播Id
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            // Pid is written even when it is 0.
            _os.Write(this._lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            this._lPid = _is.Read(this._lPid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tId, "tId");
            _jceDisplayer.Display(this._lPid, "lPid");
        }

        private long _lPid = 0L;
    }

    /// <summary>
    /// A stroll session reply. The tag order runs from the failure message at 0 through the ids,
    /// status and times to the two StrollItem structs at 7 and 8.
    /// </summary>
    public sealed class GetStrollInfoByPresenterIdRsp : JceStruct
    {
        /// <summary>
        /// The message string takes tag 0, so unlike the other responses here it starts with text,
        /// not a numeric return code.
        /// </summary>
        private string _sMessage = "";
        private long _lPid = 0L;
        private long _lLiveId = 0L;
        private string _sSessionId = "";
        private int _iStatus = 0;
        /// <summary>
        /// Both times are longs defaulting to 0; nothing here checks that begin comes before end.
        /// </summary>
        private long _lBeginTime = 0L;
        private long _lEndTime = 0L;

        // 失败的提示文字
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

        // 主播Id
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

        // 直播间Id
        public long lLiveId
        {
            get
            {
                return this._lLiveId;
            }
            set
            {
                this._lLiveId = value;
            }
        }

        // 巡演唯一Id
        public string sSessionId
        {
            get
            {
                return this._sSessionId;
            }
            set
            {
                this._sSessionId = value;
            }
        }

        // 状态
        public int iStatus
        {
            get
            {
                return this._iStatus;
            }
            set
            {
                this._iStatus = value;
            }
        }

        // 活动发起时间
        public long lBeginTime
        {
            get
            {
                return this._lBeginTime;
            }
            set
            {
                this._lBeginTime = value;
            }
        }

        // 活动结束时间
        public long lEndTime
        {
            get
            {
                return this._lEndTime;
            }
            set
            {
                this._lEndTime = value;
            }
        }

        // 首个活动主播ItemInfo
        public StrollItem tItemHome
        {
            get;
            set;
        }

        // 在直播中的活动主播ItemInfo
        public StrollItem tItemLatest
        {
            get;
            set;
        }

        /// <summary>
        /// The two StrollItem structs are written last at tags 7 and 8. Either can be null if never
        /// set or read.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._sMessage, 0, true);
            _os.Write(this._lPid, 1);
            _os.Write(this._lLiveId, 2);
            _os.Write(this._sSessionId, 3, true);
            _os.Write(this._iStatus, 4);
            _os.Write(this._lBeginTime, 5);
            _os.Write(this._lEndTime, 6);
            _os.Write(this.tItemHome, 7);
            _os.Write(this.tItemLatest, 8);
        }

        /// <summary>
        /// Each field is optional. A reply with only tag 0 leaves the ids, status and times at 0
        /// and both items unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._sMessage = _is.Read(this._sMessage, 0, false);
            this._lPid = _is.Read(this._lPid, 1, false);
            this._lLiveId = _is.Read(this._lLiveId, 2, false);
            this._sSessionId = _is.Read(this._sSessionId, 3, false);
            this._iStatus = _is.Read(this._iStatus, 4, false);
            this._lBeginTime = _is.Read(this._lBeginTime, 5, false);
            this._lEndTime = _is.Read(this._lEndTime, 6, false);
            // Both items use their current values as templates, so on a fresh instance they stay
            // null when their tags are absent.
            this.tItemHome = (StrollItem) _is.Read<StrollItem>(this.tItemHome, 7, false);
            this.tItemLatest = (StrollItem) _is.Read<StrollItem>(this.tItemLatest, 8, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this._sMessage, "sMessage");
            _jceDisplayer.Display(this._lPid, "lPid");
            _jceDisplayer.Display(this._lLiveId, "lLiveId");
            _jceDisplayer.Display(this._sSessionId, "sSessionId");
            _jceDisplayer.Display(this._iStatus, "iStatus");
            _jceDisplayer.Display(this._lBeginTime, "lBeginTime");
            _jceDisplayer.Display(this._lEndTime, "lEndTime");
            _jceDisplayer.Display<StrollItem>(this.tItemHome, "tItemHome");
            _jceDisplayer.Display<StrollItem>(this.tItemLatest, "tItemLatest");
        }
    }

    /// <summary>
    /// Looks a stroll up by its string session id instead of a Pid; it mirrors
    /// GetStrollInfoByPresenterIdReq in tags 0 and 1.
    /// </summary>
    public sealed class GetStrollInfoBySessionIdReq : JceStruct
    {
        /// <summary>
        /// The session id defaults to empty, so an unset request writes "" at tag 1.
        /// </summary>
        private string _sSessionId = "";

        // 用户ID(TId)
        public UserId tId
        {
            get;
            set;
        }

        // 巡演唯一Id
        public string sSessionId
        {
            get
            {
                return this._sSessionId;
            }
            set
            {
                this._sSessionId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            // The session id string is written at tag 1, after the UserId at tag 0.
            _os.Write(this._sSessionId, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            // A missing tag 1 leaves the current session id, "" on a fresh instance.
            this._sSessionId = _is.Read(this._sSessionId, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display<UserId>(this.tId, "tId");
            _jceDisplayer.Display(this._sSessionId, "sSessionId");
        }
    }
}
