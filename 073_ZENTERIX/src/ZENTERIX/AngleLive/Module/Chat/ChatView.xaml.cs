/*
 * Code-behind for the chat panel, bound to the shared ChatVM singleton, which also keeps a
 * reference back to this view. It finds the ScrollViewer inside talkList by walking the visual
 * tree, caches it, and uses it to jump to the newest message and to decide whether a "show more"
 * hint is needed. Mouse-wheel handling turns vm.bAutoScrollToEnd and vm.bShowMore on or off
 * depending on scroll direction and position. Right-clicking a message border loads that message's
 * RealContent into one shared context menu, opens it and stops auto-scrolling.
 */
using Zenterix.AngleLive.Module.Chat.Model;
using Zenterix.AngleLive.Module.Chat.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.AngleLive.Module.Chat
{
    /// <summary>
    /// Interaction logic for ChatView.xaml
    /// </summary>
    public partial class ChatView : UserControl
    {
        private ChatVM vm;

        /// <summary>
        /// One menu instance, created in ChatView_Loaded and reused for every message; right-clicks
        /// that arrive while it is still null do nothing.
        /// </summary>
        private RightClickContextMenu _rightClickMenu;

        /// <summary>
        /// Cache filled by GetScrollViewer; once it is set, the visual tree is not searched again.
        /// </summary>
        internal ScrollViewer scrollViewer;

        public ChatView()
        {
            InitializeComponent();
            vm = Zenterix.AngleLive.Module.Chat.ViewModel.ChatVM.Instance;
            this.DataContext = vm;
            vm.chatView = this;
            // The context menu and its DefaultContextMenu style are set up when the control loads,
            // not in the constructor.
            this.Loaded += ChatView_Loaded;
        }

        public ScrollViewer GetScrollViewer()
        {
            try
            {
                // The tree walk runs only while nothing is cached and fewer than 10 walks have
                // thrown. _iGetCount goes up only on an exception, so a walk that just finds
                // nothing is retried on every call. After 10 exceptions this method returns null
                // for good.
                if (scrollViewer == null && _iGetCount < 10)
                {
                    // It expects talkList's first visual child to be a Border whose first child is
                    // the ScrollViewer; any other template leaves the field null, and callers then
                    // use their item-count fallbacks.
                    if (VisualTreeHelper.GetChildrenCount(talkList) > 0)
                    {
                        var border = VisualTreeHelper.GetChild(talkList, 0) as Border;
                        if (border != null)
                        {
                            scrollViewer = VisualTreeHelper.GetChild(border, 0) as ScrollViewer;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _iGetCount++;
                LogHelper.LogError(ex.Message);
            }
            return scrollViewer;
        }

        /// <summary>
        /// Number of tree walks that threw; it caps retries in GetScrollViewer and is written into
        /// the error logs.
        /// </summary>
        private int _iGetCount = 0;

        public void ScrollViewerScrollToEnd()
        {
            try
            {
                var sc = GetScrollViewer();
                if (sc != null)
                {
                    sc.ScrollToEnd();
                }
                else if (talkList != null && talkList.Items.Count > 8)
                {
                    talkList.SelectedIndex = talkList.Items.Count - 1;
                    talkList.ScrollIntoView(talkList.Items[talkList.Items.Count - 1]);
                }
                // bShowMore is cleared even when neither branch scrolled, for example with 5 items
                // and no ScrollViewer.
                vm.bShowMore = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"get scrollViewer count:{_iGetCount}, Exception Info:{ex.Message}");
            }
        }

        public bool NeedShowMore()
        {
            bool bNeedShowMore = false;
            try
            {
                var sc = GetScrollViewer();
                // With a ScrollViewer, "show more" is needed exactly when its vertical scroll bar
                // is shown. Without one, the item count is used: 9 items gives true, 8 gives
                // false. An exception also gives false.
                if (sc != null)
                {
                    bNeedShowMore = (sc.ComputedVerticalScrollBarVisibility == Visibility.Visible);
                }
                else if (talkList.Items.Count > 8)
                {
                    bNeedShowMore = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"get scrollViewer count:{_iGetCount}, Exception Info:{ex.Message}");
            }

            return bNeedShowMore;
        }

        private void ChatView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _rightClickMenu = new RightClickContextMenu();
                // If the style resource is missing, FindResource throws after the menu already
                // exists, so the menu is kept without the style.
                _rightClickMenu.Style = (Style)(this.FindResource("DefaultContextMenu"));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Border_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Border border = sender as Border;
                if (border == null)
                    return;

                // The border's Tag must hold the BaseMsgItem; its RealContent becomes the text the
                // menu's copy item puts on the clipboard.
                var data = border.Tag as BaseMsgItem;
                if (data == null)
                    return;

                if (_rightClickMenu != null)
                {
                    _rightClickMenu.Initialize(data.RealContent);
                    border.ContextMenu = _rightClickMenu;
                    border.ContextMenu.IsOpen = true;
                    // Auto-scroll is turned off, so the list stops following new messages while
                    // the menu is in use.
                    vm.bAutoScrollToEnd = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        private void GetGiftUserNickTextIconButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void talkList_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                var sc = GetScrollViewer();
                if (e == null || sc == null)
                {
                    return;
                }

                // Wheel up (positive Delta) on a list that can scroll stops auto-scroll and shows
                // the "more" hint. Wheel down that starts at the bottom (VerticalOffset >=
                // ScrollableHeight, read before this Preview step is applied) resumes it. Other
                // cases leave both flags unchanged.
                if (e.Delta > 0 && sc.ScrollableHeight > 0)
                {
                    vm.bAutoScrollToEnd = false;
                    vm.bShowMore = true;
                }
                else if (e.Delta < 0 && sc.VerticalOffset >= sc.ScrollableHeight)
                {
                    vm.bAutoScrollToEnd = true;
                    vm.bShowMore = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void moreMessage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Clicking the "more messages" hint turns auto-scroll back on;
                // ScrollViewerScrollToEnd then also clears bShowMore.
                vm.bAutoScrollToEnd = true;
                ScrollViewerScrollToEnd();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
