/*
 * Shows a live room's share options: SetShareInfo stores a LiveShareInfo, replacing null with an
 * empty one, clears the QR flag and copies three professional addresses into text boxes on the UI
 * thread. Opening the share popup posts a click statistic and, on the first open after each
 * SetShareInfo, renders sQrcodeUrl into a 120-pixel PNG shown in qrcodeImage. The four platform
 * buttons each post a statistic and a log line, then pass their URL to Process.Start when it is
 * non-empty. The copy buttons put a text box's contents on the clipboard and show a tip that a
 * DispatcherTimer hides again after 1.5 seconds. Exceptions are caught and discarded throughout,
 * so a failed step ends the handler quietly.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using Gma.QrCodeNet.Encoding;
using Gma.QrCodeNet.Encoding.Windows.Render;
using GalaSoft.MvvmLight.Threading;

using System.Diagnostics;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.InformationView
{
    /// <summary>
    /// Interaction logic for ShareCtrl.xaml
    /// </summary>
    public partial class ShareCtrl : UserControl
    {
        /// <summary>
        /// 具体分享平台给的分享链接信息
        /// </summary>
        public class LiveShareInfo
        {
            /// <summary>
            /// QQ好友分享链接
            /// </summary>
            public String sQQShareUrl = "";

            /// <summary>
            /// QQ空间分享链接
            /// </summary>
            public String sQZoneShareUrl = "";

            /// <summary>
            /// 百度贴吧分享链接
            /// </summary>
            public String sTieBaShareUrl = "";

            /// <summary>
            /// 微博分享连接
            /// </summary>
            public String sWeiBoShareUrl = "";

            /// <summary>
            /// 二维码分享图片链接
            /// </summary>
            public String sQrcodeUrl = "";

            /// <summary>
            /// 原生直播地址，提供给专业用户
            /// </summary>
            public String sLiveUrl = "";

            /// <summary>
            /// MP4格式的播放器地址，提供给专业用户
            /// </summary>
            public String sLivePlayerUrl = "";

            /// <summary>
            /// MP4格式的播放器代码，提供给专业用户
            /// </summary>
            public String sLivePlayerCodeUrl = "";
        }

        /// <summary>
        /// 分享信息结构
        /// </summary>
        LiveShareInfo _ShareInfo = null;

        /// <summary>
        /// 显示复制成功Tips的计时器
        /// </summary>
        DispatcherTimer ShowTipsTimer;

        /// <summary>
        /// 是否已经生成过二维码图片了
        /// </summary>
        Boolean bHasGenerateQrcode = false;

        /// <summary>
        /// 构造出窗体
        /// </summary>
        public ShareCtrl()
        {
            // Must run before any named element from the XAML, such as copySuccessTips or
            // qrcodeImage, is touched.
            InitializeComponent();

            //像素对齐
            UseLayoutRounding = true;

            //初始化计时器
            ShowTipsTimer = new DispatcherTimer();
            // 1500 ms is how long the copy-success tip stays visible after the most recent copy.
            ShowTipsTimer.Interval = TimeSpan.FromMilliseconds(1500);
            // The timer is created stopped; only DoCopyTextToClipboard starts it.
            ShowTipsTimer.Tick += ShowTipsTimer_Tick;
        }
        
        /// <summary>
        /// 时间到的回调函数，隐藏文本复制成功的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowTipsTimer_Tick(object sender, EventArgs e)
        {
            // A DispatcherTimer repeats until stopped, so stopping it here turns each Start into a
            // single 1.5 s countdown.
            ShowTipsTimer.Stop();
            // CheckBeginInvokeOnUI runs the action inline when already on the UI thread and queues
            // it to the UI dispatcher otherwise.
            DispatcherHelper.CheckBeginInvokeOnUI(
            () =>
            {
                try
                {
                    copySuccessTips.Visibility = Visibility.Collapsed;
                }
                catch
                {
                }
            }
            );
        }

        /// <summary>
        /// 设置分享信息
        /// </summary>
        /// <param name="ShareInfo"></param>
        public void SetShareInfo(LiveShareInfo ShareInfo)
        {
            // The caller's object is kept by reference, so later changes to its fields affect what
            // the share buttons open.
            _ShareInfo = ShareInfo;

            //防止是NULL，使得相应操作失效
            if (_ShareInfo == null)
            {
                // An empty instance has every field set to "", so the Length checks in the share
                // handlers see 0 and return instead of throwing.
                _ShareInfo = new LiveShareInfo();
            }

            //更新二维码的生成标志
            bHasGenerateQrcode = false;

            // Because the flag was just cleared, the next share click renders the code again from
            // the new sQrcodeUrl; the text updates are dispatched so this method can also be
            // called from a non-UI thread.
            DispatcherHelper.CheckBeginInvokeOnUI(
                () =>
                {
                    try
                    {
                        //更新文字地址到界面上
                        liveAddressTb.Text = _ShareInfo.sLiveUrl;
                        // The copy buttons read these text boxes rather than _ShareInfo, so the
                        // clipboard receives exactly what the boxes show.
                        livePlayerTb.Text = _ShareInfo.sLivePlayerUrl;
                        livePlayerCodeTb.Text = _ShareInfo.sLivePlayerCodeUrl;
                    }
                    catch
                    {
                        //_ShareInfo中的为空等异常情况
                    }
                }
            );
        }

        /// <summary>
        /// 分享按钮被按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shareBtn_Click(object sender, RoutedEventArgs e)
        {
            // The popup opens before QR rendering, so it still appears if rendering fails, with
            // whatever image qrcodeImage already had.
            try
            {
                //打开分享窗口
                SharePopup.IsOpen = true;

                //统计
                CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/Share" });

                //判断是否已经生成过二维码
                if (bHasGenerateQrcode == false)
                {
                    // Runs at most once per SetShareInfo; the flag is set only on success, so a
                    // failed render is tried again on the next click.
                    DoGenerateQrCodeImage();
                }
            }
            catch (Exception)
            {
            	
            }
        }

        /// <summary>
        /// 分享到贴吧按钮被点击了，打开相应的链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TieBaBtn_Click(object sender, RoutedEventArgs e)
        {
            // If SetShareInfo was never called, _ShareInfo is null; reading its field throws after
            // the statistic is posted and the catch ends the handler.
            try
            {
                //统计
                CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/Share/Forum" });                

                //打Log
                TafLog tmpLog = new TafLog(String.Format("LiveRoom/Share/TieBa click url={0}", _ShareInfo.sTieBaShareUrl), false);
                // The log is posted before the empty check, so clicks with no URL are still
                // logged, with nothing after "url=".
                CommImpl.Impl.PostMessage(tmpLog);

                //检测
                if (_ShareInfo.sTieBaShareUrl.Length <= 0)
                {
                    // An empty URL means the platform gave no link; nothing is launched.
                    return;
                }

                //调用系统浏览器打开连接
                Process.Start(new ProcessStartInfo(_ShareInfo.sTieBaShareUrl));
            }
            catch
            {
            	//异常捕捉，其实是打开链接
            }
        }

        /// <summary>
        /// 分享到QQ空间按钮被点击了，打开相应的链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QZoneBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same sequence as the Tieba handler: statistic, log, empty check, then launch, here
            // with sQZoneShareUrl.
            try
            {
                //统计
                CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/Share/QQZone" });
                
                //打Log
                TafLog tmpLog = new TafLog(String.Format("LiveRoom/Share/QQZone click url={0}", _ShareInfo.sQZoneShareUrl), false);
                CommImpl.Impl.PostMessage(tmpLog);

                //检测
                if (_ShareInfo.sQZoneShareUrl.Length <= 0)
                {
                    // An empty QZone URL stops here without launching anything.
                    return;
                }

                //调用系统浏览器打开连接
                Process.Start(new ProcessStartInfo(_ShareInfo.sQZoneShareUrl));
            }
            catch
            {
                //异常捕捉，其实是打开链接
            }            
        }

        /// <summary>
        /// 分享到QQ按钮被点击了，打开相应的链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QQBtn_Click(object sender, RoutedEventArgs e)
        {            
            // Same sequence as the other share buttons, using sQQShareUrl and the QQ event key.
            try
            {
                //统计
                CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/Share/QQ" });

                //打Log
                TafLog tmpLog = new TafLog(String.Format("LiveRoom/Share/QQ click url={0}", _ShareInfo.sQQShareUrl), false);
                CommImpl.Impl.PostMessage(tmpLog);
                
                //检测
                if (_ShareInfo.sQQShareUrl.Length <= 0)
                {
                    // An empty QQ URL stops here without launching anything.
                    return;
                }

                //调用系统浏览器打开连接
                Process.Start(new ProcessStartInfo(_ShareInfo.sQQShareUrl));
            }
            catch
            {
                //异常捕捉，其实是打开链接
            }
        }

        /// <summary>
        /// 分享到微博按钮被点击了，打开相应的链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WeiBoShareBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same sequence as the other share buttons, using sWeiBoShareUrl and the Weibo event
            // key.
            try
            {
                //统计
                CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/Share/Weibo" });

                //打Log
                TafLog tmpLog = new TafLog(String.Format("LiveRoom/Share/Weibo click url={0}", _ShareInfo.sWeiBoShareUrl), false);
                CommImpl.Impl.PostMessage(tmpLog);

                //检测
                if (_ShareInfo.sWeiBoShareUrl.Length <= 0)
                {
                    // An empty Weibo URL stops here without launching anything.
                    return;
                }

                //调用系统浏览器打开连接
                Process.Start(new ProcessStartInfo(_ShareInfo.sWeiBoShareUrl));
            }
            catch
            {
                //异常捕捉，其实是打开链接
            }
        }

        /// <summary>
        /// 生成二维码
        /// </summary>
        private void DoGenerateQrCodeImage()
        {
            // Any exception from encoding, rendering or decoding lands in the catch and leaves
            // bHasGenerateQrcode false.
            try
            {
                //生成二维码图片
                QrEncoder encoder = new QrEncoder(ErrorCorrectionLevel.H);
                // ErrorCorrectionLevel.H is the highest QR level, which lets a code be read with
                // about 30% of it damaged, at the cost of a denser pattern.
                QrCode qrCode;
                // qrCode is filled by TryEncode and its Matrix is read when rendering below.
                encoder.TryEncode(_ShareInfo.sQrcodeUrl, out qrCode);

                //将二维码图片写成流数据
                GraphicsRenderer renderer = new GraphicsRenderer(new FixedCodeSize(120, QuietZoneModules.Zero),
                     System.Drawing.Brushes.Black, System.Drawing.Brushes.White);

                // The renderer draws the code 120 pixels wide with no quiet-zone margin, black
                // modules on white, and writes it into this in-memory stream.
                MemoryStream ms = new MemoryStream();
                renderer.WriteToStream(qrCode.Matrix, ImageFormat.Png, ms);
                // After writing, the position is at the end of the PNG; reading from there would
                // give the decoder no bytes.
                ms.Position = 0;

                //将流数据转成可用的图片数据
                BitmapImage bmpimage = new BitmapImage();
                // Properties set between BeginInit and EndInit are applied together when EndInit
                // runs.
                bmpimage.BeginInit();
                // The stream is rewound after WriteToStream; the PNG's size and content come
                // from this stream.
                bmpimage.StreamSource = ms;
                // EndInit builds the image from the stream; a PNG that cannot be decoded throws
                // here and is caught.
                bmpimage.EndInit();

                //设置图片到界面上
                qrcodeImage.Source = bmpimage;

                //标记为已经生成过了
                bHasGenerateQrcode = true;
            }
            catch (Exception)
            {

            }            
        }

        /// <summary>
        /// 复制直播地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void liveAddressBtn_Click(object sender, RoutedEventArgs e)
        {
            //统计
            CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/Share/CopyLiveRoomAddr" });

            //复制文字到剪贴板
            DoCopyTextToClipboard(liveAddressTb.Text);
        }

        /// <summary>
        /// 复制播放器地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void livePlayerBtn_Click(object sender, RoutedEventArgs e)
        {
            //统计
            CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/Share/CopyPlayerAddr" });

            //复制文字到剪贴板
            DoCopyTextToClipboard(livePlayerTb.Text);
        }

        /// <summary>
        /// 复制播放器代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void livePlayerCodeBtn_Click(object sender, RoutedEventArgs e)
        {
            //统计
            CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/Share/CopyPlayerCode" });

            //复制文字到剪贴板
            DoCopyTextToClipboard(livePlayerCodeTb.Text);
        }

        /// <summary>
        /// 执行对文本的复制动作
        /// </summary>
        /// <param name="sText"></param>
        private void DoCopyTextToClipboard(String sText)
        {
            //将文字复制到剪贴板，并显示Tips成功
            try
            {
                // Stopping before starting again restarts the 1.5 s countdown, so a second copy
                // within the window keeps the tip up for a full 1.5 s.
                ShowTipsTimer.Stop();

                //复制到剪贴板
                System.Windows.Clipboard.SetDataObject(sText);

                //启动计时器，显示成功提示
                ShowTipsTimer.Start();
                // The copy handlers run on the UI thread, so the tip is shown directly; it stays
                // visible until the next tick collapses it.
                copySuccessTips.Visibility = Visibility.Visible;
            }
            catch
            {
                //拷贝地址有问题，或是剪贴板有问题
            }
        }
    }
}
