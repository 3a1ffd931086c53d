/*
 * Shows a QR code for the game ad landing URL in a popup, reading state from the shared GameHallVM
 * instance. A code is drawn only when there is no cloud game PC link, a landing URL is set and the
 * game center button is hidden. The last drawn URL is cached, so repeat calls with the same URL do
 * no work.
 */
using System.Windows;
using ChatViewHelper = DaldeVio.Helpers.Helper;
using Win = System.Windows;
using Con = System.Windows.Controls;
using Med = System.Windows.Media;
namespace Zenterix.ChatView.Module.GameHall.UI
{
    public partial class QRScanBtnPopup : Con.Primitives.Popup
    {
        private string _lastQrCodeUrl = "";
        private GameHallVM vm;

        public QRScanBtnPopup()
        {
            InitializeComponent();
            vm = GameHallVM.Instance;
        }

        public void InitGameQrCode()
        {
            if (string.IsNullOrWhiteSpace(vm.CloudGamePcLink) &&
                !string.IsNullOrWhiteSpace(vm.GameAdLandingUrl) && !vm.ShowGameCenterBtn)
            {
                if (vm.GameAdLandingUrl != _lastQrCodeUrl)
                {
                    var bitMap = ChatViewHelper.GetBitmapCode(vm.GameAdLandingUrl, 90);

                    if (bitMap != null)
                    {
                        // The cache is updated only after a bitmap is produced, so a failed render
                        // is retried on the next call.
                        _lastQrCodeUrl = vm.GameAdLandingUrl;
                        QR_ctrl.Source = bitMap;
                        return;
                    }
                }
            }
        }

    }
}
