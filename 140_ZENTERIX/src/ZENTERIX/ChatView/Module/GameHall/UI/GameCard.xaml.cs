/*
 * Game card code-behind that forwards clicks and hovers to the shared GameReleaseVm and
 * GameHallVM. The detail click opens the detail page. The play button and the QR hover split on
 * GameHallVM.ShowQrCode, so each card takes only one of the two paths.
 */
using System.Windows;
using System.Windows.Input;
using Zenterix.ChatView.Module.GameHall.QrPopup;

namespace Zenterix.ChatView.Module.GameHall.UI
{
    /// <summary>
    /// GameCard.xaml 的交互逻辑
    /// </summary>
    public partial class GameCard
    {
        public GameCard()
        {
            InitializeComponent();
        }

        
        /// <summary>
        /// 游戏详情
        /// </summary>
        private void Detail_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Does nothing beyond a log entry if no release record has been received yet.
            GameReleaseVm.Instance.ShowGameDetailPage();
        }

        /// <summary>
        /// 打开游戏窗口
        /// </summary>
        private void OpenGame_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // In QR mode the play button does nothing; the QR popup shown on hover takes its
                // place.
                if (GameHallVM.Instance.ShowQrCode)
                {
                    return;
                }
                // Both links are read at click time, and AnchorRecommendBtnClicked prefers the
                // cloud-game link over the landing link.
                var landingUrl = GameHallVM.Instance.GameAdLandingUrl;
                var cloudGamePcLink = GameHallVM.Instance.CloudGamePcLink;
                GameReleaseVm.Instance.AnchorRecommendBtnClicked(landingUrl, cloudGamePcLink);
            }
            catch (System.Exception ex)
            {
                LogHelper.GameHallLogError(ex.Message);
            }
        }

        private void DownloadQrCode_OnMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Leaving the button area closes the popup that the mouse-enter handler opened.
                GameHallVM.Instance.CloseGameQrCodePopup();
            }
            catch (System.Exception exception)
            {
                LogHelper.LogError(exception.ToString());
            }
        }

        private void DownloadQrCode_OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                var gameHallVm = GameHallVM.Instance;
                // The popup shows only when ShowQrCode is set, there is no cloud-game link, and
                // ShowGameCenterBtn is false; if either of the last two fails, nothing opens.
                var noCloudGame = string.IsNullOrWhiteSpace(gameHallVm.CloudGamePcLink);
                noCloudGame = noCloudGame && !gameHallVm.ShowGameCenterBtn;
                if (GameHallVM.Instance.ShowQrCode & noCloudGame )
                {
                    var landingUrl = gameHallVm.GameAdLandingUrl;
                    // The popup is anchored below gdGameCenterBtn and encodes the landing URL as
                    // its QR code.
                    var qrParamPopup = new OpenQrPopup()
                    {
                        Btn = gdGameCenterBtn,
                        Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom,
                        QrCodeUrl = landingUrl,
                        OffsetY=8,
                        OffsetX=-40,
                    };
                    gameHallVm.InitGameQrCodePopup(qrParamPopup);
                }
            }
            catch (System.Exception exception)
            {
                LogHelper.LogError(exception.ToString());
            }
        }
    }
}
