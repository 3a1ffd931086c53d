/*
 * Runs a debounced channel search and shows or hides the scroll arrows of a horizontal tag strip.
 * Each text change restarts a 200 ms DispatcherTimer, so the search runs only after typing pauses.
 * Enter, the icon button and the timer's tick all stop the timer and call _DoSearch. _DoSearch
 * either searches channels or resets the channel list on the ManuScriptEditViewModel singleton.
 * Scrolling writes the two arrow-visibility flags on that same singleton.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views.ManuScriptEditPage
{
    /// <summary>
    /// BaseInfoPage.xaml 的交互逻辑
    /// </summary>
    public partial class BaseInfoPage : UserControl
    {
        // 使用定时器，控制频繁输入 2020-05-29
        private DispatcherTimer SearchChannelTimer;

        public BaseInfoPage()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;

            // The timer ticks on the UI thread, so _DoSearch can read the TextBox directly; a
            // burst of keystrokes yields a single search 200 ms after the last one.
            SearchChannelTimer = new DispatcherTimer();
            SearchChannelTimer.Interval = TimeSpan.FromMilliseconds(200);
            SearchChannelTimer.Tick += SearchChannelTimer_Tick;
        }

        private void SearchChannelTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each tick one-shot; without it the search would repeat every
            // 200 ms while the text sits unchanged.
            SearchChannelTimer.Stop();
            _DoSearch();
        }

        private void _DoSearch()
        {
            if (ChannelSearchTextBox == null)
            {
                return;
            }

            try
            {
                // Any non-empty text, even a single space, is searched; an emptied box restores
                // the original channel list instead of searching for nothing.
                if (ChannelSearchTextBox.Text.Length > 0)
                {
                    ManuScriptEditViewModel.Instance().SearchChannel(ChannelSearchTextBox.Text);
                }
                else
                {
                    ManuScriptEditViewModel.Instance().ResetChannelList();   // 重置原始状态
                }
            }
            catch
            {
                
            }
        }

        private void ChannelSearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    // Stopping the pending tick keeps Enter from causing a second search of the
                    // same text 200 ms later.
                    SearchChannelTimer.Stop();
                    _DoSearch();
                }
            }
            catch
            {
                
            }
        }

        private void ChannelSearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Stop followed by Start restarts the countdown from zero on every change.
            SearchChannelTimer.Stop();
            SearchChannelTimer.Start();
        }

        private void UiIconButton_Click(object sender, RoutedEventArgs e)
        {
            SearchChannelTimer.Stop();
            _DoSearch();
        }

        //设置菜单栏的左右滑
        private void ClickLeft(object sender, RoutedEventArgs e)
        {
            scrollViewContainer.PageLeft();
        }

        private void ClickRight(object sender, RoutedEventArgs e)
        {
            scrollViewContainer.PageRight();
        }

        private void TagScrollViewerChanged(object sender, ScrollChangedEventArgs e)
        {
            //ScrollViewer排版后的长度
            double visibleContentWidth = scrollViewContainer.ViewportWidth;           
            // Worked case with viewport 400 and extent 900: offset 500 hides the right arrow (500
            // + 400 = 900), and offset 100 shows it. The left arrow appears from offset 70 on and
            // stays hidden at 69. Any extent of 543 or less hides the right arrow whatever the
            // offset.
            double offSetScale = e.HorizontalOffset;
            // 已经拉到最右侧
            if (offSetScale + visibleContentWidth == scrollViewContainer.ExtentWidth || scrollViewContainer.ExtentWidth <= 543)
            {
                
                ManuScriptEditViewModel.Instance().bShowRightButton = false;
            }
            else
            {
                ManuScriptEditViewModel.Instance().bShowRightButton = true;
            }
            // 出现左侧滚动箭头
            if (offSetScale >= 70)
            {
                ManuScriptEditViewModel.Instance().bShowLeftButton = true;
            }
            else
            {
                ManuScriptEditViewModel.Instance().bShowLeftButton = false;
            }
        }
    }
}
