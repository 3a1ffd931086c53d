/*
 * Shows an activity web page in a draggable window. ShowUrl binds the activity data, sizes the
 * window and a WebViewFramePanel from tH5ResourceData, navigates floatWeb to sJumpBrowserUrl and
 * shows the window. On Loaded it subscribes to the InitialFinish events of floatPanel and
 * floatWeb; two flags record which has finished. Once both have, floatPanel is owned by floatWeb's
 * float window, and the frame panel is handed to floatPanel when floatPanel finishes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.WatchFrame.RankingView;
using Zenterix.WatchFrame.RankingView.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using System.Timers;
using GalaSoft.MvvmLight.Threading;

using Zenterix.WatchFrame.RankingView.Ui;

using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using Wup;
using CommImpl = Zenterix.MessageBus.CommImpl;

namespace Zenterix.WatchFrame.RankingView.win
{
	/// <summary>
	/// WebViewWindow.xaml 的交互逻辑
	/// </summary>
    public partial class WebViewWindow : Window
    {
        /// <summary>
        /// Created with the window; ShowUrl sets its data and size, and FloatPanelInitFinish places
        /// it into floatPanel, in whichever order these happen.
        /// </summary>
        private WebViewFramePanel _frame = new WebViewFramePanel();
        /// <summary>
        /// Each flag is set only by its own handler and never cleared.
        /// </summary>
        private bool _bFloatPanelInitFinish = false;
        private bool _bWebInitFinish = false;

        //主展示控件
        public WebViewWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //模版初始化需要的窗口组建
                this.floatPanel.InitialFinish += new EventHandler(FloatPanelInitFinish);
                this.floatWeb.InitialFinish += new EventHandler(WebInitFinish);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers here, a failure while subscribing is logged rather
                // than silently dropped.
                TafLog logmsg = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(logmsg);
            }
        }

		/// <summary>
		/// 显示url，实现界面的入口
		/// </summary>
		/// <param name="diyData">活动数据，含需要显示的URl、宽度和高度</param>
		public void ShowUrl( ActivityDIYData diyData )
        {
            try
            {
				DataContext = diyData;
                _frame.SetDataContext(diyData);
				// The same size goes to window and frame, e.g. 400 by 300 for both; an invalid or
				// relative URL makes new Uri throw, so the window is not shown.
				int width = diyData.tH5ResourceData.WinWidth;
				int height = diyData.tH5ResourceData.WinHeight;
				string url = diyData.sJumpBrowserUrl;

                this.Width = width;
                this.Height = height; 
                _frame.Width = width;
                _frame.Height = height;
                
                floatWeb.Navigate(new Uri(url));
				Show();
				   
            }
            catch
            {

            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Callable from any thread, since the close is marshalled to the UI thread.
        /// </summary>
        public void CloseWebViewerWin()
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        Close();
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
            catch (Exception ex)
            { 
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void WebInitFinish(object sender, EventArgs e)
        {
            try
            {
                _bWebInitFinish = true;

                // Whichever of the two handlers runs second sets the owner; the first one finds
                // the other flag still false.
                if (_bWebInitFinish && _bFloatPanelInitFinish)
                {
                    floatPanel.SetOwner(floatWeb.GetFloatWindow());
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void FloatPanelInitFinish(object sender, EventArgs e)
        {
            try
            {
                _bFloatPanelInitFinish = true;

                if (_bWebInitFinish && _bFloatPanelInitFinish)
                {
                    floatPanel.SetOwner(floatWeb.GetFloatWindow());
                }

                // Hands over the panel whenever floatPanel finishes, whether or not the web view
                // is ready.
                floatPanel.SetPanel(_frame);

            }
            catch (Exception ex)
            {
            }
        }
    }
}
