/*
 * Defines the bindable objects for chat: MsgItem for one message, MsgSession for one conversation,
 * and three card classes for invitations, invitation extra info and recommended masters. Most
 * properties write through ViewModelBase.Set with the property's name string; plain fields and
 * auto-properties are written without Set. MessageParser fills MsgItem and the card objects, and
 * MsgSession keeps its messages in vMsgItem. Three setters add logic: sTitle flattens newlines,
 * iNewMsgCount clamps negatives, and iOrderState recomputes bPayBtnEnable.
 */
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;

namespace ZENROLIX.Model
{
    /// <summary>
    /// message
    /// </summary>
    public class MsgItem : ViewModelBase
    {
        /// <summary>
        /// The name passed to Set in each property is that property's own name, so renaming a
        /// property needs the string changed too.
        /// </summary>
        private long _lMsgId;
        public long lMsgId
        {
            get => this._lMsgId;
            set => this.Set("lMsgId", ref this._lMsgId, value);
        }

        /// <summary>
        /// Payload objects start as empty instances, so MessageParser can write msgComm.sTitle
        /// without assigning a new MsgCommType first; a decode may replace them with its result.
        /// </summary>
        private MsgCommType _msgComm = new MsgCommType();
        public MsgCommType msgComm
        {
            get => this._msgComm;
            set => this.Set("msgComm", ref this._msgComm, value);
        }

        private MsgMomNotifyType _msgMomNotify = new MsgMomNotifyType();
        public MsgMomNotifyType msgMomNotify
        {
            get => this._msgMomNotify;
            set => this.Set("msgMomNotify", ref this._msgMomNotify, value);
        }

        private SessionNotifyType _sessionNotify = new SessionNotifyType();
        /// <summary>
        /// Non-null default. The session-notify branch replaces it with the decoded value, and the
        /// unsupported-type fallbacks write a placeholder body into it.
        /// </summary>
        public SessionNotifyType sessionNotify
        {
            get => this._sessionNotify;
            set => this.Set("sessionNotify", ref this._sessionNotify, value);
        }

        private MsgAccompanyNotify _accompanyNotify = new MsgAccompanyNotify();
        public MsgAccompanyNotify accompanyNotify
        {
            get => this._accompanyNotify;
            set => this.Set("accompanyNotify", ref this._accompanyNotify, value);
        }

        private long _lSndrUid;
        public long lSndrUid
        {
            get => this._lSndrUid;
            set => this.Set("lSndrUid", ref this._lSndrUid, value);
        }

        private long _lRcvrUid;
        public long lRcvrUid
        {
            get => this._lRcvrUid;
            set => this.Set("lRcvrUid", ref this._lRcvrUid, value);
        }

        /// <summary>
        /// Selects which of msgComm, msgMomNotify, sessionNotify or accompanyNotify holds the
        /// decoded payload, as MessageParser branches on it.
        /// </summary>
        private int _iDataType;
        public int iDataType
        {
            get => this._iDataType;
            set => this.Set("iDataType", ref this._iDataType, value);
        }

        private long _lTime;
        public long lTime
        {
            get => this._lTime;
            set => this.Set("lTime", ref this._lTime, value);
        }

        /// <summary>
        /// Plain field, written by MessageParser only for recall messages (iDataType 99); it holds
        /// the id of the recalled message.
        /// </summary>
        public long lRecallMsgId;

        private bool _bResend;
        public bool bResend
        {
            get => this._bResend;
            set => this.Set("bResend", ref this._bResend, value);
        }

        private bool _bShowTime;
        public bool bShowTime
        {
            get => this._bShowTime;
            set => this.Set("bShowTime", ref this._bShowTime, value);
        }

        private JumpType _iToJumpType;
        public JumpType iToJumpType
        {
            get => this._iToJumpType;
            set => this.Set("iToJumpType", ref this._iToJumpType, value);
        }

        /// <summary>
        /// Auto-property, so writes do not go through Set. MessageParser assigns it before the card
        /// property it describes.
        /// </summary>
        public AccompanyNotifyMsgType eAccompanyNotifyType { get; set; }

