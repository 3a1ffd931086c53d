/*
 * Shows a popup holding a QR code that opens the current room's mobile page. Clicking the button
 * opens the popup, sends a click report and rebuilds the QR code when the current pid differs from
 * the one last encoded. The popup closes when ToolVM reports leaving full screen. QR generation is
 * queued through the UI helper, and sReqlPid and bHasGenerateQr record what was last encoded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Gma.QrCodeNet.Encoding;
using Gma.QrCodeNet.Encoding.Windows.Render;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing;
using Zenterix.WatchPage.ViewModel;
using Zenterix.WatchPage;

namespace Zenterix.WatchPage.Module.Tool
{
    /// <summary>
    /// PhoneWatchCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class PhoneWatchCtrl : UserControl
    {
        #region  单例
        /// <summary>
        /// The shared instance is created on the first read of Instance.
        /// </summary>
        private static readonly Lazy<PhoneWatchCtrl> LazyInstance = new Lazy<PhoneWatchCtrl>(() => new PhoneWatchCtrl());

        /// <summary>
        /// 单例
        /// </summary>
        public static PhoneWatchCtrl Instance => LazyInstance.Value;

        #endregion

        /// <summary>
        /// Set to false before each request and to true only after the image is assigned, so the
        /// queued callback skips generation once an image exists.
        /// </summary>
        private bool bHasGenerateQr { get; set; }
        /// <summary>
        /// Holds the pid last passed for encoding. It starts empty, so the first click with a
        /// non-empty pid generates a code.
        /// </summary>
        private String sReqlPid { get; set; } = String.Empty;
        public PhoneWatchCtrl()
        {
            this.InitializeComponent();
            var v = ToolVM.Instance;
            v.ActFullScreen += OnNotifyFullScreen;
        }

        private void OnNotifyFullScreen(bool bFull)
        {
            try
            {
                // Only a change out of full screen closes an open popup. Entering full screen
                // leaves it unchanged.
                if (!bFull && this.phoneWatchPopup.IsOpen)
                {
                    this.phoneWatchPopup.IsOpen = false;
                }
            }
            catch
            {

            }
        }

        private void phoneWatchBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.phoneWatchPopup.IsOpen = true;
                try {
                    // Reporting errors are swallowed on their own so they cannot stop the QR
                    // update below.
                    ZenterixReportHelper.CommonWelritoReport("click/live_phone", "点击手机看按钮",
                        "直播间", "播放器/手机看");
                } catch {}
                var _lPid = WatchVM.Instance.lCurPid.ToString();
                var _lRoomId = WatchVM.Instance.iCurRoomId.ToString();
                // For example, if pid 123 was last encoded and the current pid is 123, nothing is
                // rebuilt. If the current pid is 456, a new code is generated.
                if (this.sReqlPid != _lPid && !string.IsNullOrEmpty(_lPid) && !string.IsNullOrEmpty(_lRoomId))
                {
                    SetPhoneWatchInfo(_lRoomId, _lPid);
                }
            }
            catch
            {
            }
        }


        public void SetPhoneWatchInfo(String _sRoomId, String _sReqlPid)
        {
            this.bHasGenerateQr = false;
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (!this.bHasGenerateQr)
                    {
                        DoGenerateQrImage(_sRoomId,_sReqlPid);
                    }
                }
                catch
                {
                }
            });
        }
        
        /// <summary>生成 二维码</summary>
        private void DoGenerateQrImage(String _sRoomId, String _sReqlPid)
        {
            try
            {
                this.sReqlPid = _sReqlPid;
                // The room id becomes the path segment and the pid becomes the presenteruid query
                // value.
                var sPlayUrl = "https://m.zenterix.example/" + _sRoomId + "?source=zenterix_pcexe" + "&presenteruid=" + _sReqlPid;
                var qrEncoder = new QrEncoder(ErrorCorrectionLevel.H); //容错率为:30%
                var qrCode = new QrCode();
                var v = qrEncoder.TryEncode(sPlayUrl, out qrCode);
                // Renders at a fixed size of 100 with no quiet-zone border, in black modules on
                // white.
                var render = new GraphicsRenderer(new FixedCodeSize(100, QuietZoneModules.Zero), System.Drawing.Brushes.Black, System.Drawing.Brushes.White);
                // The PNG bytes are left in the stream; BitmapImage reads from its current
                // position, so the stream is rewound here and must not be advanced before
                // StreamSource is set.
                MemoryStream mStream = new MemoryStream();
                render.WriteToStream(qrCode.Matrix, ImageFormat.Png, mStream);
                mStream.Position = 0;
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = mStream;
                bitmap.EndInit();
                qrImage.Source = bitmap;
                // Any exception above skips this line, leaving the flag false.
                bHasGenerateQr = true;
            }
            catch (Exception)
            {

            }
        }
    }
}
