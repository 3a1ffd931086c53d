/*
 * Implements the chat panel's code-behind. It is bound to the shared ChatViewModel singleton and
 * keeps the message list pinned to the newest entry until the user scrolls up or clicks a
 * nickname. Once that happens, vm.bShowMore raises a "more messages" prompt until following
 * resumes. The constructor wires vm.ActScrollToEnd to TalkScrollToEnd and creates the context menu
 * and activity manager. It also subscribes to ActivityPanelHeightInfo messages on UIDispatcher so
 * the VIP row sits below the activity panel. Nickname clicks post ShowUserInfoTip messages back
 * through UIDispatcher and pause auto-follow.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Zenterix.Converter.Interface;
using Zenterix.RoomInteractive.Activity;
using Zenterix.RoomInteractive.Ui;
using Zenterix.RoomInteractive.UserInfo;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.RoomInteractive.Chat
{
    /// <summary>
    /// ChatView.xaml 的交互逻辑
    /// </summary>
    public partial class ChatView : UserControl
    {
        /// <summary>
        /// Points at ChatViewModel.Instance, so bAutoScrollToEnd and bShowMore are shared with
        /// every other user of that singleton.
        /// </summary>
        private readonly ChatViewModel vm;


        /// <summary>
        /// 聊天消息自适应滚动条
        /// </summary>
        private ScrollViewer scrollViewer;

        /// <summary>
        /// A single menu is reused for every message; the right-click handler reinitializes it with
        /// that message's text before attaching it.
        /// </summary>
        RightClickContextMenu  rightClickMenu;

        //活动管理类
        ActivityMangerFunc activityMgr = null;
        /// <summary>
        /// Order matters here: vm must be assigned before Init, because Init hands the activity
        /// manager to vm.
        /// </summary>
        public ChatView()
        {
            InitializeComponent();

            // 设置数据上下文
            DataContext = vm = ChatViewModel.Instance;
            // 监听Loaded事件
            Loaded += ChatView_Loaded;

            //回调
            vm.ActScrollToEnd = TalkScrollToEnd;

            //初始化头像,加载点击事件，必须先初始化
            Zenterix.RoomInteractive.UserInfo.MgrImpl.Instance(this);

            Init();
            InitAction();
        }

        /// <summary>
        /// Registers a handler keyed by the type-name string of ActivityPanelHeightInfo. The
        /// message may arrive off the UI thread, so the margin change is marshalled through
        /// InvokeOnUIAsync.
        /// </summary>
        private void InitAction()
        {
            //根据活动panel回调距离顶部的位置
            UIDispatcher.Instance.Register(typeof(MsgBus.UPBusiness.ActivityPanelHeightInfo).ToString(), (object obj) =>
            {
                try
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        MsgBus.UPBusiness.ActivityPanelHeightInfo mActivityPanelHeightInfo = obj as MsgBus.UPBusiness.ActivityPanelHeightInfo;
                        if (mActivityPanelHeightInfo != null)
                        {
                            //显示顶部贵族消息
                            if (mActivityPanelHeightInfo.iActivityPanelHeight > 0)
                            {
                                // Example: a panel height of 40 gives a top margin of 41, one
                                // pixel below the panel; a height of 0 or less resets the margin
                                // to 0.
                                int iParentPanelPosition = mActivityPanelHeightInfo.iActivityPanelHeight + 1;
                                VipChatInTop.Margin = new System.Windows.Thickness(0, iParentPanelPosition, 0, 0);
                            }
                            else
                            {
                                VipChatInTop.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                            }

                        }
                    });
                }
                catch { }
                return;
            }, null);
        }
        /// <summary>
        /// listBox 中 ScrollViewer 初始化获取方式 ui 加载完成后方可直接用，否则为 null
        /// 暂用该方法获取
        /// </summary>
        private void CheckGetScrollView()
        {
            try
            {
                // Before the ListBox template is applied, GetChild throws and the catch leaves
                // scrollViewer null. The lookup is then retried on the next wheel event, and once
                // found the viewer is cached.
                if (scrollViewer == null)
                {
                    if (VisualTreeHelper.GetChild(talkList, 0) is Border border)
                        scrollViewer = VisualTreeHelper.GetChild(border, 0) as ScrollViewer;
                }
            }
            catch { }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            try
            {
                // activityMgr is guarded so only one is ever created and passed to vm, while the
                // menu is rebuilt on each call.
                rightClickMenu = new RightClickContextMenu();
                //1.在加载时设定 标识，在切换房间时会加载新的控件，会重新load,此类在最上层，并不会重新加载
                //2.在消息处理类中初始化会堆栈内存溢出，故此处初始化
                if (activityMgr == null)
                {
                    activityMgr = new ActivityMangerFunc(avtivityLayout);
                    vm.SetActivityManger(activityMgr);
                }
            }
            catch { }
        }

        /// <summary>
        /// 初始化控件加载后的 style 此方式为获取 Resource 中的 style
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChatView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // If FindResource finds no "DefaultContextMenu" it throws, and the catch then also
                // skips both mini-program layout initializations below.
                Logging.Impl.Info("Enter");

                //设置右键菜单Style
                rightClickMenu.Style = (Style)FindResource("DefaultContextMenu");
                MiniProgramChatViewL0.InitalizeLayoutView(0);
                MiniProgramChatViewL100.InitalizeLayoutView(100);
            }
            catch {  }
        }

        /// <summary>
        /// 自动跟踪
        /// </summary>
        /// <param name="bScroll"></param>
        private void HandleNickAutoScollChanged(bool bScroll)
        {
            // A false argument means stop following. With fewer than 10 items the call returns
            // without changing anything, so short lists keep auto-scroll and never show the
            // prompt. Example: 7 items leave both flags as they are, while 12 items set bShowMore
            // true and bAutoScrollToEnd false. A true argument only turns following on and leaves
            // bShowMore unchanged.
            if (!bScroll)
            {
                //解决初始化问题，20条全部显示，不显示更多条数按钮
                if (talkList.Items.Count < 10)
                {
                    return;
                }
                vm.bShowMore = true;
            }
            vm.bAutoScrollToEnd = bScroll;
        }


        /// <summary>
        /// 定位底部
        /// </summary>
        public void TalkScrollToEnd()
        {
            try
            {
                // Called by the view model through ActScrollToEnd. Nothing happens with 8 or fewer
                // items. Above that, when following it selects and scrolls to the last item;
                // otherwise it raises the prompt so the user sees new messages arrived.
                if (vm.bAutoScrollToEnd)
                {
                    if (talkList != null && talkList.Items.Count > 8)
                    {
                        talkList.SelectedIndex = talkList.Items.Count - 1;

                        talkList.ScrollIntoView(talkList.Items[talkList.Items.Count - 1]);
                    }
              
                }
                else
                {
                    if (talkList != null && talkList.Items.Count > 8)
                    {
                        vm.bShowMore = true;
                    }
                }

            }
            catch (System.Exception)
            {
 
            }
        }

        /// <summary>
        /// 滚轮滚动监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void talkList_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {

            try
            {
                // PreviewMouseWheel tunnels before the ScrollViewer moves, so the offsets checked
                // here are from before this wheel step.
                CheckGetScrollView();//获取 ListBox 中的 ScrollViewer
                if (e == null || scrollViewer == null)
                    return;

                // Wheel-up with scrollable content stops following. Wheel-down only resumes
                // following once the offset has already reached the bottom, and wheel-down
                // mid-list changes nothing.
                if (e.Delta > 0 && scrollViewer.ScrollableHeight > 0)//如果大于0有滚动条，向上滚动
                {
                    vm.bAutoScrollToEnd = false;
                    vm.bShowMore = true;
                }
                else if (e.Delta < 0 && scrollViewer.VerticalOffset >= scrollViewer.ScrollableHeight)//到底部。不需要跟踪底部
                {
                    vm.bAutoScrollToEnd = true;
                    vm.bShowMore = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the shared menu for a message border; non-Border senders, non-PublicMessage tags
        /// and empty content are ignored.
        /// </summary>
        private void Border_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (sender is not Border border)
                {
                    return;
                }
                if (border.Tag is not PublicMessage publicMessage)
                {
                    return;
                }
                if (publicMessage.RealContent == "")
                {
                    return;
                }
                    
                if (rightClickMenu != null)
                {
                    rightClickMenu.Initialize(publicMessage.RealContent);
                    border.ContextMenu = rightClickMenu;
                    border.ContextMenu.IsOpen = true;
                }
                // Following is paused so new messages don't scroll the list away while the menu is
                // open.
                vm.bAutoScrollToEnd = false;
            }
            catch { }
        }
        /// <summary>
        /// 聊天内容_昵称用户展示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChatNickButtonText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is not ButtonText button)
                    return;
                if (button.Tag is not PublicMessage pMsg)
                    return;
                // No tip is shown for uid 0, the current user or the room's pid.
                if (pMsg.Uid == 0 || pMsg.Uid == MsgBus.CenterInfo.Instance.UserId(false).lUid
                    || pMsg.Uid == MsgBus.CenterInfo.Instance.lRoomPid)
                    return;
                // Pauses following (when at least 10 items exist) so the tip's target row stays in
                // view.
                HandleNickAutoScollChanged(false);
                MsgBus.UPBusiness.ShowUserInfoTip info = new MsgBus.UPBusiness.ShowUserInfoTip
                {
                    lUserId = pMsg.Uid
                };
                // sUserSpeak is filled only for talk and noble-entry messages; other kinds post
                // the tip without it.
                if (pMsg.kMsgKind == PublicMessage.MsgKind.IsTalk)
                {
                    info.sUserSpeak = pMsg.RealContent;
                }else if (pMsg.kMsgKind == PublicMessage.MsgKind.IsNobleEnter)
                {
                    info.sUserSpeak = "贵族进场";
                }
                UIDispatcher.Instance.PostMessage(info);
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// 礼物消息_送礼用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GiftNickTextIconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is not ButtonText button)
                    return;
                if (button.Tag is not PublicMessage pMsg)
                    return;
                // Same sender guard as the chat nickname handler.
                if (pMsg.Uid == 0 || pMsg.Uid == MsgBus.CenterInfo.Instance.UserId(false).lUid
                    || pMsg.Uid == MsgBus.CenterInfo.Instance.lRoomPid)
                    return;
                HandleNickAutoScollChanged(false);
                MsgBus.UPBusiness.ShowUserInfoTip info = new MsgBus.UPBusiness.ShowUserInfoTip
                {
                    lUserId = pMsg.Uid
                };
                if (pMsg.kMsgKind == PublicMessage.MsgKind.IsGift)
                {
                    // Example: a message with PropCount 3 yields the looked-up prop name followed
                    // by "x3" inside the gift text.
                    info.sUserSpeak = $"送礼消息({PropertyImpl.GetPropName(pMsg.PropId)}x{pMsg.PropCount})";
                }else if (pMsg.kMsgKind == PublicMessage.MsgKind.IsNewNoble)
                {
                    if (pMsg.bIsRenew)
                    {
                        info.sUserSpeak = $"开通{pMsg.Noble.sName}";
                    }
                    else
                    {
                        info.sUserSpeak = $"续费{pMsg.Noble.sName}x{pMsg.Noble.iMonths}";
                    }
                }
                
                UIDispatcher.Instance.PostMessage(info);
            }
            catch (System.Exception)
            {
         
            }
        }

        /// <summary>
        /// Opens the user tip for the gift recipient (GetGiftUid) rather than the sender.
        /// </summary>
        private void GetGiftUserNickTextIconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is not ButtonText button)
                    return;
                if (button.Tag is not PublicMessage pMsg)
                    return;
                if (pMsg.GetGiftUid == 0 || pMsg.GetGiftUid == MsgBus.CenterInfo.Instance.UserId(false).lUid
                    || pMsg.Uid == MsgBus.CenterInfo.Instance.lRoomPid)
                    return;
                HandleNickAutoScollChanged(false);
                MsgBus.UPBusiness.ShowUserInfoTip info = new MsgBus.UPBusiness.ShowUserInfoTip
                {
                    lUserId = pMsg.GetGiftUid
                };
                UIDispatcher.Instance.PostMessage(info);
                  
            }
            catch (System.Exception)
            {
          
            }
        }

        /// <summary>
        /// 更多消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moreMessage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Only sets flags: following resumes and the prompt hides, and the actual scroll
                // happens on the next TalkScrollToEnd call.
                vm.bAutoScrollToEnd = true;
                vm.bShowMore = false;//关闭更多消息展示

            }
            catch { }

        }



    }
}
