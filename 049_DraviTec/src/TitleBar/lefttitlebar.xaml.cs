/*
 * Title-bar control with window buttons, a menu popup and a search box that widens when clicked
 * and opens a search popup. Once loaded, it finds its MainWindow, routes that window's close and
 * minimize buttons to its own handlers, and registers UIDispatcher handlers that close the popup
 * or fill in the search text. Searches are posted as SearchGame messages. An empty box falls back
 * to a fixed default keyword, which is also written into the box.
 */
using System.Windows;
using BelvaTra.UILibrary.Wnd;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using BelvaTra.Dispatcher;
using CP.MainFrame.Module.Public.Model;
using System;
using System.Windows.Input;
using CP.MsgMgr.Utility;
using CP.MsgMgr;

namespace DraviTec.TitleBar
{
    /// <summary>
    /// LeftTitleBar.xaml 的交互逻辑
    /// </summary>
    public partial class LeftTitleBar : UserControl
    {
        /// <summary>
        /// Set in LeftTitleBar_Loaded. It stays null when the control is not hosted in a
        /// MainWindow, and then none of the window or popup wiring is done.
        /// </summary>
        MainWindow mainWnd;

        /// <summary>
        /// Search box widths: the expanded width is applied on click, and the collapsed width is
        /// restored when the popup closes while the text is empty.
        /// </summary>
        const int iExpandWidth = 472;
        const int iCollapsedWidth = 210;
        public LeftTitleBar()
        {
            InitializeComponent();
            Loaded += LeftTitleBar_Loaded;
        }

        private void LeftTitleBar_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Window.GetWindow needs the control to be inside a window's tree, which is why
                // this runs on Loaded and not in the constructor.
                mainWnd = System.Windows.Window.GetWindow(this) as MainWindow;
                if (mainWnd != null)
                {
                    mainWnd.CloseButton.Click += OnClickWndClose;
                    mainWnd.MinimizeButton.Click += OnClickWndMini;
                    // A popup does not move with its owner window, so moving the window closes it.
                    mainWnd.LocationChanged += (object o, EventArgs args) =>
                    {
                        if (SearchPopup.IsOpen)
                        {
                            SearchPopup.IsOpen = false;
                        }
                    };
                    // The box shrinks back only when it holds no text. Clearing focus first means
                    // it no longer holds keyboard focus once collapsed.
                    SearchPopup.Closed += (object o, EventArgs args) =>
                    {
                        if (!string.IsNullOrEmpty(TextSearch.Text))
                        {
                            return;
                        }
                        Keyboard.ClearFocus();
                        DoubleAnimation iSearchWidthAni = new DoubleAnimation(iCollapsedWidth, new Duration(TimeSpan.FromMilliseconds(500)));
                        SearchCtr.BeginAnimation(WidthProperty, iSearchWidthAni);
                    };
                    // Handlers are keyed by the message's full type name, and the type check
                    // inside ignores any other payload sent under that key.
                    UIDispatcher.Instance.Register(typeof(CloseSearchPopup).ToString(), (object o) =>
                    {
                        if (o is CloseSearchPopup)
                        {
                            SearchPopup.IsOpen = false;
                        }
                    });

                    UIDispatcher.Instance.Register(typeof(ClickHistoryItem).ToString(), (object o) =>
                    {
                        if (o is ClickHistoryItem confirm)
                        {
                            // Setting the text raises OnSearchTextChanged, which opens the search
                            // popup if it is closed.
                            this.TextSearch.Text = confirm.sKey;
                        }
                    });
                }
            }
            catch { }
        }
        private void OnClickFeedback(object sender, RoutedEventArgs e)
        {
            UIDispatcher.Instance.PostMessage(new CP.MsgMgr.UIWork.ShowFeedbackReq());
        }
        private void OnClickMenu(object sender, RoutedEventArgs e)
        {
            // The same button toggles the menu popup open and closed.
            MenuPopup.IsOpen = !MenuPopup.IsOpen;
        }
        private void OnClickWndMini(object sender, RoutedEventArgs e)
        {
            try
            {
                mainWnd.WindowState = WindowState.Minimized;
            }
            catch { }
        }
        private void OnClickWndClose(object sender, RoutedEventArgs e)
        {
            try
            {
                mainWnd?.Close();
            }
            catch { }
        }
        private void OnClickRetMain(object sender, RoutedEventArgs e)
        {
            UIDispatcher.Instance.PostMessage(new ShowGameDetail());
        }
        private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // Any change to the text, including one made in code, opens the popup.
            if (!SearchPopup.IsOpen)
            {
                SearchPopup.IsOpen = true;
            }
        }
        /// <summary>
        /// Posts the same request as pressing Enter in OnSearchTextKeyDown.
        /// </summary>
        private void OnClickSearch(object sender, RoutedEventArgs e)
        {
            string sText = TextSearch.Text;
            // An empty box is filled with the default keyword first, so the box shows what was
            // searched for.
            if(string.IsNullOrEmpty(sText))
            {
                sText = "英雄联盟";
                TextSearch.Text = sText;
            }
            UIDispatcher.Instance.PostMessage(new SearchGame
            {
                sKey = sText
            });
        }
        private void OnSearchTextKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {

                string sText = TextSearch.Text;
                if (string.IsNullOrEmpty(sText))
                {
                    sText = "英雄联盟";
                    TextSearch.Text = sText;
                }
                UIDispatcher.Instance.PostMessage(new SearchGame
                {
                    sKey = sText
                });
            }
        }
        /// <summary>
        /// The box expands over 750 ms with a circular ease, and the popup opens only after the
        /// animation completes. BeginAnimation replaces any running width animation, such as the
        /// 500 ms collapse.
        /// </summary>
        private void OnSearchTextLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DoubleAnimation iSearchWidthAni = new DoubleAnimation(iExpandWidth, new Duration(TimeSpan.FromMilliseconds(750)));
            iSearchWidthAni.Completed += (object s, EventArgs a) =>
            {
                SearchPopup.IsOpen = true;
            };
            iSearchWidthAni.EasingFunction = new CircleEase { EasingMode = EasingMode.EaseInOut }; ;
            SearchCtr.BeginAnimation(WidthProperty, iSearchWidthAni);
            // Reports each search-box click along with the current user's lUid, formatted as a
            // string.
            WelritoReport.SendWithParams("usr/click/search/client", new ReportOnlyUidRC()
            {
                uid = $"{CenterInfo.Instance.UserId(false).lUid}"
            },"搜索框点击用户数");
        }
    }
}
