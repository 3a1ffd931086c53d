/*
 * Chat list view that tracks whether the user is at the newest messages and sets the
 * GamePlayerProxy's CanGoNewMsg and IsAutoScrollEnd. The proxy is taken from DataContext on the
 * first scroll change, and that is also when _onNewMsg subscribes to NewMsgAct. Scroll changes
 * update bScrollToEndEnable. Clicking the new-message element turns auto scrolling back on.
 */
using Zenterix.CloudGame.Module.GamePlayer;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.CloudGame.Module.Live
{
    /// <summary>
    /// PublicChat.xaml 的交互逻辑
    /// </summary>
    public partial class PublicChat : UserControl
    {
        private GamePlayerProxy _vm = null;
        private bool bScrollToEndEnable = true;

        public PublicChat()
        {
            InitializeComponent();
        }

        private void _onNewMsg()
        {
            try
            {
                // A new message raises CanGoNewMsg only when the list is away from the bottom and
                // the proxy is known.
                if (!bScrollToEndEnable &&
                    _vm != null)
                {
                    _vm.CanGoNewMsg = true;
                }
            }
            catch { }
        }

        private void PublicChatList_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                //判定是否可以滚到底
                if (_vm == null)
                {
                    _vm = this.DataContext as GamePlayerProxy;
                    if (_vm == null)
                        return;

                    // _vm is assigned only here, so this subscribes once; if DataContext never
                    // holds a GamePlayerProxy, nothing subscribes.
                    _vm.NewMsgAct += _onNewMsg;
                }

                // At bottom means within 5 units of the end with a nonzero viewport, or content
                // shorter than the viewport. Example: offset 395, viewport 100, extent 500 gives
                // |395+100-500| = 5, which is not under 5, so it is false.
                bScrollToEndEnable = (Math.Abs(PublicChatList.VerticalOffset + PublicChatList.ViewportHeight - PublicChatList.ExtentHeight) < 5 && Math.Abs(PublicChatList.ViewportHeight) > 0) || PublicChatList.ExtentHeight < PublicChatList.ViewportHeight;

                if (bScrollToEndEnable)
                {
                    _vm.CanGoNewMsg = false;
                }

                // An upward scroll clears bScrollToEndEnable and IsAutoScrollEnd even when the
                // position test just passed.
                if (e.VerticalChange < 0)// 往上滚动
                {
                    bScrollToEndEnable = false;

                    if (_vm.IsAutoScrollEnd)
                    {
                        _vm.IsAutoScrollEnd = false;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 点击最新消息
        /// </summary>
        private void NewMessage_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (_vm != null)
                {
                    _vm.IsAutoScrollEnd = true;

                    _vm.CanGoNewMsg = false;
                    bScrollToEndEnable = true;
                }
            }
            catch { }
        }
    }
}
