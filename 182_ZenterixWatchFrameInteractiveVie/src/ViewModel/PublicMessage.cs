/*
 * Holds the data for one chat-room message line that a WPF view binds to: the sender's identity,
 * badges and vests, the text or emoji content, gift details, and a MsgKind tag. It derives from
 * MvvmLight's ViewModelBase. Properties whose setters call Set raise PropertyChanged when the
 * stored value changes, so a bound view updates live. Auto-properties and public fields raise
 * nothing, so a binding only sees the value they held when it read them. Reference members start
 * as empty strings or fresh instances, except Guard and Fans, which start null.
 */
using System.Collections.Generic;
using System.Windows;
using Zenterix.WatchFrame.InteractiveView.Ui;
using ZENTERIX;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    /// <summary>
    /// 普通消息模型
    /// </summary>
    public class PublicMessage : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// 普通消息发送者昵称
        /// </summary>
        public string sBeforeContent
        {
            get { return _sBeforeContent; }
            // Set compares the old and new values and raises PropertyChanged for "sBeforeContent"
            // only when they differ. The string must match the property name exactly, or the
            // bindings will not refresh.
            set { Set("sBeforeContent", ref _sBeforeContent, value); }
        }
        private string _sBeforeContent = "";

        /// <summary>
        /// 昵称
        /// </summary>
        public string Nick
        {
            get { return _Nick; }
            set { Set("Nick", ref _Nick, value); }
        }
        private string _Nick = "";

        /// <summary>
        /// Uid
        /// </summary>
        public long Uid
        {
            // This has no change notification. Changing Uid after the view has bound leaves the
            // view showing the old value. The same holds for YYImid and the other auto-properties.
            get;
            set;
        }

        /// <summary>
        /// YYImid
        /// </summary>
        public long YYImid
        {
            get;
            set;
        }

        /// <summary>
        /// 用户贵族等级
        /// </summary>
        public bool IsHasNoble
        {
            // IsHasNoble and Noble are set separately, and nothing in this class keeps the flag
            // and the object in agreement.
            get;
            set;
        }

        public NobleBase Noble
        {
            get
            {
                return _Noble;
            }
            set
            {
                Set("Noble", ref _Noble, value);
            }
        }

        /// <summary>
        /// Noble starts as a new NobleBase instead of null, so reading its members works before a
        /// real noble object is assigned.
        /// </summary>
        private NobleBase _Noble = new NobleBase();

        /// <summary>
        /// 用户守护
        /// </summary>
        public bool IsHasGuard
        {
            get;
            set;
        }

        public GuardInfo Guard
        {
            // Guard has no initializer, so it stays null until it is assigned, unlike Noble. Code
            // reading it must handle null whatever IsHasGuard says.
            get;
            set;
        }

        /// <summary>
        /// 粉丝信息
        /// </summary>
        public bool IsHasFans
        {
            get;
            set;
        }

        public ZENTERIX.BadgeInfo Fans
        {
            // Fans is null by default, like Guard, and has no link to IsHasFans.
            get;
            set;
        }

        /// <summary>
        /// 认证信息
        /// </summary>
        public string VLogo
        {
            // The default is a WPF pack URI to an image resource in the InteractiveView assembly.
            // It is set whether or not IsVFlag is true.
            get;
            set;
        } = "pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/diamond_3.png";

        public bool IsVFlag
        {
            get;
            set;
        }

        public bool IsGuildVip
        {
            get;
            set;
        }

        public string GuildVipLogo
        {
            get;
            // The guild VIP image URI is filled in by default, independent of IsGuildVip.
            set;
        } = "pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/guildVip.png";

        /// <summary>
        /// 是文字内容
        /// </summary>
        public bool IsContent
        {
            // IsContent defaults to true, so a new message counts as text unless a sender clears
            // it.
            get;
            set;
        } = true;

        /// <summary>
        /// 弹幕的内容
        /// </summary>
        public string SpeakContent
        {
            get
            {
                return _SpeakContent;
            }
            set
            {
                Set("SpeakContent", ref _SpeakContent, value);
            }
        }

        private string _SpeakContent = "";

        public string RealContent
        {
            // RealContent is stored apart from SpeakContent and does not notify. Nothing here
            // derives one from the other.
            get;
            set;
        } = "";

        /// <summary>
        /// 弹幕包含文字和表情时的集合容器
        /// </summary>
        public List<StructContent> vContent
        {
            get
            {
                return _vContent;
            }
            set
            {
                // Set fires only when a different list instance is assigned. Adding to or removing
                // from the existing list raises nothing, because List<T> does not implement
                // INotifyCollectionChanged. To refresh the view, assign a new list.
                Set("vContent", ref _vContent, value);   
            }
        }

        private List<StructContent> _vContent = new List<StructContent>();

        /// <summary>
        /// 非文字消息类型容器
        /// </summary>
        public TextInfoCollection textCollection
        {
            // This starts as an empty TextInfoCollection, so it is never null unless a caller
            // assigns null.
            get;
            set;
        } = new TextInfoCollection();

        #region 道具房的送礼属性

        /// <summary>
        /// 道具id
        /// </summary>
        public int PropId
        {
            get;
            set;
        }

        /// <summary>
        /// 道具个数
        /// </summary>
        public int PropCount
        {
            get;
            set;
        }

        /// <summary>
        /// 道具分组
        /// </summary>
        public int PropGroup
        {
            get;
            set;
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        public long lTicks
        {
            get;
            set;
        }
        /// <summary>
        /// 道具名字
        /// </summary>
        public string sPropName
        {
            get;
            set;
        } = "";

        public int Pet
        {
            get
            {
                return _Pet;
            }
            set
            {
                // Pet is the only member of this gift region that raises PropertyChanged. A bound
                // gift line can therefore update when Pet changes after display, while the prop
                // id, count, group, ticks and name cannot.
                Set("Pet", ref _Pet, value);
            }
        }
        private int _Pet = 0;

        #endregion

        /// <summary>
        /// 房管类型
        /// </summary>
        public int RoomMgrType
        {
            get;
            set;
        }

        /// <summary>
        /// 弹幕文字颜色
        /// </summary>
        public int iTVColor
        {
            get;
            set;
        }

        /// <summary>
        /// 公会房管
        /// </summary>
        public bool IsGuildMgr
        {
            get;
            set;
        }

        /// <summary>
        /// 昵称主色
        /// </summary>
        public int iNickNameColor
        {
            get;
            set;
        } = -1;

        public int iNickShowWidth
        {
            get;
            set;
        }

        /// <summary>
        /// This is a public field, not a property. WPF data binding works only on properties, so a
        /// binding cannot target it.
        /// </summary>
        public int iTotalWidthExcludeCustomVest;
        public CustomVestInfo CustomVest1
        {
            get { return _CustomVest1; }
            // Each of the three vest slots starts as its own CustomVestInfo and notifies only when
            // a different instance is assigned. Changes inside the existing instance do not go
            // through this setter.
            set { Set("CustomVest1", ref _CustomVest1, value); }
        }
        public CustomVestInfo CustomVest2
        {
            get { return _CustomVest2; }
            set { Set("CustomVest2", ref _CustomVest2, value); }
        }
        public CustomVestInfo CustomVest3
        {
            get { return _CustomVest3; }
            set { Set("CustomVest3", ref _CustomVest3, value); }
        }
        private CustomVestInfo _CustomVest1 = new CustomVestInfo();
        private CustomVestInfo _CustomVest2 = new CustomVestInfo();
        private CustomVestInfo _CustomVest3 = new CustomVestInfo();
        /// <summary>
        /// This list is also a plain public field with no notification. It is filled in place
        /// rather than replaced.
        /// </summary>
        public List<string> vCustomVestImageUrlList = new List<string>();

        /// <summary>
        /// 是否交友送礼
        /// </summary>
        public bool IsMakeFriendsGift
        {
            get
            {
                return _IsMakeFriendsGift;
            }
            set
            {
                // IsMakeFriendsGift and GetGiftNick notify on change, but GetGiftUid below does
                // not. A view can track the recipient's nick live, but not the recipient's UID.
                Set("IsMakeFriendsGift", ref _IsMakeFriendsGift, value);
            }
        }
        private bool _IsMakeFriendsGift = false;

        /// <summary>
        /// 交友送礼交友的获得礼物用户的昵称
        /// </summary>
        public string GetGiftNick
        {
            get
            {
                return _GetGiftNick;
            }
            set
            {
                Set("GetGiftNick", ref _GetGiftNick, value);
            }
        }
        private string _GetGiftNick = "";

        /// <summary>
        /// 交友送礼交友的获得礼物用户的UID
        /// </summary>
        public long GetGiftUid
        {
            get;
            set;
        }

        /// <summary>
        /// 当前登录用户
        /// </summary>
        public bool IsLoginUser
        {
            get
            {
                return _IsLoginUser;
            }
            set
            {
                // This setter raises PropertyChanged, so a view can restyle a line when the line
                // is later marked as the login user's.
                Set("IsLoginUser", ref _IsLoginUser, value);
            }
        }
        private bool _IsLoginUser = false;

        /// <summary>
        /// 这条消息的类型
        /// </summary>
        public MsgKind kMsgKind
        {
            get;
            // kMsgKind starts at IsTalk. It is an auto-property, so retagging a message after it
            // is shown does not notify the view.
            set;
        } = MsgKind.IsTalk;

        /// <summary>
        /// The members are numbered explicitly from 1 to 12, so default(MsgKind) is 0, which
        /// matches no member. The initializer on kMsgKind keeps new messages off that value.
        /// </summary>
        public enum MsgKind
        {
            /// <summary>
            /// 普通消息
            /// </summary>
            IsTalk = 1,
            /// <summary>
            /// 送礼物消息
            /// </summary>
            IsGift = 2,
            /// <summary>
            /// 贵族进场
            /// </summary>
            IsNobleEnter = 3,
            /// <summary>
            /// 房管消息
            /// </summary>
            IsRoomMgrNotice = 4,
            /// <summary>
            /// 系统消息
            /// </summary>
            IsSystemNotice = 5,
            /// <summary>
            /// IsTextCollection
            /// </summary>
            IsTextCollection = 6,
            /// <summary>
            /// IsTVBarrage
            /// </summary>
            IsTVBarrage = 7,
            /// <summary>
            /// IsMakeFriendRoomUserEnter
            /// </summary>
            IsMakeFriendRoomUserEnter = 8,
            IsPropertyLottery = 9,
            /// <summary>
            /// IsNewNoble
            /// 新开通贵族
            /// </summary>
            IsNewNoble = 10,
            /// <summary>
            /// IsDynamicEmoji
            /// 动态表情
            /// </summary>
            IsDynamicEmoji = 11,
            /// <summary>
            /// 会员消息
            /// </summary>
            IsQQVipEntry = 12,
        }

        public int iLotteryPropId
        {
            get;
            set;
        }

        public int iLotteryPropCount
        {
            get;
            set;
        }

        /// <summary>
        /// bIsRenew is a plain flag with no notification, read only when a binding first evaluates
        /// it.
        /// </summary>
        public bool bIsRenew
        {
            get;
            set;
        }

        /// <summary>
        /// 用于客户端自定义礼物动效的时候用的预留字段
        /// </summary>
        public int iDiyPetId
        {
            get;
            set;
        }

        /// <summary>
        /// 动态表情路径
        /// </summary>
        public string sDynamicEmojiPath
        {
            // The path defaults to an empty string rather than null.
            get;
            set;
        } = "";

        /// <summary>
        /// QQVIP消息颜色
        /// </summary>
        public string iQQVipContentColor
        {
            get
            {
                return _iQQVipContentColor;
            }
            set
            {
                // This holds a color as a string and notifies on change. The default "#000000" is
                // a hex RGB string, which WPF's color conversion reads as black.
                Set("iQQVipContentColor", ref _iQQVipContentColor, value);
            }
        }
        /// <summary>
        /// QQVIP名字颜色
        /// </summary>
        public string iQQVipNickColor
        {
            get
            {
                return _iQQVipNickColor;
            }
            set
            {
                // The nick color mirrors the content color: a string that notifies on change and
                // defaults to "#000000".
                Set("iQQVipNickColor", ref _iQQVipNickColor, value);
            }
        }
        private string _iQQVipContentColor = "#000000";
        private string _iQQVipNickColor = "#000000";
    }
}
