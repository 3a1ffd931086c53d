/*
 * Holds the display state of one fan badge for binding: level and score progress, wearing-quota
 * counts with their color and text, super-fan flags and expiry strings, presenter name and logo,
 * extinguish status, and flags for whether and where the badge is shown. Nearly every property
 * stores into its backing field through the base class's Set and passes its own name. iDayScore
 * writes its field directly instead. lSFExpiredTS, lSFAnnualTS and lUid are bare public fields.
 * The class has no methods or logic of its own, so callers fill in every value, including the keys
 * and display strings.
 */
namespace Zenterix.ChatView.Model
{
    // 对应ChatViewInfo中的MedalInfo，勋章现在改成带多个等级
    // 根据美术设计，我们只有大、小勋章
    public class BadgeInfoModel : BelvaTra.UI.ViewModelBase
    {
        private int _iBadgeLevel;               // !!!注意：这个是代表粉丝等级 - 名字定义则延续使用 UI上显示【youtuber名称+铜/银/金+粉丝等级+ LV xxx】，也就是说：xxx 才是等级，铜/银/金是大等级
        /// <summary>
        /// Score values are stored as given. Nothing here derives iNeedScore from iScore and
        /// iNextScore, so callers must keep the three consistent themselves.
        /// </summary>
        private int _iScore;
        private int _iNextScore;
        private int _iNeedScore;
        private int _iQuotaUsed;                // UI上显示【x/y】，这个表示当前已使用的最新牌子的佩戴次数
        private int _iQuota;                    // UI上显示【x/y】，这个表示牌子可以佩戴总次数
        private int _iTotalQuota;               // 牌子全局可以佩戴总次数，后台是php下发
        /// <summary>
        /// Unsigned, so a negative percentage cannot be stored, but the class does not clamp it to
        /// any upper bound.
        /// </summary>
        private uint _iCurBadgeScorePercentage; // 牌子佩戴的进度
        private int _iSFFlag;                   // 0:super fan non-expire; 1:常规粉丝勋章; -1:super fan expired
        private long _lBadgeId;                 // 粉丝牌唯一ID,api不会下发这个字段；由于未知，如果没有说明，后续不要随意使用
        private bool _bZeroBadge;
        private int _iCustomBadgeFlag;          // 0:普通团勋章；1:卡通团勋章；2:亲密关系勋章-已停用；3:钻石，7天，7天.....

        /// <summary>
        /// Raw timestamps kept as public fields, so assigning them goes through no Set call. The
        /// display strings sSFExpiredTS and sSFAnnualTS are separate properties and are not
        /// computed from these here.
        /// </summary>
        public long lSFExpiredTS;         // !!!注意：这个是历史粉丝等级过期时间，
        public long lSFAnnualTS;          // !!!注意：这个是年度粉丝等级过期时间，
        /// <summary>
        /// The string fields start empty instead of null, so a binding that reads them before any
        /// assignment gets an empty string.
        /// </summary>
        private string _sBadgeName = "";
        /// <summary>
        /// Starts as an #AARRGGBB color string with FF alpha, so the quota text has an opaque
        /// default color before any caller assigns one.
        /// </summary>
        private string _sBadgeQuotaColor = "#FF429BD2";
        private string _sBadgeQuotaText = "";
        private string _sSFExpiredTS = "";
        private string _sSFAnnualTS = "";
        private string _sPresenterLogo = "";
        private string _sPresenterNickName = "";

        //勋章展示类型， 对应ChatViewInfo.ZENTERIX_API_FansBadge 的 BadgeType = 1的情况， 
        /// <summary>
        /// 1:普通 2:进入直播间飘展示勋章 3:包含可弹出的排行榜同2 4:排行榜 5：保级
        /// </summary>
        private int _iBadgeType;

        private int _iVFlag; // 粉丝等级类型，0:粉丝 1:年度粉丝 2:hyper fan
        /// <summary>
        /// A public field like the two timestamps above, so changing it does not pass through Set.
        /// </summary>
        public long lUid;
        /// <summary>
        /// Defaults to true, so a newly created badge counts as enabled until a caller turns it
        /// off.
        /// </summary>
        private bool _bIsEnable = true;         // 用来控制能不能展示勋章(例如5s登场)，及是不是可否对自己展示，如果勋章是自己的情况下才会进行修改
        private bool _bFansBadgeIsUsing;        // 标记了是否正在使用（代替各种listbox的selectid，ux愿景人为多选操作）
        private string _sBadgeFansKey = "";     // ${sTitle}_${iBadgeLevel}_${lUid} 去重
        private int _iDayScore;

        private bool _bShowFansbadgeItem;       // 是否在粉丝等级列表中展示这个勋章
        private string _sFloorExter = "";

        // 暂只有QueryFansBadgeInfoReq接口会返回这两个数据，包括状态以及具体熄灭时间点
        private int _iExtinguished;             // 1:已熄灭
        private int _iAgingDays;
        private int _iExtinguishDays;          // 熄灭剩余天数
        private string _sFansBadgeStatusTips = "";
        /// <summary>
        /// Until it is assigned, this holds the enum's default zero-valued member.
        /// </summary>
        private FANSBADGE_STATUS _eFansBadgeStatus;
        private bool _bCurRoom;
        private bool _bBottomTips;
        // properties
        // 有的设备系统的qq表情导致xml布局错乱UI上不要绑【昵称+勋章等级】，请绑【sBadgeName】避免展示异常, eg: {0}LV.{1}
        public string sBadgeName { get => _sBadgeName; set => Set(nameof(sBadgeName), ref _sBadgeName, value); }

