/*
 * Builds the noble page window. On load it picks one of four page URLs from the IE-priority
 * setting and the test-environment flag, fills in the room's ids, and passes the result through
 * GetWebtokenUri. The page is loaded into either a FloatWebBrowerCtrl or a FloatWebViewCtrl added
 * to gdWeb. A separate floatNobleImage shows the logo. Its owner can be set to the web control's
 * float window only after both controls have raised InitialFinish, so each handler sets its own
 * flag and whichever runs second does the hookup. The window drags with the left mouse button and
 * closes from its button.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BelvaTra.Log;
using Zenterix.MsgBus;
using System.Windows.Resources;
using System.Windows.Media;
using System.Windows.Controls;

namespace Zenterix.Recharge.Noble
{
    /// <summary>
    /// NobleWnd.xaml 的交互逻辑
    /// </summary>
    public partial class NobleWnd : Window
    {
        /// <summary>
        /// Both flags start false and are only ever set to true, one by each InitialFinish handler.
        /// Together they gate SetOwner.
        /// </summary>
        bool _bfloatNobleWebInitFinish = false;
        bool _bNobleImageInitFinish = false;

        /// <summary>
        /// Only one of these two is created, chosen by _bUseIE; the other stays null.
        /// </summary>
        BelvaTra.FloatCtrl.FloatWebViewCtrl _floatNobleWebview = null;
        BelvaTra.FloatCtrl.FloatWebBrowerCtrl _floatNobleIE = null;
        bool _bUseIE = false;
        double _pixelPerDip = 1.0;
        public NobleWnd()
        {
            InitializeComponent();
            // Read once here. Window_Loaded and both InitialFinish handlers rely on it to pick the
            // same control.
            _bUseIE = CenterInfo.Instance.bIEPriority;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;

                long lPresenterUid = CenterInfo.Instance.lRoomPid;
                long lChannelTreamId = CenterInfo.Instance.lRoomTid;
                long lSubChannelTreamId = CenterInfo.Instance.lRoomSid;
                int iGameid = CenterInfo.Instance.iRoomGameID;

                this.floatNobleImage.InitialFinish += NobleImageInitFinish;

                string sUrlTemp = "";
                // One page is used for the IE control and another for the web view, each with a
                // test and a production address. All four templates take the anchor uid, channel
                // id, sub-channel id and game id in that order.
                if (CenterInfo.Instance.bIEPriority)
                {
                    if (BelvaTra.Kit.Config.Impl.IsInTestEnvironment())
                    {
                        sUrlTemp = string.Format(@"http://hd.live-portal.example/gzopen/reChargeLayer.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}",
                        lPresenterUid,
                        lChannelTreamId,
                        lSubChannelTreamId,
                        iGameid);
                    }
                    else
                    {
                        sUrlTemp = string.Format(@"https://hd.live-portal.example/gzopen/reChargeLayer.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}",
                            lPresenterUid,
                            lChannelTreamId,
                            lSubChannelTreamId,
                            iGameid);
                    }
                }
                else
                {
                    if (BelvaTra.Kit.Config.Impl.IsInTestEnvironment())
                    {
                        sUrlTemp = string.Format(@"http://test-hd.live-portal.example/web/guizu-new/test/index.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}",
                        lPresenterUid,
                        lChannelTreamId,
                        lSubChannelTreamId,
                        iGameid);
                    }
                    else
                    {
                        sUrlTemp = string.Format(@"https://hd.live-portal.example/web/guizu-new/index.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}",
                            lPresenterUid,
                            lChannelTreamId,
                            lSubChannelTreamId,
                            iGameid);
                    }
                }

                var sUrlRequest = CenterInfo.Instance.GetWebtokenUri(sUrlTemp);

                if (_bUseIE)
                {
                    _floatNobleIE = new BelvaTra.FloatCtrl.FloatWebBrowerCtrl();
                    _floatNobleIE.InitialFinish += floatNobleWebInitFinish;

                    this.gdWeb.Children.Add(_floatNobleIE);

                    // If GetWebtokenUri returned an empty string, the plain page URL in sUrlTemp
                    // is loaded instead.
                    if (sUrlRequest.Length > 0)
                        _floatNobleIE.Navigate(sUrlRequest);
                    else
                        _floatNobleIE.Navigate(sUrlTemp);
                }
                else
                {
                    _floatNobleWebview = new BelvaTra.FloatCtrl.FloatWebViewCtrl();
                    _floatNobleWebview.InitialFinish += floatNobleWebInitFinish;

                    this.gdWeb.Children.Add(_floatNobleWebview);

                    if (sUrlRequest.Length > 0)
                        _floatNobleWebview.Navigate(sUrlRequest);
                    else
                        _floatNobleWebview.Navigate(sUrlTemp);
                }

                // The logo comes from a pack URI into this assembly's Resources folder.
                this.floatNobleImage.SetImage(new Uri("pack://application:,,,/Zenterix.Recharge;Component/Resources/NobleWnd/logo.png"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// A left-button press starts a window drag; exceptions from DragMove are ignored.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (System.Exception excep)
            {

            }
        }//对窗口的拖拽
        
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch(System.Exception eexcep)
            {

            }
        }

        private void floatNobleWebInitFinish(object sender, System.EventArgs e)
        {
            try
            {
                _bfloatNobleWebInitFinish = true;
                // The first condition is always true here, so the check really waits on
                // _bNobleImageInitFinish. If the image is not ready yet, NobleImageInitFinish does
                // the hookup later.
                if (_bfloatNobleWebInitFinish && _bNobleImageInitFinish)
                {
                    if (_bUseIE)
                    {
                        // The owner comes from whichever web control was created, matching the
                        // branch taken in Window_Loaded.
                        this.floatNobleImage.SetOwner(_floatNobleIE.GetFloatWindow());
                    }
                    else
                    {
                        this.floatNobleImage.SetOwner(_floatNobleWebview.GetFloatWindow());
                    }
                }
            }
            catch(System.Exception excep)
            {

            }
        }

        private void NobleImageInitFinish(object sender, System.EventArgs e)
        {
            try
            {
                _bNobleImageInitFinish = true;

                // If the web control finished first, the hookup happens here. Otherwise
                // floatNobleWebInitFinish will do it.
                if (_bfloatNobleWebInitFinish && _bNobleImageInitFinish)
                {
                    if (_bUseIE)
                    {
                        this.floatNobleImage.SetOwner(_floatNobleIE.GetFloatWindow());
                    }
                    else
                    {
                        this.floatNobleImage.SetOwner(_floatNobleWebview.GetFloatWindow());
                    }
                }
                // Copies the NobleImage placeholder's size, alignments and margin to
                // floatNobleImage. This runs on every image finish, whether or not the web control
                // is ready.
                this.floatNobleImage.setCtrlSize(new System.Windows.Size(this.NobleImage.Width, this.NobleImage.Height));
                this.floatNobleImage.setCtrlVerticalAlignment(this.NobleImage.VerticalAlignment);
                this.floatNobleImage.setCtrlHorizontalAlignment(this.NobleImage.HorizontalAlignment);
                this.floatNobleImage.setCtrlMargin(this.NobleImage.Margin);
            }
            catch(System.Exception excep)
            {

            }
        }
    }
}