        /// <summary>
        /// Null until an order-notify message builds it; every other message kind leaves it null.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<AccompanyOrderNotifyItem> _vAcOrderNotifyItems;
        public System.Collections.ObjectModel.ObservableCollection<AccompanyOrderNotifyItem> 
            vAcOrderNotifyItems
        {
            get => this._vAcOrderNotifyItems;
            set => this.Set("vAcOrderNotifyItems", ref this._vAcOrderNotifyItems, value);
        }
        private OfficialInvitationCardInfo _OfficialInvitationInfo ;
        public OfficialInvitationCardInfo OfficialInvitationInfo 
        {
            get => this._OfficialInvitationInfo;
            set => this.Set("OfficialInvitationInfo", ref this._OfficialInvitationInfo, value);
        }
        /// <summary>
        /// Stays null when the extra info could not be built.
        /// </summary>
        private OfficialInvitationCardExtraInfo _OfficialInvitationExtraInfo ;
        public OfficialInvitationCardExtraInfo OfficialInvitationExtraInfo 
        {
            get => this._OfficialInvitationExtraInfo;
            set => this.Set("OfficialInvitationExtraInfo", ref this._OfficialInvitationExtraInfo, value);
        }
        private OfficialRcmdMasterCardInfo _OfficialRcmdMasterInfo ;
        public OfficialRcmdMasterCardInfo OfficialRcmdMasterInfo 
        {
            get => this._OfficialRcmdMasterInfo;
            set => this.Set("OfficialRcmdMasterInfo", ref this._OfficialRcmdMasterInfo, value);
        }

        private BitmapImage _imgPic;
        public BitmapImage imgPic
        {
            get => this._imgPic;
            set => this.Set("imgPic", ref this._imgPic, value);
        }
    }

    /// <summary>
    /// session
    /// </summary>
    public class MsgSession : ViewModelBase
    {
        public long lId { get; set; }

        private string _sTitle = "";
        public string sTitle
        {
            get => this._sTitle;
            set
            {
                // Newlines become spaces so a multi-line title shows on one line, e.g. "a\nb"
                // becomes "a b".
                value = value.Replace('\n',' ');
                this.Set("sTitle", ref this._sTitle, value);
            }
        }

        private string _sIcon = "";
        public string sIcon
        {
            get => this._sIcon;
            set => this.Set("sIcon", ref this._sIcon, value);
        }

        private int _iNewMsgCount;
        /// <summary>
        /// 未读消息数量
        /// </summary>
        public int iNewMsgCount
        {
            get => this._iNewMsgCount;
            set
            {
                //避免默认值为0，而导致之前的未读消息数量为空
                this.Set("iNewMsgCount", ref this._iNewMsgCount, value);
                // The clamp runs after Set and writes the backing field directly, so Set has
                // already received the negative value; e.g. -3 ends up stored as 0.
                if (this._iNewMsgCount < 0)
                    this._iNewMsgCount = 0;
            }
        }

        private int _iMsgShow;
        public int iMsgShow
        {
            get => this._iMsgShow;
            set => this.Set("iMsgShow", ref this._iMsgShow, value);
        }

        private int _iSessionType;
        /// <summary>
        /// 会话类型 1：单聊 2：群聊 3：广播。
        /// </summary>
        public int iSessionType
        {
            get => this._iSessionType;
            set => this.Set("iSessionType", ref this._iSessionType, value);
        }

        private int _iNotifySwitch;
        public int iNotifySwitch
        {
            get => this._iNotifySwitch;
            set => this.Set("iNotifySwitch", ref this._iNotifySwitch, value);
        }

        private bool _bResend;
        public bool bResend
        {
            get => this._bResend;
            set => this.Set("bResend", ref this._bResend, value);
        }

        private bool _bChecked;
        public bool bChecked
        {
            get => this._bChecked;
            set => this.Set("bChecked", ref this._bChecked, value);
        }

        private int _iRelation;
        /// <summary>
        /// 关系 0：陌生人，1 好友
        /// </summary>
        public int iRelation
        {
            get => this._iRelation;
            set => this.Set("iRelation", ref this._iRelation, value);
        }

