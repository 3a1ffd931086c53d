/*
 * Defines Jce wire structs for props and their display text, web tab extensions, a motorcade
 * gathering query and reply, a treasure box query and reply, a user relation record, and a request
 * and reply for joining a motorcade. Every struct follows one pattern. WriteTo emits each member
 * under a fixed numeric tag. ReadFrom pulls the same tags back with each marked optional. Display
 * prints each member by name through JceDisplayer at the given indent level. Structs nest: a prop
 * record carries lists of PropViewV2 and PropsWebExtInfo, and the motorcade reply carries a detail
 * struct, so encoding, decoding and display recurse through those members with no state shared
 * between instances.
 */
#pragma warning disable 1591

namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;
    
    
    /// <summary>
    /// 道具的基础结构
    /// </summary>
    public sealed class PropsRawInfo : JceStruct
    {
        /// <summary>
        /// Leaves the int members at zero and the string name at empty. vPropsNum, vPropView,
        /// tSpecialInfo and the two extension lists start as null until a caller assigns them or
        /// ReadFrom fills them.
        /// </summary>
        public PropsRawInfo()
        {
        }

        /// <summary>
        /// Backing field for tag 0, the first value WriteTo emits and ReadFrom reads.
        /// </summary>
        private int _iPropsId;
        /// <summary>
        /// 道具id
        /// </summary>
        public int iPropsId
        {
            get
            {
                return this._iPropsId;
            }

            set
            {
                this._iPropsId = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so a record built and written without a name
        /// still has a string value for tag 1.
        /// </summary>
        private string _sPropsName = "";
        /// <summary>
        /// 道具名称
        /// </summary>
        public string sPropsName
        {
            get
            {
                return this._sPropsName;
            }

            set
            {
                this._sPropsName = value;
            }
        }

        /// <summary>
        /// The price-like members at tags 2, 3 and 4 are plain ints with no sign or range check. A
        /// negative value is stored and round-tripped unchanged.
        /// </summary>
        private int _iPropsYb;
        /// <summary>
        /// 道具所需黄钻
        /// </summary>
        public int iPropsYb
        {
            get
            {
                return this._iPropsYb;
            }

            set
            {
                this._iPropsYb = value;
            }
        }

        private int _iPropsGreenBean;
        /// <summary>
        /// 道具所需货币
        /// </summary>
        public int iPropsGreenBean
        {
            get
            {
                return this._iPropsGreenBean;
            }

            set
            {
                this._iPropsGreenBean = value;
            }
        }

        private int _iPropsWhiteBean;
        /// <summary>
        /// 道具所需白豆
        /// </summary>
        public int iPropsWhiteBean
        {
            get
            {
                return this._iPropsWhiteBean;
            }

            set
            {
                this._iPropsWhiteBean = value;
            }
        }

        /// <summary>
        /// 道具可选数量
        /// </summary>
        public List<string> vPropsNum { get; set; }

        /// <summary>
        /// Plain stored values with no link to vPropsNum. Setting a maximum here does not trim or
        /// check the selectable counts listed there.
        /// </summary>
        private int _iPropsMaxNum;
        /// <summary>
        /// 道具上限数量
        /// </summary>
        public int iPropsMaxNum
        {
            get
            {
                return this._iPropsMaxNum;
            }

            set
            {
                this._iPropsMaxNum = value;
            }
        }

        private int _iPropsGroupNum;
        /// <summary>
        /// 道具一组个数
        /// </summary>
        public int iPropsGroupNum
        {
            get
            {
                return this._iPropsGroupNum;
            }

            set
            {
                this._iPropsGroupNum = value;
            }
        }

        private int _iPropsType;
        /// <summary>
        /// 道具大类型
        /// </summary>
        public int iPropsType
        {
            get
            {
                return this._iPropsType;
            }

            set
            {
                this._iPropsType = value;
            }
        }

        private int _iPropsTypeLevel;
        /// <summary>
        /// 道具等级
        /// </summary>
        public int iPropsTypeLevel
        {
            get
            {
                return this._iPropsTypeLevel;
            }

            set
            {
                this._iPropsTypeLevel = value;
            }
        }

        /// <summary>
        /// Only the values 0 to 3 are documented, but nothing here enforces that range. Any int is
        /// written under tag 10 and read back as is.
        /// </summary>
        private int _iPropsPermission;
        /// <summary>
        /// 权限：0-普通 1-游戏达人 2-主播专属  3-管理
        /// </summary>
        public int iPropsPermission
        {
            get
            {
                return this._iPropsPermission;
            }

            set
            {
                this._iPropsPermission = value;
            }
        }

        /// <summary>
        /// A freshly built record holds 0, which is neither documented state 1 nor 2, until a
        /// caller sets it or a read supplies tag 11.
        /// </summary>
        private int _iShelfStatus;
        /// <summary>
        /// 上架状态：1-上架 2-下架
        /// </summary>
        public int iShelfStatus
        {
            get
            {
                return this._iShelfStatus;
            }

            set
            {
                this._iShelfStatus = value;
            }
        }

        /// <summary>
        /// Only value 2 is documented. Other values pass through WriteTo and ReadFrom untouched,
        /// since no code here branches on this member.
        /// </summary>
        private int _iPropsUseType;
        /// <summary>
        /// 道具使用类型：2-公屏露出
        /// </summary>
        public int iPropsUseType
        {
            get
            {
                return this._iPropsUseType;
            }

            set
            {
                this._iPropsUseType = value;
            }
        }

        /// <summary>
        /// Carries no description of its own. It is written and read under tag 13, between
        /// iPropsUseType and the view list.
        /// </summary>
        private int _iPropsUpgradeType;
        public int iPropsUpgradeType
        {
            get
            {
                return this._iPropsUpgradeType;
            }

            set
            {
                this._iPropsUpgradeType = value;
            }
        }

        /// <summary>
        /// 道具展示形式描述
        /// </summary>
        public List<PropViewV2> vPropView { get; set; }

        /// <summary>
        /// Stored as the raw unit with no scaling in this class. Under the documented rule a value
        /// of 5 would mean 500 seconds, and any such conversion is left to the code that reads the
        /// property.
        /// </summary>
        private int _iDisplayCd;
        /// <summary>
        /// 展示CD上限：乘以100即为秒
        /// </summary>
        public int iDisplayCd
        {
            get
            {
                return this._iDisplayCd;
            }

            set
            {
                this._iDisplayCd = value;
            }
        }

        /// <summary>
        /// Tag 16. It is a separate member from iPropsMaxNum and iPropsGroupNum, and WriteTo,
        /// ReadFrom and Display treat it independently of both.
        /// </summary>
        private int _iCount;
        public int iCount
        {
            get
            {
                return this._iCount;
            }

            set
            {
                this._iCount = value;
            }
        }

        /// <summary>
        /// 道具涉及的展示特效等信息
        /// </summary>
        public SpecialInfoV2 tSpecialInfo { get; set; }

        /// <summary>
        /// 移动端扩展信息，注册特殊道具会传以此，其他道具横幅展示类型会在#13和#14
        /// </summary>
        public List<PropsMobileExtInfo> vMobileSpecilInfo { get; set; }

        /// <summary>
        /// WEB扩展信息，房间展示会有专属页，根据折字段来决定tab展示及分组
        /// </summary>
        public List<PropsWebExtInfo> vWebSpecilInfo { get; set; }

        /// <summary>
        /// Emits tags 0 through 19 in declaration order with no gaps. A reader matches values by
        /// tag number rather than by position, so ReadFrom must keep the same numbers. The list and
        /// struct members at 5, 14, 17, 18 and 19 are encoded in place by their own element types.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iPropsId, 0);
            // In this file the third argument appears only on string writes, and every string
            // member is written with it.
            _os.Write(this.sPropsName, 1, true);
            _os.Write(this.iPropsYb, 2);
            _os.Write(this.iPropsGreenBean, 3);
            _os.Write(this.iPropsWhiteBean, 4);
            _os.Write(this.vPropsNum, 5);
            _os.Write(this.iPropsMaxNum, 6);
            _os.Write(this.iPropsGroupNum, 7);
            _os.Write(this.iPropsType, 8);
            _os.Write(this.iPropsTypeLevel, 9);
            _os.Write(this.iPropsPermission, 10);
            _os.Write(this.iShelfStatus, 11);
            _os.Write(this.iPropsUseType, 12);
            _os.Write(this.iPropsUpgradeType, 13);
            _os.Write(this.vPropView, 14);
            _os.Write(this.iDisplayCd, 15);
            _os.Write(this.iCount, 16);
            _os.Write(this.tSpecialInfo, 17);
            _os.Write(this.vMobileSpecilInfo, 18);
            _os.Write(this.vWebSpecilInfo, 19);
        }

        /// <summary>
        /// Each tag is read with the required flag false, and the field's current value is passed
        /// as the fallback. Data lacking a tag therefore leaves that field as it was, so decoding
        /// into a fresh object gives 0, empty or null for absent members. The object-returning
        /// reads for lists and structs are cast back to the declared type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iPropsId = _is.Read(this.iPropsId, 0, false);
            this.sPropsName = _is.Read(this.sPropsName, 1, false);
            this.iPropsYb = _is.Read(this.iPropsYb, 2, false);
            this.iPropsGreenBean = _is.Read(this.iPropsGreenBean, 3, false);
            this.iPropsWhiteBean = _is.Read(this.iPropsWhiteBean, 4, false);
            // The cast must name the same element type that WriteTo sent under tag 5. Changing the
            // list's element type on only one side breaks this cast at run time.
            this.vPropsNum = (List<string>)_is.Read(this.vPropsNum, 5, false);
            this.iPropsMaxNum = _is.Read(this.iPropsMaxNum, 6, false);
            this.iPropsGroupNum = _is.Read(this.iPropsGroupNum, 7, false);
            this.iPropsType = _is.Read(this.iPropsType, 8, false);
            this.iPropsTypeLevel = _is.Read(this.iPropsTypeLevel, 9, false);
            this.iPropsPermission = _is.Read(this.iPropsPermission, 10, false);
            this.iShelfStatus = _is.Read(this.iShelfStatus, 11, false);
            this.iPropsUseType = _is.Read(this.iPropsUseType, 12, false);
            this.iPropsUpgradeType = _is.Read(this.iPropsUpgradeType, 13, false);
            this.vPropView = (List<PropViewV2>)_is.Read(this.vPropView, 14, false);
            this.iDisplayCd = _is.Read(this.iDisplayCd, 15, false);
            this.iCount = _is.Read(this.iCount, 16, false);
            // Nested struct at tag 17. SpecialInfoV2 decodes itself, and the result replaces
            // whatever object tSpecialInfo held before.
            this.tSpecialInfo = (SpecialInfoV2)_is.Read(this.tSpecialInfo, 17, false);
            this.vMobileSpecilInfo = (List<PropsMobileExtInfo>)_is.Read(this.vMobileSpecilInfo, 18, false);
            this.vWebSpecilInfo = (List<PropsWebExtInfo>)_is.Read(this.vWebSpecilInfo, 19, false);
        }

        /// <summary>
        /// Prints members in tag order, each labelled with its property name and indented by
        /// _level. The list members go through the generic overload so each element is printed
        /// under its list.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iPropsId, "iPropsId");
            _ds.Display(this.sPropsName, "sPropsName");
            _ds.Display(this.iPropsYb, "iPropsYb");
            _ds.Display(this.iPropsGreenBean, "iPropsGreenBean");
            _ds.Display(this.iPropsWhiteBean, "iPropsWhiteBean");
            _ds.Display<string>(this.vPropsNum, "vPropsNum");
            _ds.Display(this.iPropsMaxNum, "iPropsMaxNum");
            _ds.Display(this.iPropsGroupNum, "iPropsGroupNum");
            _ds.Display(this.iPropsType, "iPropsType");
            _ds.Display(this.iPropsTypeLevel, "iPropsTypeLevel");
            _ds.Display(this.iPropsPermission, "iPropsPermission");
            _ds.Display(this.iShelfStatus, "iShelfStatus");
            _ds.Display(this.iPropsUseType, "iPropsUseType");
            _ds.Display(this.iPropsUpgradeType, "iPropsUpgradeType");
            _ds.Display<PropViewV2>(this.vPropView, "vPropView");
            _ds.Display(this.iDisplayCd, "iDisplayCd");
            _ds.Display(this.iCount, "iCount");
            _ds.Display(this.tSpecialInfo, "tSpecialInfo");
            _ds.Display<PropsMobileExtInfo>(this.vMobileSpecilInfo, "vMobileSpecilInfo");
            _ds.Display<PropsWebExtInfo>(this.vWebSpecilInfo, "vWebSpecilInfo");
        }
    }

    /// <summary>
    /// WEB下拉信息
    /// </summary>
    public sealed class PropsWebExtInfo : JceStruct
    {
        /// <summary>
        /// Both identity lists start as null and iTabId starts at 0, which is the first documented
        /// tab value until set.
        /// </summary>
        public PropsWebExtInfo()
        {
        }

        /// <summary>
        /// 尊贵属性
        /// </summary>
        public List<PropsIdentityGodV2> vPropsIdentityGod { get; set; }

        /// <summary>
        /// 用来描述身份
        /// </summary>
        public List<PropsIdentityV2> vPropsIdentity { get; set; }

        /// <summary>
        /// The documented tab values run 0 to 5, but the setter accepts any int and WriteTo emits
        /// it unchanged under tag 2.
        /// </summary>
        private int _iTabId;
        /// <summary>
        /// WEB的tabid：0-烟花桶-火箭特殊；1-举报火箭；2-技能卡；3-超级文字；4-留言图片；5-留言跑车
        /// </summary>
        public int iTabId
        {
            get
            {
                return this._iTabId;
            }

            set
            {
                this._iTabId = value;
            }
        }

        /// <summary>
        /// Writes the two identity lists at tags 0 and 1 and the tab id at tag 2. PropsRawInfo
        /// writes a list of these under its own tag 19.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vPropsIdentityGod, 0);
            _os.Write(this.vPropsIdentity, 1);
            _os.Write(this.iTabId, 2);
        }

        /// <summary>
        /// Same optional-tag pattern as the other structs. An absent list tag leaves the
        /// corresponding list as it was, which is null on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vPropsIdentityGod = (List<PropsIdentityGodV2>)_is.Read(this.vPropsIdentityGod, 0, false);
            this.vPropsIdentity = (List<PropsIdentityV2>)_is.Read(this.vPropsIdentity, 1, false);
            this.iTabId = _is.Read(this.iTabId, 2, false);
        }

        /// <summary>
        /// Uses the single-type-parameter overload for each list, so every identity entry is
        /// printed with its own fields.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<PropsIdentityGodV2>(this.vPropsIdentityGod, "vPropsIdentityGod");
            _ds.Display<PropsIdentityV2>(this.vPropsIdentity, "vPropsIdentity");
            _ds.Display(this.iTabId, "iTabId");
        }
    }

    /// <summary>
    /// 道具显示样式
    /// </summary>
    public sealed class PropView : JceStruct
    {
        /// <summary>
        /// The three strings start empty. The two dictionaries stay null until set or read from
        /// tags 2 and 4.
        /// </summary>
        public PropView()
        {
        }

        private int _id;
        public int id
        {
            get
            {
                return this._id;
            }

            set
            {
                this._id = value;
            }
        }

        private string _name = "";
        public string name
        {
            get
            {
                return this._name;
            }

            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Map from long keys to short values, written under tag 2 as a Jce map. ReadFrom casts the
        /// decoded object back to exactly this dictionary type.
        /// </summary>
        public Dictionary<long, short> uids { get; set; }

        private string _tips = "";
        public string tips
        {
            get
            {
                return this._tips;
            }

            set
            {
                this._tips = value;
            }
        }

        /// <summary>
        /// Same long-to-short map shape as uids, stored under tag 4, with its own entries.
        /// </summary>
        public Dictionary<long, short> gameids { get; set; }

        private string _sPropsBannerText = "";
        public string sPropsBannerText
        {
            get
            {
                return this._sPropsBannerText;
            }

            set
            {
                this._sPropsBannerText = value;
            }
        }

        /// <summary>
        /// The string members sit at tags 1, 3 and 5, with the id at 0 and the two maps at 2 and 4.
        /// The tags interleave by kind while still following declaration order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.id, 0);
            _os.Write(this.name, 1, true);
            _os.Write(this.uids, 2);
            _os.Write(this.tips, 3, true);
            _os.Write(this.gameids, 4);
            _os.Write(this.sPropsBannerText, 5, true);
        }

        /// <summary>
        /// The maps are read through the object-returning overload and cast back. A producer that
        /// sends a different key or value type under tag 2 or 4 causes the cast to fail.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.id = _is.Read(this.id, 0, false);
            this.name = _is.Read(this.name, 1, false);
            this.uids = (Dictionary<long, short>)_is.Read(this.uids, 2, false);
            this.tips = _is.Read(this.tips, 3, false);
            this.gameids = (Dictionary<long, short>)_is.Read(this.gameids, 4, false);
            this.sPropsBannerText = _is.Read(this.sPropsBannerText, 5, false);
        }

        /// <summary>
        /// Maps use the two-type-parameter Display overload, which prints each key and value pair
        /// of uids and gameids.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.id, "id");
            _ds.Display(this.name, "name");
            _ds.Display<long, short>(this.uids, "uids");
            _ds.Display(this.tips, "tips");
            _ds.Display<long, short>(this.gameids, "gameids");
            _ds.Display(this.sPropsBannerText, "sPropsBannerText");
        }
    }

    /// <summary>
    /// 道具显示样式
    /// </summary>
    public sealed class PropViewV2 : JceStruct
    {
        /// <summary>
        /// All three strings start empty, so a new instance writes three empty strings rather than
        /// nulls.
        /// </summary>
        public PropViewV2()
        {
        }

        private string _sPropsName = "";
        /// <summary>
        /// 道具名称描述
        /// </summary>
        public string sPropsName
        {
            get
            {
                return this._sPropsName;
            }

            set
            {
                this._sPropsName = value;
            }
        }

        private string _sPropsToolTip = "";
        /// <summary>
        /// 道具tips描述
        /// </summary>
        public string sPropsToolTip
        {
            get
            {
                return this._sPropsToolTip;
            }

            set
            {
                this._sPropsToolTip = value;
            }
        }

        private string _sPropsBannerText = "";
        /// <summary>
        /// 道具横幅文案描述
        /// </summary>
        public string sPropsBannerText
        {
            get
            {
                return this._sPropsBannerText;
            }

            set
            {
                this._sPropsBannerText = value;
            }
        }

        /// <summary>
        /// Holds only strings, at tags 0 to 2, unlike PropView, which has an id and two maps. This
        /// V2 form is the element type of the list PropsRawInfo writes under tag 14.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPropsName, 0, true);
            _os.Write(this.sPropsToolTip, 1, true);
            _os.Write(this.sPropsBannerText, 2, true);
        }

        /// <summary>
        /// Each string is optional on the wire. A view that carries only a name keeps empty strings
        /// for the tooltip and banner text.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sPropsName = _is.Read(this.sPropsName, 0, false);
            this.sPropsToolTip = _is.Read(this.sPropsToolTip, 1, false);
            this.sPropsBannerText = _is.Read(this.sPropsBannerText, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sPropsName, "sPropsName");
            _ds.Display(this.sPropsToolTip, "sPropsToolTip");
            _ds.Display(this.sPropsBannerText, "sPropsBannerText");
        }
    }

    /// <summary>
    /// 添加观众到车队接口
    /// </summary>
    public sealed class QueryGatheringMotorcadeReq : JceStruct
    {
        /// <summary>
        /// tId starts as null and lPid as 0. A caller fills both before WriteTo.
        /// </summary>
        public QueryGatheringMotorcadeReq()
        {
        }

        /// <summary>
        /// 请求用户信息
        /// </summary>
        public UserId tId { get; set; }

        private long _lPid;
        /// <summary>
        /// 电商Pid
        /// </summary>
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
        /// The UserId goes out as a nested struct under tag 0, followed by the long pid under tag
        /// 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The UserId is decoded through the object-returning read and cast. An absent tag 0
            // leaves tId as it was, which is null on a fresh request.
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
        }
    }

    /// <summary>
    /// 添加观众到车队返回
    /// </summary>
    public sealed class QueryGatheringMotorcadeRsp : JceStruct
    {
        /// <summary>
        /// Return code and total start at 0, the error message at empty, and tDetailInfo at null.
        /// </summary>
        public QueryGatheringMotorcadeRsp()
        {
        }

        private int _iRetCode;
        /// <summary>
        /// server返回码
        /// </summary>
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

        private string _sErrMsg = "";
        /// <summary>
        /// 错误描述
        /// </summary>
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

        /// <summary>
        /// Read and written on its own under tag 2. Nothing here derives it from tDetailInfo or
        /// checks it against that detail.
        /// </summary>
        private int _iTotalCount;
        /// <summary>
        /// 总情况
        /// </summary>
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

        /// <summary>
        /// 车队详情
        /// </summary>
        public MotorcadeGatherDetail tDetailInfo { get; set; }

        /// <summary>
        /// An int under tag 4 with no unit conversion in this class. The value passes straight
        /// through WriteTo and ReadFrom.
        /// </summary>
        private int _iResponse;
        /// <summary>
        /// 接口返回时间点
        /// </summary>
        public int iResponse
        {
            get
            {
                return this._iResponse;
            }

            set
            {
                this._iResponse = value;
            }
        }

        /// <summary>
        /// Tags 0 to 4 follow declaration order. The detail struct at tag 3 is encoded in place
        /// between the total count and the response time.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRetCode, 0);
            _os.Write(this.sErrMsg, 1, true);
            _os.Write(this.iTotalCount, 2);
            _os.Write(this.tDetailInfo, 3);
            _os.Write(this.iResponse, 4);
        }

        /// <summary>
        /// With every tag optional, a reply carrying only a return code decodes with an empty
        /// message, zero total and a null detail.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRetCode = _is.Read(this.iRetCode, 0, false);
            this.sErrMsg = _is.Read(this.sErrMsg, 1, false);
            this.iTotalCount = _is.Read(this.iTotalCount, 2, false);
            this.tDetailInfo = (MotorcadeGatherDetail)_is.Read(this.tDetailInfo, 3, false);
            this.iResponse = _is.Read(this.iResponse, 4, false);
        }

        /// <summary>
        /// Prints the nested detail through its own display logic, one level under this reply's
        /// fields.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iRetCode, "iRetCode");
            _ds.Display(this.sErrMsg, "sErrMsg");
            _ds.Display(this.iTotalCount, "iTotalCount");
            _ds.Display(this.tDetailInfo, "tDetailInfo");
            _ds.Display(this.iResponse, "iResponse");
        }
    }

    /// <summary>
    /// 查询宝箱信息请求
    /// </summary>
    public sealed class QueryTreasureInfoReq : JceStruct
    {
        /// <summary>
        /// tId starts null and the numeric members start at 0 until set.
        /// </summary>
        public QueryTreasureInfoReq()
        {
        }

        /// <summary>
        /// 用户信息
        /// </summary>
        public UserId tId { get; set; }

        private long _lSid;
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

        private long _lSubSid;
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

        /// <summary>
        /// A short rather than an int. The two documented source values fit easily, but the wider
        /// int type would not read back under this declared type.
        /// </summary>
        private short _iFromType;
        /// <summary>
        /// 1房间弹幕;2聊天室私信
        /// </summary>
        public short iFromType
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

        private long _lRoomId;
        public long lRoomId
        {
            get
            {
                return this._lRoomId;
            }

            set
            {
                this._lRoomId = value;
            }
        }

        /// <summary>
        /// Tag 6, the last member written. It is independent of the room and session ids at tags 1,
        /// 2 and 5.
        /// </summary>
        private long _lPid;
        /// <summary>
        /// pop场景（用于CDN缓存）
        /// </summary>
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
        /// Uses tags 0, 1, 2, 4, 5 and 6, and nothing is written under tag 3. Since matching is by
        /// tag number, a new member must take an unused number and ReadFrom must mirror it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lSid, 1);
            _os.Write(this.lSubSid, 2);
            // iFromType goes out under tag 4 directly after lSubSid at tag 2. ReadFrom uses the
            // same 4, so the two sides agree.
            _os.Write(this.iFromType, 4);
            _os.Write(this.lRoomId, 5);
            _os.Write(this.lPid, 6);
        }

        /// <summary>
        /// Reads the same tag set as WriteTo, skipping 3. Input that does carry a tag 3 value has
        /// nothing here to receive it.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lSid = _is.Read(this.lSid, 1, false);
            this.lSubSid = _is.Read(this.lSubSid, 2, false);
            this.iFromType = _is.Read(this.iFromType, 4, false);
            this.lRoomId = _is.Read(this.lRoomId, 5, false);
            this.lPid = _is.Read(this.lPid, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.lSubSid, "lSubSid");
            _ds.Display(this.iFromType, "iFromType");
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.lPid, "lPid");
        }
    }

    /// <summary>
    /// 查询宝箱信息响应
    /// </summary>
    public sealed class QueryTreasureInfoRsp : JceStruct
    {
        /// <summary>
        /// Every numeric member starts at 0 and both strings start empty, so an undecoded reply
        /// reads as return code 0.
        /// </summary>
        public QueryTreasureInfoRsp()
        {
        }

        private int _iRetCode;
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

        /// <summary>
        /// A short queue count under tag 1. The class also has lQueneSize, a long under tag 10, and
        /// the two are stored and serialized separately, with neither filled from the other.
        /// </summary>
        private short _iQueneSize;
        /// <summary>
        /// 宝箱队列数
        /// </summary>
        public short iQueneSize
        {
            get
            {
                return this._iQueneSize;
            }

            set
            {
                this._iQueneSize = value;
            }
        }

        /// <summary>
        /// A short whose documented meanings are listed only as words, not numbers. This class
        /// defines no mapping, so values pass through as raw shorts.
        /// </summary>
        private short _iStatus;
        /// <summary>
        /// 宝箱状态：开启、准备、回报、未初始化、未知
        /// </summary>
        public short iStatus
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

        private int _iCountDown;
        /// <summary>
        /// 状态倒计时
        /// </summary>
        public int iCountDown
        {
            get
            {
                return this._iCountDown;
            }

            set
            {
                this._iCountDown = value;
            }
        }

        private long _lUid;
        /// <summary>
        /// 最新领取者的uid
        /// </summary>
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

        private string _sNickName = "";
        public string sNickName
        {
            get
            {
                return this._sNickName;
            }

            set
            {
                this._sNickName = value;
            }
        }

        /// <summary>
        /// Its own tag 6, separate from iTreasureType at tag 8. The two ints carry differently
        /// documented code lists and are never reconciled here.
        /// </summary>
        private int _iTreasureType0;
        /// <summary>
        /// -1 超声波枪 1-普通案宝箱  2兑换券宝箱 3 微亲密度宝箱
        /// </summary>
        public int iTreasureType0
        {
            get
            {
                return this._iTreasureType0;
            }

            set
            {
                this._iTreasureType0 = value;
            }
        }

        private string _sTreasureName = "";
        /// <summary>
        /// 宝箱名称
        /// </summary>
        public string sTreasureName
        {
            get
            {
                return this._sTreasureName;
            }

            set
            {
                this._sTreasureName = value;
            }
        }

        /// <summary>
        /// Tag 8. The same number can mean something different from iTreasureType0 (for example 2
        /// is a coupon box in both lists, but -1 differs), so a reader must pick the member it
        /// means.
        /// </summary>
        private int _iTreasureType;
        /// <summary>
        /// -1叮咚 1-普通宝箱 2-兑换券宝箱 4-金宝箱 5-空空宝箱 6-其他类型宝箱
        /// </summary>
        public int iTreasureType
        {
            get
            {
                return this._iTreasureType;
            }

            set
            {
                this._iTreasureType = value;
            }
        }

        private int _iItemType;
        /// <summary>
        /// 物品类型 1代表道具 2代表虎币和白虎豆 3代表微亲密度
        /// </summary>
        public int iItemType
        {
            get
            {
                return this._iItemType;
            }

            set
            {
                this._iItemType = value;
            }
        }

        /// <summary>
        /// Long form of the queue count at tag 10. A producer may fill only one of the two queue
        /// fields, so a reader should not assume both agree.
        /// </summary>
        private long _lQueneSize;
        /// <summary>
        /// 宝箱队列数
        /// </summary>
        public long lQueneSize
        {
            get
            {
                return this._lQueneSize;
            }

            set
            {
                this._lQueneSize = value;
            }
        }

        /// <summary>
        /// Tags 0 to 10 in declaration order. The short, int and long members are written at their
        /// declared widths, which the readers in ReadFrom must match.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRetCode, 0);
            _os.Write(this.iQueneSize, 1);
            _os.Write(this.iStatus, 2);
            _os.Write(this.iCountDown, 3);
            _os.Write(this.lUid, 4);
            _os.Write(this.sNickName, 5, true);
            _os.Write(this.iTreasureType0, 6);
            _os.Write(this.sTreasureName, 7, true);
            _os.Write(this.iTreasureType, 8);
            _os.Write(this.iItemType, 9);
            _os.Write(this.lQueneSize, 10);
        }

        /// <summary>
        /// The short members are read back through the short overload because the fallback passed
        /// in is a short. Widening a member's type must change both sides together.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRetCode = _is.Read(this.iRetCode, 0, false);
            this.iQueneSize = _is.Read(this.iQueneSize, 1, false);
            this.iStatus = _is.Read(this.iStatus, 2, false);
            this.iCountDown = _is.Read(this.iCountDown, 3, false);
            this.lUid = _is.Read(this.lUid, 4, false);
            this.sNickName = _is.Read(this.sNickName, 5, false);
            this.iTreasureType0 = _is.Read(this.iTreasureType0, 6, false);
            this.sTreasureName = _is.Read(this.sTreasureName, 7, false);
            this.iTreasureType = _is.Read(this.iTreasureType, 8, false);
            this.iItemType = _is.Read(this.iItemType, 9, false);
            this.lQueneSize = _is.Read(this.lQueneSize, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iRetCode, "iRetCode");
            _ds.Display(this.iQueneSize, "iQueneSize");
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.iCountDown, "iCountDown");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.iTreasureType0, "iTreasureType0");
            _ds.Display(this.sTreasureName, "sTreasureName");
            _ds.Display(this.iTreasureType, "iTreasureType");
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.lQueneSize, "lQueneSize");
        }
    }

    /// <summary>
    /// Six numeric members, a long uid and five ints whose names mark four of them as times,
    /// encoded under tags 0 to 5 in declaration order with the same optional reads as the other
    /// structs.
    /// </summary>
    public sealed class RelationItem : JceStruct
    {
        public RelationItem()
        {
        }

        private long _lUid;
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

        private int _iRelation;
        public int iRelation
        {
            get
            {
                return this._iRelation;
            }

            set
            {
                this._iRelation = value;
            }
        }

        private int _iSubscribeToTime;
        public int iSubscribeToTime
        {
            get
            {
                return this._iSubscribeToTime;
            }

            set
            {
                this._iSubscribeToTime = value;
            }
        }

        private int _iSubscribeFromTime;
        public int iSubscribeFromTime
        {
            get
            {
                return this._iSubscribeFromTime;
            }

            set
            {
                this._iSubscribeFromTime = value;
            }
        }

        private int _iBlackTime;
        public int iBlackTime
        {
            get
            {
                return this._iBlackTime;
            }

            set
            {
                this._iBlackTime = value;
            }
        }

        private int _iModifyTime;
        public int iModifyTime
        {
            get
            {
                return this._iModifyTime;
            }

            set
            {
                this._iModifyTime = value;
            }
        }

        /// <summary>
        /// Plain numeric writes at tags 0 to 5. RelationItem has no string or nested members, so no
        /// third argument or nested struct appears here.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iRelation, 1);
            _os.Write(this.iSubscribeToTime, 2);
            _os.Write(this.iSubscribeFromTime, 3);
            _os.Write(this.iBlackTime, 4);
            _os.Write(this.iModifyTime, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iRelation = _is.Read(this.iRelation, 1, false);
            this.iSubscribeToTime = _is.Read(this.iSubscribeToTime, 2, false);
            this.iSubscribeFromTime = _is.Read(this.iSubscribeFromTime, 3, false);
            this.iBlackTime = _is.Read(this.iBlackTime, 4, false);
            this.iModifyTime = _is.Read(this.iModifyTime, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iRelation, "iRelation");
            _ds.Display(this.iSubscribeToTime, "iSubscribeToTime");
            _ds.Display(this.iSubscribeFromTime, "iSubscribeFromTime");
            _ds.Display(this.iBlackTime, "iBlackTime");
            _ds.Display(this.iModifyTime, "iModifyTime");
        }
    }

    /// <summary>
    /// 添加观众到车队请求
    /// </summary>
    public sealed class ResponseMotorcadeGatheringReq : JceStruct
    {
        /// <summary>
        /// tId is null and the three long ids are 0 until the caller fills them.
        /// </summary>
        public ResponseMotorcadeGatheringReq()
        {
        }

        /// <summary>
        /// 请求用户信息
        /// </summary>
        public UserId tId { get; set; }

        private long _lPid;
        /// <summary>
        /// 电商Pid
        /// </summary>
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

        private long _lMotorcadeId;
        /// <summary>
        /// 用户选择的车队id
        /// </summary>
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
        /// Tag 3, the last member. It is carried alongside the motorcade id at tag 2, and neither
        /// is checked against the other here.
        /// </summary>
        private long _lGatherId;
        /// <summary>
        /// 聚集地ID
        /// </summary>
        public long lGatherId
        {
            get
            {
                return this._lGatherId;
            }

            set
            {
                this._lGatherId = value;
            }
        }

        /// <summary>
        /// Tags 0 to 3 in declaration order. The UserId is a nested struct at 0 and the three longs
        /// follow at 1 to 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lMotorcadeId, 2);
            _os.Write(this.lGatherId, 3);
        }

        /// <summary>
        /// Every tag is optional. A request missing the motorcade or gather id decodes with 0 in
        /// that member, leaving detection of such a request to the caller.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lMotorcadeId = _is.Read(this.lMotorcadeId, 2, false);
            this.lGatherId = _is.Read(this.lGatherId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lMotorcadeId, "lMotorcadeId");
            _ds.Display(this.lGatherId, "lGatherId");
        }
    }

    /// <summary>
    /// 添加观众到车队返回
    /// </summary>
    public sealed class ResponseMotorcadeGatheringRsp : JceStruct
    {
        /// <summary>
        /// Holds only a return code and an error message. The code starts at 0 and the message at
        /// empty.
        /// </summary>
        public ResponseMotorcadeGatheringRsp()
        {
        }

        private int _iRetCode;
        /// <summary>
        /// server返回码
        /// </summary>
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

        private string _sErrMsg = "";
        /// <summary>
        /// 错误描述
        /// </summary>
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

        /// <summary>
        /// Same two tags, 0 and 1, that QueryGatheringMotorcadeRsp uses for its code and message.
        /// That reply adds tags 2 to 4 on top.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRetCode, 0);
            _os.Write(this.sErrMsg, 1, true);
        }

        /// <summary>
        /// A reply with neither tag decodes as code 0 with an empty message, the same as a fresh
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRetCode = _is.Read(this.iRetCode, 0, false);
            this.sErrMsg = _is.Read(this.sErrMsg, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iRetCode, "iRetCode");
            _ds.Display(this.sErrMsg, "sErrMsg");
        }
    }
}
#pragma warning restore 1591
