/*
 * Drives the live room share popup. The share button requests share data from ShareAndReportVM,
 * opens the popup, posts a click report and renders a QR code from the current share data.
 * SetShareInfo stores that data, fills the three address boxes and clears the QR flag so the next
 * opening renders a new code. Each share button posts a report and a log line, then opens its URL
 * when non-empty. The copy buttons put a box's text on the clipboard and show a tip that a 1.5 s
 * timer hides. A full-screen notification with bFull false closes the popup.
 */
using GalaSoft.MvvmLight.Threading;
using Gma.QrCodeNet.Encoding;
using Gma.QrCodeNet.Encoding.Windows.Render;
using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using MsgBus;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// 分享控件
    /// </summary>
    public partial class ShareCtrl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 直播分享相关数据
        /// </summary>
        public class LiveShareInfo
        {
            /// <summary>
            /// Every field defaults to an empty string, which the share handlers treat as no URL to
            /// open.
            /// </summary>
            public string sQQShareUrl = "";//QQ好友分享链接
            public string sQZoneShareUrl = "";//QQ空间分享链接
            public string sTieBaShareUrl = "";//贴吧分享链接
            public string sWeiBoShareUrl = "";//新浪微博分享链接
            public string sQrcodeUrl = "";//二维码生成链接
            public string sLiveUrl = "";//直播间地址
            public string sLivePlayerUrl = "";//单独播放器地址
            public string sLivePlayerCodeUrl = "";//单独播放器代码

        }

        /// <summary>
        /// This is null until SetShareInfo runs. Before that, each share handler posts its click
        /// report and then stops inside its try block at the log line, and the QR render fails
        /// silently, so the data has to be set first.
        /// </summary>
        private LiveShareInfo _ShareInfo = null;
        /// <summary>
        /// Used as a one-shot timer: started after each copy and stopped in its own Tick.
        /// </summary>
        private DispatcherTimer ShowTipsTimer;//显示“复制成功”tips的Timer
        /// <summary>
        /// Set only after a QR image is assigned; SetShareInfo clears it, so share clicks render at
        /// most one code per set of share data.
        /// </summary>
        private bool bHasGenerateQrcode = false;//标记是否已生成过二维码图片
        private ViewModel.ShareAndReportVM _vm;//分享和举报vm

        public ShareCtrl()
        {
            InitializeComponent();
            _vm = ViewModel.ShareAndReportVM.Instance();
            

            ShowTipsTimer = new System.Windows.Threading.DispatcherTimer();
            ShowTipsTimer.Interval = TimeSpan.FromMilliseconds(1500);
            ShowTipsTimer.Tick += ShowTipsTimer_Tick;

            // OnLoaded registers the same handler again each time the control is loaded.
            CenterInfo.Instance().Register(LocalCenterDefine.NotifyFullScreen, OnNotifyFullScreen);

            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }
        private void OnUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }
        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CenterInfo.Instance().Register(LocalCenterDefine.NotifyFullScreen, OnNotifyFullScreen);
        }

        private void OnNotifyFullScreen(object obj)
        {
            try
            {
                LocalCenter.NotifyFullScreen notifyFullScreen = (obj as LocalCenter.NotifyFullScreen);
                if (notifyFullScreen == null)
                    return;
                // Only a notification with bFull false acts. The popup is closed through the
                // dispatcher helper so it happens on the UI thread.
                if (!notifyFullScreen.bFull)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                    {
                        if (SharePopup.IsOpen)
                        {
                            SharePopup.IsOpen = false;
                        }
                    }));
                }
            }
            catch { }
        }
        /// <summary>
        /// 显示“复制成功”tips的Timer Tick事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowTipsTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per start; the tip is then hidden through
            // the dispatcher helper.
            ShowTipsTimer.Stop();
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                try
                {
                    //隐藏“复制成功”tips
                    copySuccessTips.Visibility = System.Windows.Visibility.Hidden;
                }
                catch
                {
                }

            }));
        }


        /// <summary>
        /// 设置直播间分享信息 
        /// </summary>
        public void SetShareInfo(LiveShareInfo ShareInfo)
        {
            _ShareInfo = ShareInfo;
            // A null argument becomes empty data, so the later Length checks and text box writes
            // never see null.
            if (_ShareInfo == null)
            {
                _ShareInfo = new LiveShareInfo();
            }
            //一旦更新分享信息，则刷新生成二维码
            bHasGenerateQrcode = false;
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                try
                {
                    // The copy buttons read these boxes, so copying always uses the data last set
                    // here.
                    liveAddressTb.Text = _ShareInfo.sLiveUrl;
                    livePlayerTb.Text = _ShareInfo.sLivePlayerUrl;
                    livePlayerCodeTb.Text = _ShareInfo.sLivePlayerCodeUrl;
                }
                catch
                {
                }

            }));
        }

        /// <summary>
        /// 分享按钮点击事件处理
        /// </summary>
        private void shareBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                //先向业务层发送拉取分享相关信息请求
                if (_vm != null)
                {
                    // The request goes out before the popup opens. The QR below is built from
                    // whatever _ShareInfo holds now, and the code only changes after SetShareInfo
                    // clears the flag and the button is clicked again.
                    _vm.RequestShareInfo();
                }
                //显示Popup
                SharePopup.IsOpen = true;
                //发送点击分享数据上报消息
                CommImpl.Impl.PostMessage(new CmdReport.ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/Share"
                });
                //进行二维码刷新
                if (!bHasGenerateQrcode)
                {
                    DoGenerateQrCodeImage();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 分享到贴吧按钮点击事件处理
        /// </summary>
        private void TieBaBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                CommImpl.Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/Share/Forum"
                });
                // Each share handler follows the same order: report, log, then open. The log line
                // is posted even when there is no URL to open.
                TafLog LogoutContent111 = new TafLog("LiveRoom/Share/TieBa click url=" + _ShareInfo.sTieBaShareUrl, false);
                CommImpl.Impl.PostMessage(LogoutContent111);
                if (_ShareInfo.sTieBaShareUrl.Length > 0)
                {
                    // The URL is handed to Process.Start as the file name to start.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_ShareInfo.sTieBaShareUrl));
                }
            }
            catch
            {
            }

        }


        /// <summary>
        /// 分享到QQ空间按钮点击事件处理
        /// </summary>
        private void QZoneBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                CommImpl.Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/Share/QQZone"
                });
                TafLog LogoutContent111 = new TafLog("LiveRoom/Share/QQZone click url=" + _ShareInfo.sQZoneShareUrl, false);
                CommImpl.Impl.PostMessage(LogoutContent111);
                if (_ShareInfo.sQZoneShareUrl.Length > 0)
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_ShareInfo.sQZoneShareUrl));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 分享到QQ按钮点击事件处理
        /// </summary>
        private void QQBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                CommImpl.Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/Share/QQ"
                });
                TafLog LogoutContent111 = new TafLog("LiveRoom/Share/QQ click url=" + _ShareInfo.sQQShareUrl, false);
                CommImpl.Impl.PostMessage(LogoutContent111);
                if (_ShareInfo.sQQShareUrl.Length > 0)
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_ShareInfo.sQQShareUrl));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 分享到微薄按钮点击事件处理
        /// </summary>
        private void WeiBoShareBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                CommImpl.Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/Share/Weibo"
                });
                TafLog LogoutContent111 = new TafLog("LiveRoom/Share/Weibo click url=" + _ShareInfo.sWeiBoShareUrl, false);
                CommImpl.Impl.PostMessage(LogoutContent111);
                if (_ShareInfo.sWeiBoShareUrl.Length > 0)
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_ShareInfo.sWeiBoShareUrl));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 实际进行二维码生成
        /// </summary>
        private void DoGenerateQrCodeImage()
        {
            try
            {
                //构建二维码
                QrEncoder encoder = new QrEncoder(ErrorCorrectionLevel.H);
                QrCode qrCode = new QrCode();
                encoder.TryEncode(_ShareInfo.sQrcodeUrl, out qrCode); //根据url构造二维码图片
                //构建二维码图片
                GraphicsRenderer graphicsRenderer = new GraphicsRenderer(new FixedCodeSize(120, Gma.QrCodeNet.Encoding.Windows.Render.QuietZoneModules.Zero), Brushes.Black, Brushes.White);
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                graphicsRenderer.WriteToStream(qrCode.Matrix, ImageFormat.Png, memoryStream);
                // The stream is rewound so BitmapImage reads the PNG from its first byte; left at
                // the end, it would find no data.
                memoryStream.Position = 0;
                //赋值给界面
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = memoryStream;
                bitmap.EndInit();

                qrcodeImage.Source = bitmap;
                // Reached only when every step succeeded, so a failed render is tried again on the
                // next share click.
                bHasGenerateQrcode = true;
            }
            catch (Exception)
            {
            }
        }


        private void liveAddressBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new ClickEvent
            {
                sEventKey = "Audience/LiveRoom/Share/CopyLiveRoomAddr"
            });
            // Each copy button posts its report first, then copies the text box's current content
            // rather than the stored share data.
            DoCopyTextToClipboard(liveAddressTb.Text);
        }

        private void livePlayerBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new ClickEvent
            {
                sEventKey = "Audience/LiveRoom/Share/CopyPlayerAddr"
            });
            DoCopyTextToClipboard(livePlayerTb.Text);
        }

        private void livePlayerCodeBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new ClickEvent
            {
                sEventKey = "Audience/LiveRoom/Share/CopyPlayerCode"
            });
            DoCopyTextToClipboard(livePlayerCodeTb.Text);
        }

        /// <summary>
        /// 执行实际复制文本到剪切板操作
        /// </summary>
        /// <param name="sText"></param>
        private void DoCopyTextToClipboard(string sText)
        {
            try
            {
                // Stopping before starting restarts the 1.5 s countdown, so rapid copies keep the
                // tip up until 1.5 s after the last one.
                ShowTipsTimer.Stop();
                // If the clipboard call throws, the timer is already stopped and the tip is not
                // shown.
                System.Windows.Clipboard.SetDataObject(sText);
                ShowTipsTimer.Start();
                copySuccessTips.Visibility = System.Windows.Visibility.Visible;
            }
            catch
            {
            }
        }
    }
}