        /// <summary>
        /// Starts true, so more history counts as available until something sets it false.
        /// </summary>
        private bool _bHasMore = true;
        /// <summary>
        /// 拉取历史消息标记
        /// </summary>
        public bool bHasMore
        {
            get => this._bHasMore;
            set => this.Set("bHasMore", ref this._bHasMore, value);
        }

        /// <summary>
        /// Collapsed by default.
        /// </summary>
        private Visibility _visiNewMsg = Visibility.Collapsed;
        public Visibility visiNewMsg
        {
            get => this._visiNewMsg;
            set => this.Set("visiNewMsg", ref this._visiNewMsg, value);
        }
        private int _iMsgSent;
        public int iMsgSent
        {
            get => this._iMsgSent;
            set => this.Set("iMsgSent", ref this._iMsgSent, value);
        }

        /// <summary>
        /// Plain list, not observable; adding or removing messages here goes through no Set call.
        /// </summary>
        public List<MsgItem> vMsgItem = new List<MsgItem>();

        private long _lLatestMsgId;
        public long lLatestMsgId
        {
            get => this._lLatestMsgId;
            set => this.Set("lLatestMsgId", ref this._lLatestMsgId, value);
        }

        private int _iLatestMsgType;
        /// <summary>
        /// 数据类型，0文本消息，可解析json获取文本，1表示群通知，2表示会话通知，3表示广播，其余暂未支持。
        /// </summary>
        public int iLatestMsgType
        {
            get => this._iLatestMsgType;
            set => this.Set("iLatestMsgType", ref this._iLatestMsgType, value);
        }

        private long _lLatestMsgTime;
        public long lLatestMsgTime
        {
            get => this._lLatestMsgTime;
            set => this.Set("lLatestMsgTime", ref this._lLatestMsgTime, value);
        }

        private string _sLatestMsgData = "";
        public string sLatestMsgData
        {
            get => this._sLatestMsgData;
            set => this.Set("sLatestMsgData", ref this._sLatestMsgData, value);
        }

        public long lTimeForLastAddMsgDataTime { get; set; }//上次刷新 最近消息 的时间戳
    }

    /// <summary>
    /// One instance per order id is shared through IMVM's card cache (see
    /// MessageParser.GetOfficialInvitationInfo), so every message for that order sees the same
    /// state changes.
    /// </summary>
    public class OfficialInvitationCardInfo : ViewModelBase
    {
        private string _sSkillName = "";
        public string sSkillName
        {
            get => this._sSkillName;
            set => this.Set("sSkillName", ref this._sSkillName, value);
        }
        private string _sTitle = "";
        public string sTitle
        {
            get => this._sTitle;
            set => this.Set("sTitle", ref this._sTitle, value);
        }

        /// <summary>
        /// Time of the message that first created the cached card; later messages for the same
        /// order do not update it.
        /// </summary>
        public long lMsgTime;

        private BitmapImage _imgIcon;
        public BitmapImage imgIcon
        {
            get => this._imgIcon;
            set => this.Set("imgIcon", ref this._imgIcon, value);
        }
        private int _iOrderState;
        /// <summary>
        /// 0:待接单  11:待支付  123:倒计时中  5:已支付  3:过期  4:取消
        /// 对应10,20，30, 40,  50, 60, 70, 52
        /// </summary>
        public int iOrderState
        {
            get => this._iOrderState;
            set
            {
                // bPayBtnEnable is recomputed only when Set returns true. States 3, 4 and 5
                // disable it and any other state enables it, e.g. 11 enables and 5 disables.
                if(this.Set("iOrderState", ref this._iOrderState, value))
                {
                    bPayBtnEnable = (_iOrderState != 3 && _iOrderState != 4 && _iOrderState != 5);
                }
            }
        }
        /// <summary>
        /// Starts false and changes only through iOrderState's setter or a direct write.
        /// </summary>
        private bool _bPayBtnEnable;
        public bool bPayBtnEnable
        {
            get => this._bPayBtnEnable;
            set => this.Set("bPayBtnEnable", ref this._bPayBtnEnable, value);
        }
        /// <summary>
        /// Cache key for the shared card dictionary.
        /// </summary>
        public string sOrderId {get; set;} = "";
        public string sSkillIcon = "";
    }

