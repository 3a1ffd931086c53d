using System.Windows.Media.Imaging;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.View.GameBanner.Model
{
    /// <summary>
    /// 游戏卡片的数据
    /// </summary>
    internal class GameBannerInfo : GameInfo
    {
        /// <summary>
        /// All properties raise change notifications except TelmeTo, Index and AutoClick, which
        /// are set once during parsing.
        /// </summary>
        private BitmapImage _coverImage;
        private string _tagName = "";
        private string _recommendText = "";
        private bool _isActivityPage;
        private bool _isSelected;
        
        
        /// <summary>
        /// 封面大图
        /// </summary>
        public BitmapImage CoverImage
        {
            get => _coverImage;
            set => SetProperty(ref _coverImage, value);
        }

        /// <summary>
        /// 是否是挂件类型页面（请求挂件信息打开页面）
        /// </summary>
        public bool IsActivityPage
        {
            get => _isActivityPage;
            set => SetProperty(ref _isActivityPage, value);
        }

        /// <summary>
        /// 标签，活动，公测，删档等
        /// </summary>
        public string TagName
        {
            get => _tagName;
            set => SetProperty(ref _tagName, value);
        }

        /// <summary>
        /// 推荐语
        /// </summary>
        public string RecommendText
        {
            get => _recommendText;
            set => SetProperty(ref _recommendText, value);
        }

        /// <summary>
        /// banner携带跳转地址
        /// </summary>
        public string TelmeTo { get; set; } = "";

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// 下标
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 自动点击，走点击页面的点击流程，但是不用向前端上报点击游戏banner相关卡片（缩略图）事件
        /// </summary>
        public bool AutoClick { get; set; }
    }
}
