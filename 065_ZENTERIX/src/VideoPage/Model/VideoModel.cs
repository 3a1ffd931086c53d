/*
 * View model for one item in a video list, holding identity, payment, display and collection data.
 * Most properties pass new values to the base class helpers Set or SetProperty rather than writing
 * their fields. lVid, sPaymentPackageId, bPayVideo and IndexInCurrentPage are plain
 * auto-properties that make no such call. Setting CollectionTypeName or TagName also sets the
 * matching Visibility property, so those two Visibility values follow the text.
 */
using BelvaTra.UI;
using System.Windows;

namespace Zenterix.VideoPage.Model
{
    /// <summary>
    /// 一个视频， 对应视频列表item
    /// </summary>
    public class VideoModel: ViewModelBase
    {
        /// <summary>
        /// 视频id
        /// </summary>
        public long lVid { get; set; } = -1;
        /// <summary>
        /// 为vid类型，如果vid有值，则不使用它播放视频。正常业务而言，用于查看价格等
        /// </summary>
        public string sPaymentPackageId { get; set; } = ""; // 内购套餐ID; 为vid类型，如果vid有值，则不使用它播放视频。正常业务而言，用于查看价格等
        /// <summary>
        /// 是否是付费视频, true-->需要查看 sPaymentPackageId， 进行交费
        /// </summary>
        public bool bPayVideo { get; set; } // true-->需要查看 sPaymentPackageId， 进行交费

        #region property

        /// <summary>
        /// Backing fields in this region start as "", 0 or false, never null.
        /// </summary>
        private string _sVideoCover = "";
        /// <summary>
        /// 视频图
        /// </summary>
        public string sVideoCover { 
            get { return _sVideoCover; }
            set
            {
                Set(nameof(sVideoCover), ref _sVideoCover, value);
            }
        }
        private string _sVideoDuration = "";


        /// <summary>
        /// 视频时长
        /// </summary>
        public string sVideoDuration { 
            get 
            {
                return _sVideoDuration;
            }
            set 
            {
                Set(nameof(sVideoDuration), ref _sVideoDuration, value);
            } 
        }

        private string _sNickname = "";
        /// <summary>
        /// 主播名
        /// </summary>
        public string sNickname {
            get
            {
                return _sNickname;
            }
            set
            {
                Set(nameof(sNickname), ref _sNickname, value);
            }
        }
        private string _sVideoName = "";

        /// <summary>
        /// 视频标题
        /// </summary>
        public string sVideoName {
            get 
            {
                return _sVideoName;
            }
            set 
            {
                Set(nameof(sVideoName), ref _sVideoName, value);
            } 
        }

        /// <summary>
        /// The raw count is kept as a long; any shortening into 万 or 亿 text happens outside this
        /// class.
        /// </summary>
        private long _lPlayCount = 0;
        /// <summary>
        /// 播放次数
        /// </summary>
        public long lPlayCount { 
            get 
            { 
                return _lPlayCount;
            }
            set
            {
                Set(nameof(lPlayCount), ref _lPlayCount, value);
            } 
        }

        private bool _bShow = false;
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool bShow { 
            get 
            { 
                return _bShow;
            } 
            set
            {
                Set(nameof(bShow), ref _bShow, value);
            } 
        }

        #endregion

        private string _videoChannel = string.Empty;
        /// <summary>
        /// VideoChannel and CollectionVisibility pass their property name explicitly to
        /// SetProperty, while the other collection properties omit it.
        /// </summary>
        public string VideoChannel
        {
            get => this._videoChannel;
            set
            {
                base.SetProperty(ref this._videoChannel, value, nameof(VideoChannel));
            }
        }
        
        /// <summary>
        /// Starts Hidden to match the empty default of CollectionTypeName; after that it is set by
        /// that name's setter.
        /// </summary>
        private Visibility _collectionVisibility = Visibility.Hidden;
        public Visibility CollectionVisibility
        {
            get { return _collectionVisibility; }
            set
            {
                base.SetProperty(ref _collectionVisibility, value, nameof(CollectionVisibility));
            }
        }
        
        private string _collectionId = string.Empty;
        public string CollectionId
        {
            get => _collectionId;
            set => SetProperty(ref _collectionId, value);
        }
        
        
        private string _collectionTypeName = string.Empty;
        public string CollectionTypeName
        {
            get => _collectionTypeName;
            set
            {
                // Visibility is updated before the name is stored: null or "" hides, and any other
                // text, even spaces, shows. Example: "Series" gives Visible, "" gives Hidden.
                CollectionVisibility = string.IsNullOrEmpty(value) ? Visibility.Hidden : Visibility.Visible;
                SetProperty(ref _collectionTypeName, value);
            }
        }
        
        private string _collectionTypeUrl = string.Empty;
        public string CollectionTypeUrl
        {
            get => _collectionTypeUrl;
            set => SetProperty(ref _collectionTypeUrl, value);
        }
        
        private string _collectionBackImageUrl = string.Empty;
        public string CollectionBackImageUrl
        {
            get => _collectionBackImageUrl;
            set => SetProperty(ref _collectionBackImageUrl, value);
        }
        
        /// <summary>
        /// A color as text, defaulting to the named color Transparent, in the form that
        /// StringToSolidColorBrush parses through ColorConverter.
        /// </summary>
        private string _collectionTypeTextColor = "Transparent";
        public string CollectionTypeTextColor
        {
            get => _collectionTypeTextColor;
            set
            {
                SetProperty(ref _collectionTypeTextColor, value);
            }
        }

        /// <summary>
        /// Starts at 0; the value is only stored here, and the class itself never reads or compares
        /// it.
        /// </summary>
        private long _lastReqPublishTick = 0;
        public long LastReqPublishTick
        {
            get => _lastReqPublishTick;
            set => SetProperty(ref _lastReqPublishTick, value);
        }
        private string _publishDateTime = string.Empty;
        public string PublishDateTime
        {
            get => this._publishDateTime;
            set => SetProperty(ref _publishDateTime, value);
        }
        
        /// <summary>
        /// Starts Hidden to match the empty default of TagName; after that it is driven by
        /// TagName's setter.
        /// </summary>
        private Visibility _tagVisibility = Visibility.Hidden;
        public Visibility TagVisibility
        {
            get { return _tagVisibility; }
            set
            {
                base.SetProperty(ref _tagVisibility, value, nameof(TagVisibility));
            }
        }
        private string _tagName = string.Empty;
        public string TagName
        {
            get => this._tagName;
            set
            {
                // Same rule as CollectionTypeName: a null or empty tag hides, anything else shows,
                // and the visibility is set before the tag text itself.
                TagVisibility = string.IsNullOrEmpty(value) ? Visibility.Hidden : Visibility.Visible;
                SetProperty(ref _tagName, value);
            }
        }

        /// <summary>
        /// Plain int auto-property with no Set or SetProperty call; it defaults to -1, while the
        /// report model carries the index as a string.
        /// </summary>
        public int IndexInCurrentPage { get; set; } = -1;
    }
}
