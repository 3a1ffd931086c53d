/*
 * Hosts the live-room list for a game and wires it to the shared LivesVM. On construction it
 * subscribes to EnterLives messages and to the view model's scroll-to-top and guru-layout actions.
 * An EnterLives message resets the list and requests the first page for the named game. Scrolling
 * to the bottom asks for more items, and resizing recomputes how many items fit on a page.
 * Clicking an item switches to that room, and pagination buttons select a page.
 */
using BelvaTra.Dispatcher;
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPWork;
using BelvaTra.UILibrary.UI;
using Zenterix.LivesModel.ViewModel;
using Zenterix.LivesModel.Model;
using Zenterix.JiaoYou.OrderModule;

namespace Zenterix.LivesModel
{
    /// <summary>
    /// LivesView.xaml 的交互逻辑
    /// </summary>
    public partial class LivesView : UserControl
    {
        /// <summary>
        /// Makes sure the guru list layout is created at most once per view.
        /// </summary>
        bool bLoadGuruListView = false;

        public LivesView()
        {
            InitializeComponent();
            UseLayoutRounding = true;
            this.DataContext = LivesVM.VM;
            InitActions();
        }

        #region 初始化
        private void InitActions()
        {
            try
            {
                // Messages are routed by the EnterLives type's full name, so senders must publish
                // under that same key.
                UIDispatcher.Instance.Register(typeof(EnterLives).ToString(), OnCallEnterLives, null);
                // Subscribed with +=, so each constructed view adds its own handlers to the shared
                // view model.
                LivesVM.VM.ActScrollToHome += OnActionScrollToHome;
                LivesVM.VM.ActCheckLoadGuruListView += DoCheckLoadGuruListView;
            }
            catch
            {
            }
        }
        #endregion 初始化

        #region 事附处理
        private void OnActionScrollToHome()
        {
            try
            {
                // The action may be raised off the UI thread, so the scroll is posted to the
                // dispatcher.
                DispatcherHelper.InvokeOnUIAsync(new Action(() =>
                {
                    scrViewer.ScrollToHome();
                    return;
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// 接收界面间跳转
        /// </summary>
        /// <param name="obj"></param>
        private void OnCallEnterLives(object obj)
        {
            try
            {
                EnterLives enter = obj as EnterLives;
                if (enter != null)
                {
                    // Items are cleared before the game name is set, and the first page is then
                    // requested with an empty tag and accompany true.
                    LivesVM.VM.ResetAllItems();
                    LivesVM.VM.sGameName = enter.sGameName;
                    LivesVM.VM.ReqLivingItem(enter.iGameId, 0, "", true);
                }
            }
            catch
            {
            }
        }
        #endregion 事附处理

        #region 界面事件
        /// <summary>
        /// 到滚动低部时显示更多
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer scrollViewer = sender as ScrollViewer;
                if (scrollViewer != null)
                {
                    // Both non-zero checks stop a list that has nothing to scroll, or that sits at
                    // the top, from counting as the bottom.
                    if (scrollViewer.VerticalOffset != 0 && scrollViewer.ScrollableHeight != 0)
                    {
                        // Exact equality: loading more happens only when the offset lands
                        // precisely on the scrollable height.
                        if (scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight)
                        {
                            LivesVM.VM.InscreaseLiving();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 单击item
        /// </summary>
        private void OnLiveClick(object sender, RoutedEventArgs e)
        {
            // Unlike the other handlers there is no try here, so a sender that is not a
            // FrameworkElement would throw.
            LivingItem livingItem = (sender as FrameworkElement).Tag as LivingItem;
            if (livingItem != null)
            {
                DispatcherProxy.SwitchRoom(true, livingItem.lPid, livingItem.sNick, livingItem.sAvatarUrl, livingItem.sLiveDesc, 0, "");
            }
        }


        private void OnPaginationClick(object sender, RoutedEventArgs e)
        {
            Control item = e.OriginalSource as Control;
            if (item != null)
            {
                // Button tags hold 1-based page numbers; the view model expects 0-based, so "3"
                // becomes page 2.
                int page = int.Parse(item.Tag.ToString()) - 1;
                LivesVM.VM.SwitchToPage(page);
            }
        }
        #endregion 界面事件

        #region 界面绘制事件
        /// <summary>
        /// 根据大小动态改变每页显示数量
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                int w = (int)RootGrid.ActualWidth;
                int h = (int)RootGrid.ActualHeight;
                // Assumes items of about 266 by 210 pixels; for example, 800 by 450 gives 3
                // columns and 2 rows, so 3*2+2 = 8 items per page.
                int col = w / 266;
                int row = h / 210;
                int one_page = col * row + 2;
                LivesVM.VM.iOnePageShowCount = one_page;
                LivesVM.VM.AdjustListShowCount();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 加载"平台导师"小布局界面
        /// </summary>
        private void DoCheckLoadGuruListView()
        {
            try
            {
                if (bLoadGuruListView)
                {
                    return;
                }
                // Builds the guru layout into GuruItemsLayout; the flag is set only after the call
                // succeeds, so a failure allows a retry.
                OrderImpl.CreateGuruListView(this.GuruItemsLayout, scrViewer);
                bLoadGuruListView = true;
            }
            catch
            {
            }
        }
        #endregion 界面绘制事件
    }
}
