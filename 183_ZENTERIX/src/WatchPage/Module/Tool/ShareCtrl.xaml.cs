/*
 * A WPF share panel for a live room, exposed as one lazily built instance whose view model
 * receives a reference to it once loaded. SetShareInfo stores a LiveShareInfo, fills three text
 * boxes with its addresses and renders its QR URL into an image. Each channel button sends a
 * report event, then opens that channel's URL through the shell. Each copy button sends a report
 * event, then copies its text box into the clipboard and shows a tip that a 1500 ms timer hides
 * again. Leaving full screen closes the share popup.
 */
using Gma.QrCodeNet.Encoding;
using Gma.QrCodeNet.Encoding.Windows.Render;
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace Zenterix.WatchPage.Module.Tool
{
    public partial class ShareCtrl : UserControl
    {
        /// <summary>
        /// Instance returns the same control on every access; it is built on first use.
        /// </summary>
        private readonly static Lazy<ShareCtrl> LazyInstance = new Lazy<ShareCtrl>(() => new ShareCtrl());
        public static ShareCtrl Instance { get => LazyInstance.Value; }

        /// <summary>
        /// Stays null until SetShareInfo runs, so a channel click before that throws inside its try
        /// and does nothing.
        /// </summary>
        LiveShareInfo _ShareInfo=null;
        /// <summary>
        /// Shared by all copy buttons; it hides the copy tip 1500 ms after the latest copy.
        /// </summary>
        System.Windows.Threading.DispatcherTimer ShowTipsTimer = null;
        /// <summary>
        /// Cleared by SetShareInfo so the QR image is rebuilt for the new info; set only after a
        /// render succeeds.
        /// </summary>
        private bool bHasGenerateQrcode;
        private ShareAndReportVM _vm;

        public ShareCtrl()
        {
            InitializeComponent();
            _vm = ShareAndReportVM.Instance;

            ShowTipsTimer = new DispatcherTimer();
            ShowTipsTimer.Interval = TimeSpan.FromMilliseconds(1500);
            ShowTipsTimer.Tick += ShowTipsTimer_Tick;
            ToolVM.Instance.ActFullScreen += OnNotifyFullScreen;
            // The view model gets this control only once it is loaded, not at construction; each
            // later Loaded assigns the same reference again.
            this.Loaded += (sender, args) =>
            {
                _vm.ShareControl = this;
            };
        }

        /// <summary>
        /// Only bFull == false acts: the popup closes when full screen ends, and entering full
        /// screen leaves it as it is.
        /// </summary>
        void OnNotifyFullScreen(bool bFull)
        {
            try
            {
                if (!bFull)
                {
                    if (SharePopup.IsOpen)
                    {
                        SharePopup.IsOpen = false;
                    }
                }
            }
            catch { }
        }

        void ShowTipsTimer_Tick(object sender, EventArgs e)
        {
            // Stopping makes the timer fire once per copy; DoCopyTextToClipboard starts it again.
            ShowTipsTimer.Stop();

            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    copySuccessTips.Visibility = Visibility.Hidden;
                }
                catch { }
            });
           
        }

        /// <summary>
        /// A null argument is replaced by an empty LiveShareInfo, so every field reads "": the text
        /// boxes go blank and the QR code encodes an empty string.
        /// </summary>
        public void SetShareInfo(LiveShareInfo ShareInfo)
        {
            _ShareInfo = ShareInfo;
            if (_ShareInfo == null)
                _ShareInfo = new LiveShareInfo();
            bHasGenerateQrcode = false;
            // The text boxes and the image are set inside Helper.InvokeOnUIAsync; an exception
            // there is swallowed, and fields set before it keep their new values.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    liveAddressTb.Text = _ShareInfo.sLiveUrl;
                    livePlayerTb.Text = _ShareInfo.sLivePlayerUrl;
                    livePlayerCodeTb.Text = _ShareInfo.sLivePlayerCodeUrl;
                    if (!bHasGenerateQrcode)
                    {
                        DoGenerateQrCodeImage();
                    }
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// The share button asks the view model for share info and then reports the click; a failed
        /// report is ignored.
        /// </summary>
        private void shareBtn_Click(object sender, RoutedEventArgs e)
        {
            try
        {
            //点击分享
            if (_vm != null)
            {
                _vm.RequestShareInfo();
            }

            try
            {
                ZenterixReportHelper.CommonWelritoReport("click/share", "点击分享按钮", "直播间", "播放器/分享按钮", null);
            }
            catch { }

        }
        catch (Exception)
        {
        }

        }

        private void TieBaBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    // The report tags this click with option=tieba, so one "click/share_option"
                    // event name serves every channel and copy button.
                    List<Tuple<string, string>> report = new List<Tuple<string, string>>() {
                     new Tuple<string,string>("option","tieba")
                    };
                    ZenterixReportHelper.CommonWelritoReport("click/share_option", "点击分享渠道按钮", "直播间", "播放器/分享按钮", report);
                }
                catch { }
                LogHelper.LogInfo("LiveRoom/Share/TieBa click url=" + _ShareInfo.sTieBaShareUrl);
                // An empty URL, the field's default, means there is nothing to open, so only the
                // report and the log entry happen.
                if (_ShareInfo.sTieBaShareUrl.Length <= 0)
                    return;
                //开启分享地址
                ProcessStartInfo startInfo = new ProcessStartInfo(_ShareInfo.sTieBaShareUrl);
                // Shell execution lets the system open the URL with its default handler; without
                // it, Process.Start treats the string as a program file.
                startInfo.UseShellExecute = true;
                Process.Start(startInfo);
            }
            catch { }
        }

        /// <summary>
        /// Same steps as the TieBa handler, using option=qzone and sQZoneShareUrl.
        /// </summary>
        private void QZoneBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    List<Tuple<string, string>> report = new List<Tuple<string, string>>() {
                     new Tuple<string,string>("option","qzone")
                     };
                    ZenterixReportHelper.CommonWelritoReport("click/share_option", "点击分享渠道按钮", "直播间", "播放器/分享按钮", report);
                }
                catch { }

                LogHelper.LogInfo("LiveRoom/Share/QQZone click url=" + _ShareInfo.sQZoneShareUrl);
                if (_ShareInfo.sQZoneShareUrl.Length <= 0)
                    return;
                //开启分享地址
                ProcessStartInfo startInfo = new ProcessStartInfo(_ShareInfo.sQZoneShareUrl);
                startInfo.UseShellExecute = true;
                Process.Start(startInfo);
            }
            catch { }
        }

        /// <summary>
        /// Same steps as the TieBa handler, using option=qq and sQQShareUrl.
        /// </summary>
        private void QQBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    List<Tuple<string, string>> report = new List<Tuple<string, string>>() {
                     new Tuple<string,string>("option","qq")
                     };
                    ZenterixReportHelper.CommonWelritoReport("click/share_option", "点击分享渠道按钮", "直播间", "播放器/分享按钮", report);
                }
                catch { }
                LogHelper.LogInfo("LiveRoom/Share/QQ click url=" + _ShareInfo.sQQShareUrl);
                if (_ShareInfo.sQQShareUrl.Length <= 0)
                    return;
                //开启分享地址
                ProcessStartInfo startInfo = new ProcessStartInfo(_ShareInfo.sQQShareUrl);
                startInfo.UseShellExecute = true;
                Process.Start(startInfo);
            }
            catch { }
        }

        /// <summary>
        /// Same steps as the TieBa handler, using option=weibo and sWeiBoShareUrl.
        /// </summary>
        private void WeiBoShareBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    List<Tuple<string, string>> report = new List<Tuple<string, string>>() {
                     new Tuple<string,string>("option","weibo")
                     };
                    ZenterixReportHelper.CommonWelritoReport("click/share_option", "点击分享渠道按钮", "直播间", "播放器/分享按钮", report);
                }
                catch { }

                LogHelper.LogInfo("LiveRoom/Share/Weibo click url=" + _ShareInfo.sWeiBoShareUrl);
                if (_ShareInfo.sWeiBoShareUrl.Length <= 0)
                    return;
                //开启分享地址
                ProcessStartInfo startInfo = new ProcessStartInfo(_ShareInfo.sWeiBoShareUrl);
                startInfo.UseShellExecute = true;
                Process.Start(startInfo);
            }
            catch { }
        }

        /// <summary>
        /// Encodes sQrcodeUrl at error correction level H and draws it black on white with no quiet
        /// zone at a fixed 120 pixel size. It writes the result as PNG into a memory stream and
        /// loads that into a frozen BitmapImage for qrcodeImage. Any failure is swallowed, which
        /// keeps the previous image and leaves the flag false.
        /// </summary>
        private void DoGenerateQrCodeImage()
        {
            try
            {
                var qrEncoder = new QrEncoder(ErrorCorrectionLevel.H);
                QrCode qrCode;
                qrEncoder.TryEncode(_ShareInfo.sQrcodeUrl, out qrCode);
                var render = new GraphicsRenderer(new FixedCodeSize(
                                120, QuietZoneModules.Zero),
                                Brushes.Black, Brushes.White);
                MemoryStream memoryStream = new MemoryStream();
                render.WriteToStream(qrCode.Matrix, ImageFormat.Png, memoryStream);
                // Writing leaves the stream at its end; without the rewind, BitmapImage would find
                // no data to decode.
                memoryStream.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memoryStream;
                bitmapImage.EndInit();
                // Freezing makes the bitmap read-only, so WPF can share it without change
                // notifications.
                bitmapImage.Freeze();
                qrcodeImage.Source = bitmapImage;
                bHasGenerateQrcode = true;
            }
            catch (Exception)
            {
                
            }
        }


        /// <summary>
        /// The copy buttons copy what the text box shows, which SetShareInfo filled from the share
        /// info.
        /// </summary>
        private void liveAddressBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<Tuple<string, string>> report = new List<Tuple<string, string>>() {
                     new Tuple<string,string>("option","roomurl")
                     };
                ZenterixReportHelper.CommonWelritoReport("click/share_option", "点击分享渠道按钮", "直播间", "播放器/分享按钮", report);
            }
            catch { }

            DoCopyTextToClipboard(liveAddressTb.Text);
        }

        private void livePlayerBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<Tuple<string, string>> report = new List<Tuple<string, string>>() {
                         new Tuple<string,string>("option","playerurl")
                         };
                ZenterixReportHelper.CommonWelritoReport("click/share_option", "点击分享渠道按钮", "直播间", "播放器/分享按钮", report);
            }
            catch { }

            DoCopyTextToClipboard(livePlayerTb.Text);
        }

        private void livePlayerCodeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<Tuple<string, string>> report = new List<Tuple<string, string>>() {
                         new Tuple<string,string>("option","playercode")
                         };
                ZenterixReportHelper.CommonWelritoReport("click/share_option", "点击分享渠道按钮", "直播间", "播放器/分享按钮", report);
            }
            catch { }

            DoCopyTextToClipboard(livePlayerCodeTb.Text);
        }

        /// <summary>
        /// Stop followed by Start restarts the 1500 ms countdown. For example, copies made 1 s
        /// apart keep the tip visible until 1.5 s after the last one. If SetDataObject throws, for
        /// example because another process holds the clipboard, the timer stays stopped and the tip
        /// is not shown.
        /// </summary>
        private void DoCopyTextToClipboard(string sText)
        {
            try
            {
                ShowTipsTimer.Stop();
                Clipboard.SetDataObject(sText);
                ShowTipsTimer.Start();
                copySuccessTips.Visibility = Visibility.Visible;
            }
            catch { }
        }

        /// <summary>
        /// Holds the share data as plain fields. Each field defaults to "" so that the length
        /// checks and text assignments work without null checks, unless a caller assigns null.
        /// </summary>
        public class LiveShareInfo
        {
            public string sQQShareUrl = "";
            public string sQZoneShareUrl = "";
            public string sTieBaShareUrl = "";
            public string sWeiBoShareUrl = "";
            public string sQrcodeUrl = "";
            public string sLiveUrl = "";
            public string sLivePlayerUrl = "";
            public string sLivePlayerCodeUrl = "";
        }
    }
}
