/*
 * Holds the data shown on one recommended companion-play card and exposes most of it as bindable
 * properties that go through SetProperty on the base view model. GetCardItemList in
 * RecommendCardVm creates and fills each card from a response item, then sets CoverImage and
 * FirstFrame later from image-load callbacks. ImpressionRecommendCard reads the pid, position,
 * skill and prices for reporting. IndexPos, AnchorPid, M3u8Url, OrderPanelUrl, GameName, Title,
 * SrcType, SkillId and OriginalPrice are plain auto-properties, so changing them does not go
 * through SetProperty.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

namespace Zenterix.OrderModule.Recommend.Model
{
    /// <summary>
    /// 陪玩故事卡片
    /// </summary>
    public class CardItem : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// Filled with a 1-based position, at most 8, by GetCardItemList, and sent as indexpos in
        /// impression reports.
        /// </summary>
        public int IndexPos { get; set; }                 // 位置
        /// <summary>
        /// ImpressionRecommendCard uses this as its de-duplication key, so two cards with the same
        /// pid are reported once per set.
        /// </summary>
        public long AnchorPid { get; set; }               // "主播的pid"
        /// <summary>
        /// Stays None unless the response marks the anchor online or live; live wins when both are
        /// set.
        /// </summary>
        private UserStatus _anchorStatus = UserStatus.None;  // 主播状态
        private string _anchorName = "";                     // 主播名称
        public string M3u8Url { get; set; } = "";            // m3u8视频地址
        /// <summary>
        /// Loaded from the first video's cover, else its first frame, else the avatar URL.
        /// </summary>
        private BitmapImage _coverImage;                     // 封面图，如果用户自定义了封面，则以自定义封面为准，格式为半四方形。
        /// <summary>
        /// When there is no first-frame URL, GetCardItemList puts the loaded cover image here as
        /// well.
        /// </summary>
        private BitmapImage _firstFrame;                     // 首帧封面，播放时封面图替换为这个，播放结束显示封面图，格式为3:4视频。
        public string OrderPanelUrl { get; set; } = "";

        private string _tagIconUrl;                        // 标签
        private string _skillIconUrl = "";                   // "技能icon"
        private string _skillName = "";                      // 技能Name
        /// <summary>
        /// Placeholder text; replaced with the real count and rate only when the response item
        /// carries its misc block.
        /// </summary>
        private string _recipients = "服务x人";     // "服务人"
        private string _favorable = "好评率y%";    // "好评"
        private CenterTagType _centerTagType;                      // 中间位置的tag类型
        private string _tagText = "";                             // tag字样
        private string _tagTextFg = "#FFFFFF";                    // tag 前景色：字体颜色
        private string _tagTextIcon = "";                         // 中间位置的tag的icon
        /// <summary>
        /// As #AARRGGBB strings these defaults are nearly transparent; a type-2 tag sets both ends
        /// to one color, and a type-3 tag may set each one from its extra map.
        /// </summary>
        private string _tagBgV1 = "#01000000";                    // 战队 tag 背景色三色渐变起始颜色
        private string _tagBgV2 = "#01000000";                    // 战队 tag 背景色三色渐变结束颜色

        /// <summary>
        /// Holds whole units: the response's final price divided by 100 with integer division, e.g.
        /// 2550 becomes 25.
        /// </summary>
        private long _accompanyingPrice;                   // 陪玩价格
        public string GameName { get; set; } = "";           // 游戏名字
        /// <summary>
        /// Default; replaced by the response title when that title is not blank.
        /// </summary>
        public string Title { get; set; } = "滴滴上分";          // 陪玩服务名称
        /// <summary>
        /// True only when the raw final price is exactly 0, so a raw price of 50 shows 0 but is not
        /// free.
        /// </summary>
        private bool _isFree;                              // 是否免费
        private bool _isHover;                             // 鼠标是否悬浮

        /// <summary>
        /// Copied from the response; ImpressionRecommendCard treats 208 as a separate source for
        /// its module name.
        /// </summary>
        public int SrcType { get; set; }

        public CardItem()
        {}
        /// <summary>
        /// 陪玩卡片：状态
        /// </summary>
        public UserStatus AnchorStatus
        {
            get => _anchorStatus;
            set => SetProperty(ref _anchorStatus, value);
        }

        /// <summary>
        /// 主播名称
        /// </summary>
        public string AnchorName
        {
            get => _anchorName;
            set => SetProperty(ref _anchorName, value);
        }

        /// <summary>
        /// 封面图片
        /// </summary>
        public BitmapImage CoverImage
        {
            get => _coverImage;
            set => SetProperty(ref _coverImage, value);
        }

        /// <summary>
        /// 首帧图片
        /// </summary>
        public BitmapImage FirstFrame
        {
            get => _firstFrame;
            set => SetProperty(ref _firstFrame, value);
        }

        /// <summary>
        /// 标签
        /// </summary>
        public string TagIconUrl
        {
            get => _tagIconUrl;
            set => SetProperty(ref _tagIconUrl, value);
        }
        /// <summary>
        /// 技能ID
        /// </summary>
        public int SkillId { get; set; }
        
        /// <summary>
        /// 技能icon
        /// </summary>
        public string SkillIconUrl
        {
            get => _skillIconUrl;
            set => SetProperty(ref _skillIconUrl, value);
        }

        /// <summary>
        /// 技能名称
        /// </summary>
        public string SkillName
        {
            get => _skillName;
            set => SetProperty(ref _skillName, value);
        }

        /// <summary>
        /// 服务接待人数
        /// </summary>
        public string Recipients
        {
            get => _recipients;
            set => SetProperty(ref _recipients, value);
        }

        /// <summary>
        /// 服务好评率
        /// </summary>
        public string Favorable
        {
            get => _favorable;
            set => SetProperty(ref _favorable, value);
        }
        
        /// <summary>
        /// 中间位置的tag类型
        /// </summary>
        public CenterTagType CenterTagType
        {
            get => _centerTagType;
            set => SetProperty(ref _centerTagType, value);
        }

        /// <summary>
        /// tag字样
        /// </summary>
        public string TagText
        {
            get => _tagText;
            set => SetProperty(ref _tagText, value);
        }

        /// <summary>
        /// tag 前景色：字体颜色
        /// </summary>
        public string TagTextFg
        {
            get => _tagTextFg;
            set => SetProperty(ref _tagTextFg, value);
        }

        /// <summary>
        /// 中间位置的tag的icon
        /// </summary>
        public string TagTextIcon
        {
            get => _tagTextIcon;
            set => SetProperty(ref _tagTextIcon, value);
        }

        /// <summary>
        /// 战队 tag 背景色三色渐变起始颜色
        /// </summary>
        public string TagBgV1
        {
            get => _tagBgV1;
            set => SetProperty(ref _tagBgV1, value);
        }

        /// <summary>
        /// 战队 tag 背景色三色渐变结束颜色
        /// </summary>
        public string TagBgV2
        {
            get => _tagBgV2;
            set => SetProperty(ref _tagBgV2, value);
        }
        
        /// <summary>
        /// 陪玩价格
        /// </summary>
        public long AccompanyingPrice
        {
            get => _accompanyingPrice;
            set => SetProperty(ref _accompanyingPrice, value);
        }

        /// <summary>
        /// 原价价格
        /// </summary>
        public long OriginalPrice { get; set; }

        /// <summary>
        /// 是否免费
        /// </summary>
        public bool IsFree
        {
            get => _isFree;
            set => SetProperty(ref _isFree, value);
        }

        /// <summary>
        /// 鼠标是否悬浮
        /// </summary>
        public bool IsHover
        {
            get => _isHover;
            set => SetProperty(ref _isHover, value);
        }
    }
}