        /// <summary>
        /// Each setter like this one passes nameof the property to Set along with a reference to
        /// its backing field, so renaming a property keeps the name argument in step.
        /// </summary>
        public int iBadgeLevel { get => _iBadgeLevel; set => Set(nameof(iBadgeLevel), ref _iBadgeLevel, value); }
        public int iScore { get => _iScore; set => Set(nameof(iScore), ref _iScore, value); }

        public int iNextScore { get => _iNextScore; set => Set(nameof(iNextScore), ref _iNextScore, value); }

        public int iNeedScore { get => _iNeedScore; set => Set(nameof(iNeedScore), ref _iNeedScore, value); }

        public int iQuotaUsed { get => _iQuotaUsed; set => Set(nameof(iQuotaUsed), ref _iQuotaUsed, value); }

        public int iQuota { get => _iQuota; set => Set(nameof(iQuota), ref _iQuota, value); }

        public int iTotalQuota { get => _iTotalQuota; set => Set(nameof(iTotalQuota), ref _iTotalQuota, value); }

        public uint iCurBadgeScorePercentage { get => _iCurBadgeScorePercentage; set => Set(nameof(iCurBadgeScorePercentage), ref _iCurBadgeScorePercentage, value); }

        /// <summary>
        /// Stores the raw flag; whether it is 0, 1 or -1 is neither checked nor normalized here.
        /// </summary>
        public int iSFFlag { get => _iSFFlag; set => Set(nameof(iSFFlag), ref _iSFFlag, value); }

        public long lBadgeId { get => _lBadgeId; set => Set(nameof(lBadgeId), ref _lBadgeId, value); }

        public bool bZeroBadge { get => _bZeroBadge; set => Set(nameof(bZeroBadge), ref _bZeroBadge, value); }

        public int iCustomBadgeFlag { get => _iCustomBadgeFlag; set => Set(nameof(iCustomBadgeFlag), ref _iCustomBadgeFlag, value); }

        public string sBadgeQuotaColor { get => _sBadgeQuotaColor; set => Set(nameof(sBadgeQuotaColor), ref _sBadgeQuotaColor, value); }
        public string sBadgeQuotaText { get => _sBadgeQuotaText; set => Set(nameof(sBadgeQuotaText), ref _sBadgeQuotaText, value); }

        public string sSFExpiredTS { get => _sSFExpiredTS; set => Set(nameof(sSFExpiredTS), ref _sSFExpiredTS, value); }
        public string sSFAnnualTS { get => _sSFAnnualTS; set => Set(nameof(sSFAnnualTS), ref _sSFAnnualTS, value); }

        public string sPresenterLogo { get => _sPresenterLogo; set => Set(nameof(sPresenterLogo), ref _sPresenterLogo, value); }
        public string sPresenterNickName { get => _sPresenterNickName; set => Set(nameof(sPresenterNickName), ref _sPresenterNickName, value); }
        public int iBadgeType { get => _iBadgeType; set => Set(nameof(iBadgeType), ref _iBadgeType, value); }
        public int iVFlag { get => _iVFlag; set => Set(nameof(iVFlag), ref _iVFlag, value); }

        public bool bIsEnable { get => _bIsEnable; set => Set(nameof(bIsEnable), ref _bIsEnable, value); }

        public bool bFansBadgeIsUsing { get => _bFansBadgeIsUsing; set => Set(nameof(bFansBadgeIsUsing), ref _bFansBadgeIsUsing, value); }

        public string sBadgeFansKey { get => _sBadgeFansKey; set => Set(nameof(sBadgeFansKey), ref _sBadgeFansKey, value); }

        /// <summary>
        /// Unlike its neighbours, this setter assigns the field directly without Set, so whatever
        /// Set does when a value changes does not happen for iDayScore.
        /// </summary>
        public int iDayScore { get => _iDayScore; set => _iDayScore = value; }

        public bool bShowFansbadgeItem { get => _bShowFansbadgeItem; set => Set(nameof(bShowFansbadgeItem), ref _bShowFansbadgeItem, value); }


        // 用来标记浮层上的文本“xxx的牌子”
        public string sFloorExter { get => _sFloorExter; set => Set(nameof(sFloorExter), ref _sFloorExter, value); }

        //粉丝牌是否熄灭
        public int iExtinguished { get => _iExtinguished; set => Set(nameof(iExtinguished), ref _iExtinguished, value); }

        //粉丝牌当前等级的续牌时间
        public int iAgingDays { get => _iAgingDays; set => Set(nameof(iAgingDays), ref _iAgingDays, value); }

        //粉丝牌等级 因维持时间不足而失效的剩余时间
        public int iExtinguishDays { get => _iExtinguishDays; set => Set(nameof(iExtinguishDays), ref _iExtinguishDays, value); }

        // 牌子熄灭状态下的tips
        public string sFansBadgeStatusTips { get => _sFansBadgeStatusTips; set => Set(nameof(sFansBadgeStatusTips), ref _sFansBadgeStatusTips, value); }

        // 牌子具体状态，搜索key:tagFansBadgeStatus
        public FANSBADGE_STATUS eFansBadgeStatus { get => _eFansBadgeStatus; set => Set(nameof(eFansBadgeStatus), ref _eFansBadgeStatus, value); }

        // 是否是当前牌子
        public bool bCurRoom { get => _bCurRoom; set => Set(nameof(bCurRoom), ref _bCurRoom, value); }

        // 是否需要在我的等级右下角有个这个牌子的名字
        public bool bBottomTips { get => _bBottomTips; set => Set(nameof(bBottomTips), ref _bBottomTips, value); }
    } 
}
