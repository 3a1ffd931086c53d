/*
 * Hosts the message and contacts tabs and a search box. On Loaded it installs two callbacks on
 * IMVM.Instance so view-model code can check a tab's radio button; both callbacks marshal the
 * change to the UI dispatcher. Typing non-empty text opens the search popup and starts a 500 ms
 * DispatcherTimer. The timer's tick stops it and calls ReqSearch with the text current at that
 * moment. Enter and the search button also search at once, and losing focus stops the timer.
 */
using ZENROLIX.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;


namespace ZENROLIX.View
{
    /// <summary>
    /// ChatTabView.xaml 的交互逻辑
    /// </summary>
    public partial class ChatTabView : UserControl
    {
        /// <summary>
        /// Delayed-search timer: created in the constructor, started by Search_KeyUp and
        /// Search_Click, and stopped by its own tick and by Search_LostFocus.
        /// </summary>
        DispatcherTimer _searchTimer = null;
        public ChatTabView()
        {
            InitializeComponent();
            //设置计时器
            _searchTimer = new DispatcherTimer();
            _searchTimer.Interval = TimeSpan.FromMilliseconds(500);
            _searchTimer.Tick += SearchTimer_Tick;

            // The callbacks are set on Loaded rather than in the constructor, so the radio buttons
            // exist when they run. Each load overwrites whatever handlers IMVM.Instance held
            // before.
            this.Loaded += (s, e) =>
            {
                //消息Tab切换
                IMVM.Instance.TabMsgClick = (obj) =>
                {
                    try
                    {
                        // InvokeAsync lets the view model raise this from any thread, while the
                        // radio button is touched only on the UI thread.
                        Application.Current.Dispatcher.InvokeAsync(() =>
                        {
                            // Comparing string forms accepts either the enum value or its name;
                            // any other value leaves the tab unchanged.
                            if (obj.ToString() == IMVM.TabMode.TM_Msg.ToString())
                                radioMsg.IsChecked = true;

                        });
                    }
                    catch
                    {
                    }
                };
                //好友Tab切换
                IMVM.Instance.TabContactsClick = (obj) =>
                {
                    try
                    {
                        Application.Current.Dispatcher.InvokeAsync(() =>
                        {

                            if (obj.ToString() == IMVM.TabMode.TM_Contacts.ToString())
                                radioContacts.IsChecked = true;
                        });
                    }
                    catch
                    {
                    }
                };
            };

            //SnapsToDevicePixels 元素是否采用最适于显示的矢量呈现措施。 
            //UseLayoutRounding 渲染时是否使控件边界与设备像素对齐

            this.UseLayoutRounding = true;
        }

        private void Search_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter with non-empty text searches immediately. Execution then continues below,
                // so the timer also starts and searches again after 500 ms.
                if (Key.Enter == e.Key && tbSearch.Text != "")
                {
                    IMVM.Instance.ReqSearch(tbSearch.Text, false);
                }

                // Empty text only closes the popup; it does not start the timer and does not stop
                // one already running.
                if (tbSearch.Text != "")
                {
                    _searchTimer.Start();
                    Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        searchPopup.IsOpen = true;
                    });
                }
                else
                {
                    Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        searchPopup.IsOpen = false;
                    });
                }
            }
            catch
            { }
        }

        private void Search_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // On focus, the popup reopens only when text is already present.
                if (tbSearch.Text != "")
                {
                    Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        searchPopup.IsOpen = true;
                    });
                }
            }
            catch
            { }
        }

        private void SearchTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first means each start of the timer yields one search.
                _searchTimer.Stop();
                IMVM.Instance.ReqSearch(tbSearch.Text, false);
            }
            catch
            {
            }
        }

        private void Search_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Guards against the timer not being created.
                if (_searchTimer != null)
                    _searchTimer.Stop();
            }
            catch
            {
            }
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            // Same effect as pressing Enter: an immediate search, then one more from the timer 500
            // ms later.
            if (tbSearch.Text != "")
            {
                IMVM.Instance.ReqSearch(tbSearch.Text, false);
                _searchTimer.Start();
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    searchPopup.IsOpen = true;
                });
            }
            else
            {
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    searchPopup.IsOpen = false;
                });
            }
        }
        /// <summary>
        /// 侧边栏选中项
        /// </summary>
        /// <param name="iType">2:关注  1:订阅</param>
        /// <param name="bCheck">true:选中  false:未选中</param>
        /// <param name="bIsSubsribed">是否已关注(true:已关注) 用与判断是否执行设置配置文件</param>
        public void TabSubMsgViewSelectItem(long iType,bool bCheck,bool bIsSubsribed)
        {
            // Does nothing if the TabSubMsgView element is null; otherwise passes all three
            // arguments through unchanged.
            TabSubMsgView?.setRadioBtnCheckState(iType,bCheck, bIsSubsribed);
        }
    }
}
