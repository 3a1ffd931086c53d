using BelvaTra.UI;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Zenterix.VideoManagerWindow.Model;

namespace Zenterix.VideoManagerWindow.ViewModel
{
    /// <summary>
    /// One video of the manager's lists, filled from the server's PcVideoDataWrap; the view model
    /// sets the button and tip flags for the page that shows it.
    /// </summary>
    public class VideoListItem : ViewModelBase
    {
        public string sVid
        {
            get => _sVid;
            set => Set(nameof(sVid), ref _sVid, value);
        }
        private string _sVid = "";

        public string sClipId
        {
            get => _sClipId;
            set => Set(nameof(sClipId), ref _sClipId, value);
        }
        private string _sClipId = "";

        public string sTitleName
        {
            get => _sTitleName;
            set => Set(nameof(sTitleName), ref _sTitleName, value);
        }
        private string _sTitleName = "";

        public string sVideoIconUrl
        {
            get => _sVideoIconUrl;
            set => Set(nameof(sVideoIconUrl), ref _sVideoIconUrl, value);
        }
        private string _sVideoIconUrl = "";

        public string sUploadTime
        {
            get => _sUploadTime;
            set => Set(nameof(sUploadTime), ref _sUploadTime, value);
        }
        private string _sUploadTime = "";

        public string sVideoDescription
        {
            get => _sVideoDescription;
            set => Set(nameof(sVideoDescription), ref _sVideoDescription, value);
        }
        private string _sVideoDescription = "";

        public string sLabelName
        {
            get => _sLabelName;
            set => Set(nameof(sLabelName), ref _sLabelName, value);
        }
        private string _sLabelName = "";

        public string sClassName
        {
            get => _sClassName;
            set => Set(nameof(sClassName), ref _sClassName, value);
        }
        private string _sClassName = "";

        public string sVideoChannelId
        {
            get => _sVideoChannelId;
            set => Set(nameof(sVideoChannelId), ref _sVideoChannelId, value);
        }
        private string _sVideoChannelId = "";

        public string sFailReason
        {
            get => _sFailReason;
            set => Set(nameof(sFailReason), ref _sFailReason, value);
        }
        private string _sFailReason = "";

        public string sVideoClassName
        {
            get => _sVideoClassName;
            set => Set(nameof(sVideoClassName), ref _sVideoClassName, value);
        }
        private string _sVideoClassName = "";

        public int iVideoStatusCode
        {
            get => _iVideoStatusCode;
            set => Set(nameof(iVideoStatusCode), ref _iVideoStatusCode, value);
        }
        private int _iVideoStatusCode = 0;

        public LineItem playDefaultStreams
        {
            get => _playDefaultStreams;
            set => Set(nameof(playDefaultStreams), ref _playDefaultStreams, value);
        }
        private LineItem _playDefaultStreams = null;

        public List<LineItem> vLineItems
        {
            get => _vLineItems;
            set => Set(nameof(vLineItems), ref _vLineItems, value);
        }
        private List<LineItem> _vLineItems = new List<LineItem>();

        public long lVideoDuration
        {
            get => _lVideoDuration;
            set => Set(nameof(lVideoDuration), ref _lVideoDuration, value);
        }
        private long _lVideoDuration = 0;

        public bool bIsVideoClipPublished
        {
            get => _bIsVideoClipPublished;
            set => Set(nameof(bIsVideoClipPublished), ref _bIsVideoClipPublished, value);
        }
        private bool _bIsVideoClipPublished = false;

        public bool iPublicToDynamic
        {
            get => _iPublicToDynamic;
            set => Set(nameof(iPublicToDynamic), ref _iPublicToDynamic, value);
        }
        private bool _iPublicToDynamic = false;

        public VideoNetService.ManuScriptSourceTye eSourceType
        {
            get => _eSourceType;
            set => Set(nameof(eSourceType), ref _eSourceType, value);
        }
        private VideoNetService.ManuScriptSourceTye _eSourceType = VideoNetService.ManuScriptSourceTye.kUnknow;

        public string sFromUrl
        {
            get => _sFromUrl;
            set => Set(nameof(sFromUrl), ref _sFromUrl, value);
        }
        private string _sFromUrl = "";

        public string sVideoSourceClient
        {
            get => _sVideoSourceClient;
            set => Set(nameof(sVideoSourceClient), ref _sVideoSourceClient, value);
        }
        private string _sVideoSourceClient = "";

        public int iAddToCarouselStatus
        {
            get => _iAddToCarouselStatus;
            set => Set(nameof(iAddToCarouselStatus), ref _iAddToCarouselStatus, value);
        }
        private int _iAddToCarouselStatus = 0;

        public string sVideoUrl
        {
            get => _sVideoUrl;
            set => Set(nameof(sVideoUrl), ref _sVideoUrl, value);
        }
        private string _sVideoUrl = "";

        public bool bIsHasEdited
        {
            get => _bIsHasEdited;
            set => Set(nameof(bIsHasEdited), ref _bIsHasEdited, value);
        }
        private bool _bIsHasEdited = false;

        public bool bShowEditBtn
        {
            get => _bShowEditBtn;
            set => Set(nameof(bShowEditBtn), ref _bShowEditBtn, value);
        }
        private bool _bShowEditBtn = true;

        public bool bShowVideoClipHasEditedTips
        {
            get => _bShowVideoClipHasEditedTips;
            set => Set(nameof(bShowVideoClipHasEditedTips), ref _bShowVideoClipHasEditedTips, value);
        }
        private bool _bShowVideoClipHasEditedTips = false;

        public bool bVideoClassNameVisible
        {
            get => _bVideoClassNameVisible;
            set => Set(nameof(bVideoClassNameVisible), ref _bVideoClassNameVisible, value);
        }
        private bool _bVideoClassNameVisible = false;

        public bool bIsModerate
        {
            get => _bIsModerate;
            set => Set(nameof(bIsModerate), ref _bIsModerate, value);
        }
        private bool _bIsModerate = false;

        public bool bShowFailReason
        {
            get => _bShowFailReason;
            set => Set(nameof(bShowFailReason), ref _bShowFailReason, value);
        }
        private bool _bShowFailReason = false;

        public Cursor CoverCursor
        {
            get => _CoverCursor;
            set => Set(nameof(CoverCursor), ref _CoverCursor, value);
        }
        private Cursor _CoverCursor = Cursors.Arrow;

        public Visibility CoverPlayIconVisibility
        {
            get => _CoverPlayIconVisibility;
            set => Set(nameof(CoverPlayIconVisibility), ref _CoverPlayIconVisibility, value);
        }
        private Visibility _CoverPlayIconVisibility = Visibility.Collapsed;

        public string sEditButtonText
        {
            get => _sEditButtonText;
            set => Set(nameof(sEditButtonText), ref _sEditButtonText, value);
        }
        private string _sEditButtonText = "";

        public bool bShowInCarouselBtn
        {
            get => _bShowInCarouselBtn;
            set => Set(nameof(bShowInCarouselBtn), ref _bShowInCarouselBtn, value);
        }
        private bool _bShowInCarouselBtn = false;

        public bool bShowAddToCarouselBtn
        {
            get => _bShowAddToCarouselBtn;
            set => Set(nameof(bShowAddToCarouselBtn), ref _bShowAddToCarouselBtn, value);
        }
        private bool _bShowAddToCarouselBtn = false;
    }
}
