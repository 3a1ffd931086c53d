/*
 * Holds the display data for one live-room card: image URLs, text, IDs and visibility flags. Each
 * property's setter hands its backing field and the new value to the inherited ViewModelBase.Set.
 */
using BelvaTra.UI;
using System.Windows;

/*
 *  比赛页面所使用的 数据模型
 *  和界面控件
 */

namespace Zenterix.MatchPage.Model
{
    /*
     *  只添加了直播间使用的字段
     *  其他直播间相关的字段，可直接添加
     */
    public class LiveGameInfo : ViewModelBase
    {
        /// <summary>
        /// Both image URLs start as pack URIs to resources inside the Zenterix.MatchPage assembly,
        /// so a card has a placeholder video image and header picture until real URLs are assigned.
        /// </summary>
        private string _sVideoCaptureUrl = "pack://application:,,,/Zenterix.MatchPage;Component/Resources/Lives/default_video_icon.png";
        private string _sAvatarUrl = "pack://application:,,,/Zenterix.MatchPage;Component/Resources/Lives/header.png";
        /// <summary>
        /// The remaining string fields start empty rather than null, so bound text shows nothing
        /// until data arrives.
        /// </summary>
        private string _sVideoTemp = "";
        private string _sAvatarTemp = "";
        private string _sLiveDesc = "";
        private string _sNick = "";
        /// <summary>
        /// The numeric IDs default to 0 until the card is filled.
        /// </summary>
        private int _iGameId;
        private string _sAudienceCount = "";
        private string _sOrginalAudienceCount = "";
        private long _lChannelId;
        private long _lSubChannelId;
        private long _lPresenterId;
        private string _sBlueRayMBitRate = "";
        private string _sBlueRayText = "";
        private string _sRecommendTag = "";
        /// <summary>
        /// All three flags start false, so the gaming icon, the recommendation tag and the blue-ray
        /// badge stay hidden until set.
        /// </summary>
        private bool _bShowGamingIcon = false;
        private bool _bShowRecommendTag = false;
        private bool _bShowBlueRay = false;

        /// <summary>
        /// 截图URL
        /// </summary>
        public string sVideoCaptureUrl
        {
            get => _sVideoCaptureUrl;
            // The setter never writes the field directly. It passes the field by reference to Set
            // together with the value, and every property below repeats this pattern.
            set => Set(ref _sVideoCaptureUrl, value);
        }

        /// <summary>
        /// 头像URL
        /// </summary>
        public string sAvatarUrl
        {
            get => _sAvatarUrl;
            set => Set(ref _sAvatarUrl, value);
        }

        public string sVideoTemp
        {
            get => _sVideoTemp;
            set => Set(ref _sVideoTemp, value);
        }
        public string sAvatarTemp
        {
            get => _sAvatarTemp;
            set => Set(ref _sAvatarTemp, value);
        }

        /// <summary>
        /// 直播描述
        /// </summary>
        public string sLiveDesc
        {
            get => _sLiveDesc;
            set => Set(ref _sLiveDesc, value);
        }

        /// <summary>
        /// 直播者昵称
        /// </summary>
        public string sNick
        {
            get => _sNick;
            set => Set(ref _sNick, value);
        }

        /// <summary>
        /// 直播的游戏ID
        /// </summary>
        public int iGameId
        {
            get => _iGameId;
            set => Set(ref _iGameId, value);
        }

        /// <summary>
        /// 观众数格式化成 2015万、4万这样的格式
        /// </summary>
        public string sAudienceCount 
        { 
            get => _sAudienceCount;
            set => Set(ref _sAudienceCount, value);
        }
        /// <summary>
        /// 原始观众数8000 这样的格式
        /// </summary>
        public string sOrginalAudienceCount
        {
            get => _sOrginalAudienceCount;
            set => Set(ref _sOrginalAudienceCount, value);
        }
        /// <summary>
        /// 频道ID
        /// </summary>
        public long lChannelId { get => _lChannelId; set => Set(ref _lChannelId, value); }

        /// <summary>
        /// 子频道ID
        /// </summary>
        public long lSubChannelId { get => _lSubChannelId; set => Set(ref _lSubChannelId, value); }

        /// <summary>
        /// 主播ID
        /// </summary>
        public long lPresenterId
        {
            get => _lPresenterId;
            set => Set(ref _lPresenterId, value);
        }

        /// <summary>
        /// 蓝光码率  格式化后的
        /// </summary>
        public string sBlueRayMBitRate
        {
            get => _sBlueRayMBitRate;
            set => Set(ref _sBlueRayMBitRate, value);
        }
        /// <summary>
        /// 蓝光档位，原始值 
        /// </summary>
        public string sBlueRayText
        {
            get => _sBlueRayText;
            set => Set(ref _sBlueRayText, value);
        }

        /// <summary>
        /// 推荐语
        /// </summary>
        public string sRecommendTag
        {
            get => _sRecommendTag;
            set => Set(ref _sRecommendTag, value);
        }

        /// <summary>
        /// 是否显示直播中
        /// </summary>
        public bool bShowGamingIcon
        {
            get => _bShowGamingIcon;
            set => Set(ref _bShowGamingIcon, value);
        }


        /// <summary>
        /// 显示推荐语
        /// </summary>
        public bool bShowRecommendTag
        {
            get => _bShowRecommendTag;
            set => Set(ref _bShowRecommendTag, value);
        }

        /// <summary>
        /// 是否显示蓝光标致
        /// </summary>
        public bool bShowBlueRay
        {
            get => _bShowBlueRay;
            set => Set(ref _bShowBlueRay, value);
        }

    }
}
