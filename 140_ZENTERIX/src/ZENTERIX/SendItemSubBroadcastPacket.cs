/*
 * Broadcast packet describing one item use in a room: who used it on whom, counts, combo and
 * grouping state, pay data, display templates, noble and fan levels, and nested effect data. Each
 * property maps to one Jce tag between 0 and 42, and WriteTo, ReadFrom and Display all walk the
 * properties in that tag order. WriteTo and ReadFrom must agree on every tag number for a packet
 * to round-trip. Scalars and strings have backing fields, while nested structs and lists are
 * auto-properties that start null. No field uses tag 40, so the sequence goes from 39 to 41.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    ///  使用道具
    /// </summary>
    public sealed class SendItemSubBroadcastPacket : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// Tag 0, the first field written and read.
        /// </summary>
        private int _iItemType;
        /// <summary>
        /// 道具id
        /// </summary>
        public int iItemType
        {
            get
            {
                return _iItemType;
            }
            set
            {
                _iItemType = value;
            }
        }

        /// <summary>
        /// 收费按999报,免费道具为xxx
        /// </summary>
        private string _strPayId = "";
        /// <summary>
        /// 收费按999报,免费道具为xxx
        /// </summary>
        public string strPayId
        {
            get
            {
                return _strPayId;
            }
            set
            {
                _strPayId = value;
            }
        }

        /// <summary>
        /// Tag 2. An int that starts at 0; this class does not check it for zero or negative
        /// counts.
        /// </summary>
        private int _iItemCount;
        /// <summary>
        /// 使用的道具个数
        /// </summary>
        public int iItemCount
        {
            get
            {
                return _iItemCount;
            }
            set
            {
                _iItemCount = value;
            }
        }

        /// <summary>
        /// Tag 3 holds the receiving user's uid, and lSenderUid at tag 4 holds the user who used
        /// the item.
        /// </summary>
        private long _lPresenterUid;
        /// <summary>
        /// 被使用该道具的人uid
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

        private long _lSenderUid;
        /// <summary>
        /// 使用该道具的人uid
        /// </summary>
        public long lSenderUid
        {
            get
            {
                return _lSenderUid;
            }
            set
            {
                _lSenderUid = value;
            }
        }

        /// <summary>
        /// 被使用该道具的人的昵称
        /// </summary>
        private string _sPresenterNick = "";
        /// <summary>
        /// 被使用该道具的人的昵称
        /// </summary>
        public string sPresenterNick
        {
            get
            {
                return _sPresenterNick;
            }
            set
            {
                _sPresenterNick = value;
            }
        }

        /// <summary>
        /// 使用该道具的人的昵称
        /// </summary>
        private string _sSenderNick = "";
        /// <summary>
        /// 使用该道具的人的昵称
        /// </summary>
        public string sSenderNick
        {
            get
            {
                return _sSenderNick;
            }
            set
            {
                _sSenderNick = value;
            }
        }

        /// <summary>
        /// 用于虎粉飘窗使用的文案
        /// </summary>
        private string _sSendContent = "";
        /// <summary>
        /// 用于虎粉飘窗使用的文案
        /// </summary>
        public string sSendContent
        {
            get
            {
                return _sSendContent;
            }
            set
            {
                _sSendContent = value;
            }
        }

        /// <summary>
        /// Tag 8. Paired by meaning with iItemGroup at tag 9, but the class does not tie the two
        /// together, so a count can be set whatever the group mode.
        /// </summary>
        private int _iItemCountByGroup;
        /// <summary>
        /// 按组送消息下，该组总共加了多少次
        /// </summary>
        public int iItemCountByGroup
        {
            get
            {
                return _iItemCountByGroup;
            }
            set
            {
                _iItemCountByGroup = value;
            }
        }

        /// <summary>
        /// Tag 9. Only 0 and 1 are named in the property comment, but any int is accepted and
        /// serialized unchanged.
        /// </summary>
        private int _iItemGroup;
        /// <summary>
        /// 暂时用0为普通道具 1为按组送道具
        /// </summary>
        public int iItemGroup
        {
            get
            {
                return _iItemGroup;
            }
            set
            {
                _iItemGroup = value;
            }
        }

        /// <summary>
        /// Only tag number 10 reaches the wire, so renaming this property keeps compatibility. The
        /// Display label is a separate string literal and would need its own edit.
        /// </summary>
        private int _iSuperPupleLevel;
        /// <summary>
        /// 超能紫的层级
        /// </summary>
        public int iSuperPupleLevel
        {
            get
            {
                return _iSuperPupleLevel;
            }
            set
            {
                _iSuperPupleLevel = value;
            }
        }

        /// <summary>
        /// Tag 11. iComboStatus at tag 32 and lComboSeqId at tag 39 carry the other combo state.
        /// </summary>
        private int _iComboScore;
        /// <summary>
        /// 打赏连击值
        /// </summary>
        public int iComboScore
        {
            get
            {
                return _iComboScore;
            }
            set
            {
                _iComboScore = value;
            }
        }

        /// <summary>
        /// Tag 12. Serialized like any other int, even though the property comment marks it as
        /// reserved.
        /// </summary>
        private int _iDisplayInfo;
        /// <summary>
        /// 占坑保留字段
        /// </summary>
        public int iDisplayInfo
        {
            get
            {
                return _iDisplayInfo;
            }
            set
            {
                _iDisplayInfo = value;
            }
        }

        /// <summary>
        /// Tag 13, another int marked reserved that is still written and read.
        /// </summary>
        private int _iEffectType;
        /// <summary>
        /// 占坑保留字段
        /// </summary>
        public int iEffectType
        {
            get
            {
                return _iEffectType;
            }
            set
            {
                _iEffectType = value;
            }
        }

        /// <summary>
        /// 占坑保留字段
        /// </summary>
        private string _iSenderIcon = "";
        /// <summary>
        /// 占坑保留字段
        /// </summary>
        public string iSenderIcon
        {
            // Typed as string despite its name, so WriteTo sends it through the string overload
            // with the extra true argument under tag 14. iPresenterIcon does the same under tag
            // 15.
            get
            {
                return _iSenderIcon;
            }
            set
            {
                _iSenderIcon = value;
            }
        }

        /// <summary>
        /// 占坑保留字段
        /// </summary>
        private string _iPresenterIcon = "";
        /// <summary>
        /// 占坑保留字段
        /// </summary>
        public string iPresenterIcon
        {
            get
            {
                return _iPresenterIcon;
            }
            set
            {
                _iPresenterIcon = value;
            }
        }

        /// <summary>
        /// Tag 16. Starts at 0, the default template per the property comment.
        /// </summary>
        private int _iTemplateType;
        /// <summary>
        /// 礼物模板类型，新增类型需给前端统一，目前只有 神像礼物 为1  默认为0
        /// </summary>
        public int iTemplateType
        {
            get
            {
                return _iTemplateType;
            }
            set
            {
                _iTemplateType = value;
            }
        }

        /// <summary>
        /// 保留字段(暂用于神像等顶底消息扩展字段，比如客户端需要的道具图片地址)
        /// </summary>
        private string _sExpand = "";
        /// <summary>
        /// 保留字段(暂用于神像等顶底消息扩展字段，比如客户端需要的道具图片地址)
        /// </summary>
        public string sExpand
        {
            get
            {
                return _sExpand;
            }
            set
            {
                _sExpand = value;
            }
        }

        /// <summary>
        /// Tag 18, the only bool in the packet.
        /// </summary>
        private bool _bBusi;
        /// <summary>
        /// 透传物品选择类型
        /// </summary>
        public bool bBusi
        {
            get
            {
                return _bBusi;
            }
            set
            {
                _bBusi = value;
            }
        }

        /// <summary>
        /// Tag 19. Values 0 to 2 are named in the comment, but others are carried unchanged.
        /// </summary>
        private int _iColorEffectType;
        /// <summary>
        /// 彩色礼物下属类型
        /// 0:普通彩色道具 1:变身卡 2:去除身份卡
        /// </summary>
        public int iColorEffectType
        {
            get
            {
                return _iColorEffectType;
            }
            set
            {
                _iColorEffectType = value;
            }
        }

        /// <summary>
        /// 对应赠送道具全称
        /// </summary>
        private string _sPropsName = "";
        /// <summary>
        /// 对应赠送道具全称
        /// </summary>
        public string sPropsName
        {
            get
            {
                return _sPropsName;
            }
            set
            {
                _sPropsName = value;
            }
        }

        /// <summary>
        /// A short, written under tag 21. Changing its C# type would select a different Write and
        /// Read overload.
        /// </summary>
        private short _iAccpet;
        /// <summary>
        /// 道具使用后 主播是否收到 1代表收到主播奖励
        /// </summary>
        public short iAccpet
        {
            get
            {
                return _iAccpet;
            }
            set
            {
                _iAccpet = value;
            }
        }

        /// <summary>
        /// Also a short, under tag 22.
        /// </summary>
        private short _iEventType;
        /// <summary>
        /// 道具类型，目前1091用于区分核爆类型，其他和道具描述一致
        /// </summary>
        public short iEventType
        {
            get
            {
                return _iEventType;
            }
            set
            {
                _iEventType = value;
            }
        }

        /// <summary>
        /// Tag 23. An auto-property with no initializer, so it is null on a new instance until
        /// ReadFrom or a caller fills it.
        /// </summary>
        public UserIdentityInfo userInfo { get; set; }
        /// <summary>
        /// Tag 24 holds the room id, followed by the home owner uid at tag 25.
        /// </summary>
        private long _lRoomId;
        public long lRoomId
        {
            get
            {
                return _lRoomId;
            }
            set
            {
                _lRoomId = value;
            }
        }

        private long _lHomeOwnerUid;
        public long lHomeOwnerUid
        {
            get
            {
                return _lHomeOwnerUid;
            }
            set
            {
                _lHomeOwnerUid = value;
            }
        }

        /// <summary>
        /// Tag 26, a nested StreamerNode that is null on a new instance.
        /// </summary>
        public StreamerNode streamerInfo { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        private int _iPayType = -1;
        /// <summary>
        /// 支付类型
        /// </summary>
        public int iPayType
        {
            // The backing field starts at -1, not 0. Reading into a new instance from a stream
            // without tag 27 therefore leaves iPayType at -1, so a missing pay type can be told
            // apart from an explicit 0.
            get
            {
                return _iPayType;
            }
            set
            {
                _iPayType = value;
            }
        }

        /// <summary>
        /// Tag 28 holds the plain level, and tNobleLevel at tag 29 holds the detail struct. The two
        /// are set independently, and nothing here keeps them consistent.
        /// </summary>
        private int _iNobleLevel;
        /// <summary>
        /// 用户贵族等级
        /// </summary>
        public int iNobleLevel
        {
            get
            {
                return _iNobleLevel;
            }
            set
            {
                _iNobleLevel = value;
            }
        }

        /// <summary>
        /// 用户贵族等级详细信息
        /// </summary>
        public NobleLevelInfo tNobleLevel { get; set; }

        /// <summary>
        /// 搭乘特效
        /// </summary>
        public ItemEffectInfo tEffectInfo { get; set; }
        /// <summary>
        /// 补充字段
        /// </summary>
        public List<long> vExUid { get; set; }
        /// <summary>
        /// Tag 32. Starts at 0, which is neither of the two states named in the property comment.
        /// </summary>
        private int _iComboStatus;
        /// <summary>
        /// 连击状态 1、不能连击 2、可以连击
        /// </summary>
        public int iComboStatus
        {
            get
            {
                return _iComboStatus;
            }
            set
            {
                _iComboStatus = value;
            }
        }

        private int _iPidColorType;
        /// <summary>
        /// 用于区分皇冠飘窗类型，1：代表用户以皇帝的身份支持了帝皇靠垫的心愿 其他预留
        /// </summary>
        public int iPidColorType
        {
            get
            {
                return _iPidColorType;
            }
            set
            {
                _iPidColorType = value;
            }
        }

        /// <summary>
        /// Tag 34. The default 0 on a new instance coincides with the ordinary-item value named in
        /// the property comment.
        /// </summary>
        private int _iMultiSend;
        /// <summary>
        /// 批量送道具类型 0-未知普通道具，1-天天开宝箱，2-摇红包
        /// </summary>
        public int iMultiSend
        {
            get
            {
                return _iMultiSend;
            }
            set
            {
                _iMultiSend = value;
            }
        }

        private int _iVFanLevel;
        /// <summary>
        /// 超级虎粉级别
        /// </summary>
        public int iVFanLevel
        {
            get
            {
                return _iVFanLevel;
            }
            set
            {
                _iVFanLevel = value;
            }
        }

        /// <summary>
        /// Tag 36. Stored as an int even though its comment reads as a yes/no question.
        /// </summary>
        private int _iUpgradeLevel;
        /// <summary>
        /// 是否体验会场
        /// </summary>
        public int iUpgradeLevel
        {
            get
            {
                return _iUpgradeLevel;
            }
            set
            {
                _iUpgradeLevel = value;
            }
        }

        /// <summary>
        /// Tag 37, a string that starts empty and takes the extra true argument in WriteTo.
        /// </summary>
        private string _sCustomText = "";
        public string sCustomText
        {
            get
            {
                return _sCustomText;
            }
            set
            {
                _sCustomText = value;
            }
        }

        /// <summary>
        /// 自定义特效类型
        /// </summary>
        public DIYBigGiftEffect tDIYEffect { get; set; }
        /// <summary>
        /// Tag 39, the last tag before 40, which no field uses.
        /// </summary>
        private long _lComboSeqId;
        /// <summary>
        /// 连送序号ID
        /// </summary>
        public long lComboSeqId
        {
            get
            {
                return _lComboSeqId;
            }
            set
            {
                _lComboSeqId = value;
            }
        }

        /// <summary>
        /// Written under tag 41, skipping 40.
        /// </summary>
        private long _lPayTotal;
        /// <summary>
        /// 收费道具单价
        /// </summary>
        public long lPayTotal
        {
            get
            {
                return _lPayTotal;
            }
            set
            {
                _lPayTotal = value;
            }
        }

        /// <summary>
        /// 透传字段
        /// </summary>
        public List<ItemEffectBizData> vBizData { get; set; }
        #endregion
        #region 属性
        #endregion
        #region 函数
        /// <summary>
        /// Strings take the extra true argument (tags 1, 5, 6, 7, 14, 15, 17, 20 and 37), and every
        /// other field uses the overload chosen by its C# type. A new field needs a tag not used
        /// here, plus matching lines in ReadFrom and Display.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iItemType, 0);
            _os.Write(this.strPayId, 1, true);
            _os.Write(this.iItemCount, 2);
            _os.Write(this.lPresenterUid, 3);
            _os.Write(this.lSenderUid, 4);
            _os.Write(this.sPresenterNick, 5, true);
            _os.Write(this.sSenderNick, 6, true);
            _os.Write(this.sSendContent, 7, true);
            _os.Write(this.iItemCountByGroup, 8);
            _os.Write(this.iItemGroup, 9);
            _os.Write(this.iSuperPupleLevel, 10);
            _os.Write(this.iComboScore, 11);
            _os.Write(this.iDisplayInfo, 12);
            _os.Write(this.iEffectType, 13);
            _os.Write(this.iSenderIcon, 14, true);
            _os.Write(this.iPresenterIcon, 15, true);
            _os.Write(this.iTemplateType, 16);
            _os.Write(this.sExpand, 17, true);
            _os.Write(this.bBusi, 18);
            _os.Write(this.iColorEffectType, 19);
            _os.Write(this.sPropsName, 20, true);
            _os.Write(this.iAccpet, 21);
            _os.Write(this.iEventType, 22);
            _os.Write(this.userInfo, 23);
            _os.Write(this.lRoomId, 24);
            _os.Write(this.lHomeOwnerUid, 25);
            _os.Write(this.streamerInfo, 26);
            _os.Write(this.iPayType, 27);
            _os.Write(this.iNobleLevel, 28);
            _os.Write(this.tNobleLevel, 29);
            _os.Write(this.tEffectInfo, 30);
            _os.Write(this.vExUid, 31);
            _os.Write(this.iComboStatus, 32);
            _os.Write(this.iPidColorType, 33);
            _os.Write(this.iMultiSend, 34);
            _os.Write(this.iVFanLevel, 35);
            _os.Write(this.iUpgradeLevel, 36);
            _os.Write(this.sCustomText, 37, true);
            _os.Write(this.tDIYEffect, 38);
            _os.Write(this.lComboSeqId, 39);
            _os.Write(this.lPayTotal, 41);
            _os.Write(this.vBizData, 42);
        }
        /// <summary>
        /// Every field is optional on read and falls back to its current value. For example, if a
        /// sender stops at tag 39, lPayTotal stays 0 and vBizData stays as it was, which is null on
        /// a new instance, while iPayType stays -1 if tag 27 is also absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iItemType = _is.Read(this.iItemType, 0, false);
            this.strPayId = _is.Read(this.strPayId, 1, false);
            this.iItemCount = _is.Read(this.iItemCount, 2, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 3, false);
            this.lSenderUid = _is.Read(this.lSenderUid, 4, false);
            this.sPresenterNick = _is.Read(this.sPresenterNick, 5, false);
            this.sSenderNick = _is.Read(this.sSenderNick, 6, false);
            this.sSendContent = _is.Read(this.sSendContent, 7, false);
            this.iItemCountByGroup = _is.Read(this.iItemCountByGroup, 8, false);
            this.iItemGroup = _is.Read(this.iItemGroup, 9, false);
            this.iSuperPupleLevel = _is.Read(this.iSuperPupleLevel, 10, false);
            this.iComboScore = _is.Read(this.iComboScore, 11, false);
            this.iDisplayInfo = _is.Read(this.iDisplayInfo, 12, false);
            this.iEffectType = _is.Read(this.iEffectType, 13, false);
            this.iSenderIcon = _is.Read(this.iSenderIcon, 14, false);
            this.iPresenterIcon = _is.Read(this.iPresenterIcon, 15, false);
            this.iTemplateType = _is.Read(this.iTemplateType, 16, false);
            this.sExpand = _is.Read(this.sExpand, 17, false);
            this.bBusi = _is.Read(this.bBusi, 18, false);
            this.iColorEffectType = _is.Read(this.iColorEffectType, 19, false);
            this.sPropsName = _is.Read(this.sPropsName, 20, false);
            this.iAccpet = _is.Read(this.iAccpet, 21, false);
            this.iEventType = _is.Read(this.iEventType, 22, false);
            this.userInfo = _is.Read<UserIdentityInfo>(this.userInfo, 23, false);
            this.lRoomId = _is.Read(this.lRoomId, 24, false);
            this.lHomeOwnerUid = _is.Read(this.lHomeOwnerUid, 25, false);
            this.streamerInfo = _is.Read<StreamerNode>(this.streamerInfo, 26, false);
            this.iPayType = _is.Read(this.iPayType, 27, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 28, false);
            this.tNobleLevel = _is.Read<NobleLevelInfo>(this.tNobleLevel, 29, false);
            this.tEffectInfo = _is.Read<ItemEffectInfo>(this.tEffectInfo, 30, false);
            this.vExUid = _is.Read<List<long>>(this.vExUid, 31, false);
            this.iComboStatus = _is.Read(this.iComboStatus, 32, false);
            this.iPidColorType = _is.Read(this.iPidColorType, 33, false);
            this.iMultiSend = _is.Read(this.iMultiSend, 34, false);
            this.iVFanLevel = _is.Read(this.iVFanLevel, 35, false);
            this.iUpgradeLevel = _is.Read(this.iUpgradeLevel, 36, false);
            this.sCustomText = _is.Read(this.sCustomText, 37, false);
            this.tDIYEffect = _is.Read<DIYBigGiftEffect>(this.tDIYEffect, 38, false);
            this.lComboSeqId = _is.Read(this.lComboSeqId, 39, false);
            this.lPayTotal = _is.Read(this.lPayTotal, 41, false);
            this.vBizData = _is.Read<List<ItemEffectBizData>>(this.vBizData, 42, false);
        }
        /// <summary>
        /// Prints every field under a literal label in tag order, including the nested structs and
        /// lists, through one displayer built around the caller's builder and level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) 
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.strPayId, "strPayId");
            _ds.Display(this.iItemCount, "iItemCount");
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.lSenderUid, "lSenderUid");
            _ds.Display(this.sPresenterNick, "sPresenterNick");
            _ds.Display(this.sSenderNick, "sSenderNick");
            _ds.Display(this.sSendContent, "sSendContent");
            _ds.Display(this.iItemCountByGroup, "iItemCountByGroup");
            _ds.Display(this.iItemGroup, "iItemGroup");
            _ds.Display(this.iSuperPupleLevel, "iSuperPupleLevel");
            _ds.Display(this.iComboScore, "iComboScore");
            _ds.Display(this.iDisplayInfo, "iDisplayInfo");
            _ds.Display(this.iEffectType, "iEffectType");
            _ds.Display(this.iSenderIcon, "iSenderIcon");
            _ds.Display(this.iPresenterIcon, "iPresenterIcon");
            _ds.Display(this.iTemplateType, "iTemplateType");
            _ds.Display(this.sExpand, "sExpand");
            _ds.Display(this.bBusi, "bBusi");
            _ds.Display(this.iColorEffectType, "iColorEffectType");
            _ds.Display(this.sPropsName, "sPropsName");
            _ds.Display(this.iAccpet, "iAccpet");
            _ds.Display(this.iEventType, "iEventType");
            _ds.Display(this.userInfo, "userInfo");
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.lHomeOwnerUid, "lHomeOwnerUid");
            _ds.Display(this.streamerInfo, "streamerInfo");
            _ds.Display(this.iPayType, "iPayType");
            _ds.Display(this.iNobleLevel, "iNobleLevel");
            _ds.Display(this.tNobleLevel, "tNobleLevel");
            _ds.Display(this.tEffectInfo, "tEffectInfo");
            _ds.Display(this.vExUid, "vExUid");
            _ds.Display(this.iComboStatus, "iComboStatus");
            _ds.Display(this.iPidColorType, "iPidColorType");
            _ds.Display(this.iMultiSend, "iMultiSend");
            _ds.Display(this.iVFanLevel, "iVFanLevel");
            _ds.Display(this.iUpgradeLevel, "iUpgradeLevel");
            _ds.Display(this.sCustomText, "sCustomText");
            _ds.Display(this.tDIYEffect, "tDIYEffect");
            _ds.Display(this.lComboSeqId, "lComboSeqId");
            _ds.Display(this.lPayTotal, "lPayTotal");
            _ds.Display(this.vBizData, "vBizData");
        }
        #endregion
    }
}
