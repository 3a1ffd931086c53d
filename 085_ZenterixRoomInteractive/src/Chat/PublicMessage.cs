/*
 * Model for one chat-panel entry. kMsgKind decides which template MsgTemplateSelector applies, and
 * the other members hold whatever content that kind needs: speaker identity and badges, spoken
 * text, gift or lottery details, TV barrage color, matchmaking gift target or dynamic emoji path.
 * Members the UI may need to refresh raise notifications through ViewModelBase, while the rest are
 * plain auto-properties or fields. Backing fields start as empty strings, an empty list and new
 * objects, so a freshly built message binds to empty values rather than null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Zenterix.RoomInteractive.Ui;
using ZENTERIX;
using BelvaTra.UILibrary.Helper;
using NobleBase = ZENTERIX.NobleBase;

namespace Zenterix.RoomInteractive.Chat
{
    /// <summary>
    ///     继承自模型的基类，所有的消息模型都应该继承自这个类
    /// </summary>
    public class PublicMessage : ViewModelBase
    {
        /// <summary>
        ///     消息类型标记
        /// </summary>
        public enum MsgKind
        {
            /// <summary>
            /// IsTalk is pinned to 1 and the rest follow in order, so IsGift is 2 and
            /// IsDynamicEmoji is 11. A default-initialised MsgKind of 0 names no member.
            /// </summary>
            IsTalk = 1, //聊天
            IsGift, //礼物
            IsNobleEnter, //贵族入场
            IsRoomMgrNotice, //房管公告
            IsSystemNotice, //系统公告
            IsTextCollection, //文字组合消息
            IsTVBarrage, // TV弹幕
            IsMakeFriendRoomUserEnter, //相亲房用户进入
            IsPropertyLottery, //道具抽奖
            IsNewNoble, //新贵族
            IsDynamicEmoji //动态emoji
        }

        /// <summary>
        /// This is a plain field, so bindings do not see updates to it.
        /// </summary>
        public int iTotalWidthExcludeCustomVest;

        private bool _IsMakeFriendsGift;
        private bool _IsLoginUser;

        public string Nick
        {
            get => _Nick;
            set
            {
                _Nick = value;
                RaisePropertyChanged("Nick");
            }
        }

        public long Uid { get; set; } //Uid

        public long YYImid { get; set; } //YyId

        public bool IsHasNoble { get; set; } //是否是贵族

        public NobleBase Noble
        {
            get => _Noble;
            set
            {
                _Noble = value;
                RaisePropertyChanged("Noble");
            }
        } //贵族信息

        public bool IsHasGuard { get; set; } //是否有公会

        public GuardInfo Guard { get; set; } //公会信息

        public bool IsHasFans { get; set; } //是否有勋章

        public BadgeInfo Fans { get; set; } //粉丝勋章信息

        public bool IsVFlag { get; set; } //认证用户

        /// <summary>
        /// Defaults to an image packed in this assembly, so a verified user's row has a logo
        /// without the caller supplying one. GuildVipLogo below works the same way.
        /// </summary>
        public string VLogo { get; set; } = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/diamond_3.png";

        public bool IsGuildVip { get; set; } //公会大V

        public string GuildVipLogo { get; set; } = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/guildVip.png";

        /// <summary>
        /// Defaults to true, so the spoken content counts as shown unless a caller turns it off.
        /// </summary>
        public bool IsContent { get; set; } = true; //判断是否显示说的话
        public string SpeakContent //说的话
        {
            get => _SpeakContent;
            set
            {
                _SpeakContent = value;
                RaisePropertyChanged("SpeakContent");
            }
        }

        /// <summary>
        /// Keeps the raw text apart from the notifying SpeakContent, so changing one does not
        /// affect the other.
        /// </summary>
        public string RealContent { get; set; } = ""; //原始说话内容

        /// <summary>
        /// Ordered text and emoji segments, as described in StructContent. Replacing the whole list
        /// raises a notification, but adding to the existing list does not.
        /// </summary>
        public List<StructContent> vContent //聊天内容
        {
            get => _vContent;
            set
            {
                _vContent = value;
                RaisePropertyChanged("vContent");
            }
        }

        public int PropId { get; set; } //礼物ID

        public int PropCount { get; set; } //礼物数量

        public int PropGroup { get; set; } //连击ID

        /// <summary>
        /// A message whose kind is never set is treated as ordinary chat and gets ChatTemplate.
        /// </summary>
        public MsgKind kMsgKind { get; set; } = MsgKind.IsTalk; //聊天内容类型

        public long lTicks { get; set; } //插入此条记录的时间 用来删除旧数据

        public int RoomMgrType { get; set; } // 房管类型 1房主 2，超管 ，3运管
        public TextInfoCollection textCollection { get; set; } = new TextInfoCollection(); //文字组合

        public int iTVColor { get; set; } //TV弹幕颜色

        public bool IsGuildMgr { get; set; } //公会房管标识

        public int iNickShowWidth { get; set; } //昵称显示的宽度 如果没有超过则返回-1

        //用户自定义挂件
        public CustomVestInfo CustomVest1
        {
            // There are three fixed slots, each starting as an empty CustomVestInfo. Replacing a
            // slot notifies here, and changes to a slot's size or bytes notify through that
            // CustomVestInfo itself.
            get => _CustomVest1;
            set
            {
                _CustomVest1 = value;
                RaisePropertyChanged("CustomVest1");
            }
        }

        public CustomVestInfo CustomVest2
        {
            get => _CustomVest2;
            set
            {
                _CustomVest2 = value;
                RaisePropertyChanged("CustomVest2");
            }
        }

        public CustomVestInfo CustomVest3
        {
            get => _CustomVest3;
            set
            {
                _CustomVest3 = value;
                RaisePropertyChanged("CustomVest3");
            }
        }

        /// <summary>
        /// This is a plain field list with no change notification, separate from the three
        /// CustomVest slots.
        /// </summary>
        public List<string> vCustomVestImageUrlList = new List<string>(); //用户自定义挂件的Url

        public bool IsMakeFriendsGift
        {
            get => _IsMakeFriendsGift;
            set
            {
                _IsMakeFriendsGift = value;
                RaisePropertyChanged("IsMakeFriendsGift");
            }
        } //是否是相亲房的打赏消息

        public string GetGiftNick
        {
            get => _GetGiftNick;
            set
            {
                _GetGiftNick = value;
                RaisePropertyChanged("GetGiftNick");
            }
        }

        /// <summary>
        /// Paired with the notifying GetGiftNick, but this setter raises no notification.
        /// </summary>
        public long GetGiftUid { get; set; } //相亲房被打赏者Uid

        public bool IsLoginUser
        {
            get => _IsLoginUser;
            set
            {
                _IsLoginUser = value;
                RaisePropertyChanged("IsLoginUser");
            }
        }

        public string sDynamicEmojiPath { get; set; } = "";//动态emoji的路径

        public string sPropName { get; set; } = "";   //道具名称

        public int iNickNameColor { get; set; } = -1;  //昵称颜色

        public int iLotteryPropId { get; set; }      //抽奖道具的id, 如果有这个字段，那么表示有获得额外奖励的道具

        public int iLotteryPropCount { get; set; }    //抽奖道具的数量
        public bool bIsRenew { get; set; }  //贵族是否续费

        public long lDiyPetId { get; set; } //宠物Id

        private string _Nick = "";
        /// <summary>
        /// Starts as a new NobleBase, so bindings to Noble's members resolve even before a noble is
        /// assigned.
        /// </summary>
        private NobleBase _Noble = new NobleBase();
        private string _SpeakContent = "";
        private List<StructContent> _vContent = new List<StructContent>();
        private CustomVestInfo _CustomVest1 = new CustomVestInfo();
        private CustomVestInfo _CustomVest2 = new CustomVestInfo();
        private CustomVestInfo _CustomVest3 = new CustomVestInfo();
        private string _GetGiftNick = "";
    }
}
