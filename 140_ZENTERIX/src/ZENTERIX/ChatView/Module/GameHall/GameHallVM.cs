using System;
using System.Collections.ObjectModel;
using Zenterix.ChatView.Module.GameHall.Model;
using Zenterix.ChatView.Module.GameHall.QrPopup;

namespace Zenterix.ChatView.Module.GameHall
{
    /// <summary>
    /// The game hall under the chat and the game's web site.
    /// </summary>
    public class GameHallVM : BelvaTra.UI.ViewModelBase
    {
        private static readonly Lazy<GameHallVM> lazy = new Lazy<GameHallVM>(() => new GameHallVM());
        public static GameHallVM Instance => lazy.Value;

        /// <summary>
        /// Set once the browser (CefSharp) is ready (CefSharpInitializeReady on the bus).
        /// </summary>
        public bool bIsInitializeCef;
        public Action<bool> ActCefSharpInitializeReady;

        /// <summary>
        /// The anchor of the room the hall shows games for.
        /// </summary>
        public long lCurPid;

        /// <summary>
        /// The web site page (WebsitePage) tells the site it is seen only in the CustomMade style.
        /// </summary>
        public GameHallStyle GameHallStyle { get; set; }

        private int _iWebSiteCenterState;
        /// <summary>
        /// 1 while the web site shows its load error (WebSiteLoging), 0 while it loads or shows.
        /// </summary>
        public int iWebSiteCenterState
        {
            set => SetProperty(ref _iWebSiteCenterState, value);
            get => _iWebSiteCenterState;
        }

        /// <summary>
        /// Whether the chat panel (ChatEntry), the view the hall and the site belong to, is shown.
        /// </summary>
        public bool IsUiVisable()
        {
            return ChatEntry.ViewInstance?.IsVisible == true;
        }

        /// <summary>
        /// The game card's game: its details page, landing and cloud-game links.
        /// </summary>
        public GameDetailsInfo GameDetails { get; } = new GameDetailsInfo();

        private string _gameAdLandingUrl = "";
        public string GameAdLandingUrl
        {
            set => SetProperty(ref _gameAdLandingUrl, value);
            get => _gameAdLandingUrl;
        }

        private string _cloudGamePcLink = "";
        public string CloudGamePcLink
        {
            set => SetProperty(ref _cloudGamePcLink, value);
            get => _cloudGamePcLink;
        }

        private bool _showGameCenterBtn;
        public bool ShowGameCenterBtn
        {
            set => SetProperty(ref _showGameCenterBtn, value);
            get => _showGameCenterBtn;
        }

        private bool _showQrCode;
        public bool ShowQrCode
        {
            set => SetProperty(ref _showQrCode, value);
            get => _showQrCode;
        }

        /// <summary>
        /// Called when the details' screenshots are downloaded.
        /// </summary>
        public Action LoadScreenShotImageAction;

        /// <summary>
        /// Set once the anchor's recommended game (GameReleaseToGameHall) fills the card.
        /// </summary>
        public bool IsAnchorRecommend;

        /// <summary>
        /// Fills the game card from the anchor's recommended game.
        /// </summary>
        public void SetGameReleaseToGameCard(GameReleaseToGameHall info)
        {
            GameDetails.InsertGameReleaseInfo(info);
            GameDetails.InitGameQrCode();
            GameAdLandingUrl = GameDetails.GameLandingUrl;
            CloudGamePcLink = GameDetails.CloudGamePcLink;
            ShowGameCenterBtn = GameDetails.ShowGameCenterBtn;
            ShowQrCode = GameDetails.ShowQrCode;
        }

        public void ShowGameDetailPage(GameReleaseToGameHall info)
        {
            GameDetails.InsertGameReleaseInfo(info);
            GameDetails.InitGameQrCode();
            GameReleaseVm.Instance.ExposureDetailsPageWnd();
        }

        /// <summary>
        /// The anchor's accompany (pei wan) services under the game card; the first rows show
        /// until "more" expands the list to its whole height.
        /// </summary>
        public ObservableCollection<AccompanyServiceInfo> vPeiWanServiceList { get; set; } = new ObservableCollection<AccompanyServiceInfo>();
        public AccompanyServiceInfo peiwanSelectService;

        private int _iCurSelectPeiWanServicePrice;
        public int iCurSelectPeiWanServicePrice
        {
            set => SetProperty(ref _iCurSelectPeiWanServicePrice, value);
            get => _iCurSelectPeiWanServicePrice;
        }

        public bool bAccompanyServiceExpand;
        public int iPeiWanServiceTotalHeight;
        public int iPeiWanServiceinitialHeight;

        private int _iAccompanyServiceShowHeight;
        public int iAccompanyServiceShowHeight
        {
            set => SetProperty(ref _iAccompanyServiceShowHeight, value);
            get => _iAccompanyServiceShowHeight;
        }

        private QRScanBtnPopup _gameQrCodePopup;

        /// <summary>
        /// Shows the landing URL's QR code beside the card's button.
        /// </summary>
        public void InitGameQrCodePopup(OpenQrPopup param)
        {
            if (_gameQrCodePopup == null)
            {
                _gameQrCodePopup = new QRScanBtnPopup();
            }
            _gameQrCodePopup.PlacementTarget = param.Btn;
            _gameQrCodePopup.Placement = param.Placement;
            _gameQrCodePopup.HorizontalOffset = param.OffsetX;
            _gameQrCodePopup.VerticalOffset = param.OffsetY;
            _gameQrCodePopup.InitGameQrCode(param.QrCodeUrl);
            _gameQrCodePopup.IsOpen = true;
        }

        public void CloseGameQrCodePopup()
        {
            if (_gameQrCodePopup != null)
            {
                _gameQrCodePopup.IsOpen = false;
            }
        }
    }
}