    /// <summary>
    /// Built fresh for each message; MessageParser derives bHasMaster from sMasterNick.
    /// </summary>
    public class OfficialInvitationCardExtraInfo : ViewModelBase
    {
        private string _sMasterNick = "";
        public string sMasterNick
        {
            get => this._sMasterNick;
            set => this.Set("sMasterNick", ref this._sMasterNick, value);
        }

        private bool _bHasMaster;
        public bool bHasMaster
        {
            get => this._bHasMaster;
            set => this.Set("bHasMaster", ref this._bHasMaster, value);
        }
        public string sMasterAvatar = "";

        private BitmapImage _imgMasterAvatar;
        public BitmapImage imgMasterAvatar
        {
            get => this._imgMasterAvatar;
            set => this.Set("imgMasterAvatar", ref this._imgMasterAvatar, value);
        }
        private string _sServiceCount = "";
        public string sServiceCount
        {
            get => this._sServiceCount;
            set => this.Set("sServiceCount", ref this._sServiceCount, value);
        }
        private string _sTotalCost = "";
        public string sTotalCost
        {
            get => this._sTotalCost;
            set => this.Set("sTotalCost", ref this._sTotalCost, value);
        }
        /// <summary>
        /// Raw cost in hundredths; sTotalCost holds the display form divided by 100 and rounded to
        /// two decimals.
        /// </summary>
        private long _lTotalCost;
        public long lTotalCost
        {
            get => this._lTotalCost;
            set => this.Set("lTotalCost", ref this._lTotalCost, value);
        }
    }

    /// <summary>
    /// Card for a recommended master, bound to one message id through lMsgId. It mixes plain fields
    /// and auto-properties, which skip Set, with Set-backed properties for images, selection and
    /// tag info.
    /// </summary>
    public class OfficialRcmdMasterCardInfo : ViewModelBase
    {
        public long lMsgId;
        public string sSkillName {get; set;} = "";
        public long lMasterUid; //达人UID
        public string sSkillIcon = "";
        public string sSkillLevel {get; set;} = ""; //青铜[6个字符]
        public int iCustomerCount; //服务过的人数
        public int iSkillId;
        public string sMasterAvatar = "";
        public int iGender {get; set;} = -1;
        public string sNick {get; set;} = ""; //达人昵称

        public string sCustomerCount {get; set;} = "";
        public bool bShowCustomerDivider {get; set;} //显示服务过的人数分割符
        public int iVoiceIntroSeconds {get; set;}
        public string sVoiceIntroUrl = "";
        /// <summary>
        /// Default true, but MessageParser always overwrites it from URL and duration.
        /// </summary>
        public bool bHasAudio {get; set;} = true;
        public string sVoiceIntroSeconds {get; set;} = "";
        public ZENTERIX.ACCommonMasterTag tag;

        private BitmapImage _imgIcon;
        public BitmapImage imgIcon
        {
            get => this._imgIcon;
            set => this.Set("imgIcon", ref this._imgIcon, value);
        }

        private BitmapImage _imgMasterAvatar;
        public BitmapImage imgMasterAvatar
        {
            get => this._imgMasterAvatar;
            set => this.Set("imgMasterAvatar", ref this._imgMasterAvatar, value);
        }
        /// <summary>
        /// Starts true; MessageParser sets it from IMVM's record of already-selected messages.
        /// </summary>
        private bool _bCanSelecte = true;
        public bool bCanSelecte
        {
            get => this._bCanSelecte;
            set => this.Set("bCanSelecte", ref this._bCanSelecte, value);
        }
        /// <summary>
        /// Non-null default so MessageParser can write infoTag.iType directly. The plain bHasTag
        /// field below is set from it once and is not kept in step after that.
        /// </summary>
        private MasterTagInfo _infoTag = new MasterTagInfo();
        public MasterTagInfo infoTag
        {
            get => this._infoTag;
            set => this.Set("infoTag", ref this._infoTag, value);
        }
        public bool bHasTag;
    }
}
