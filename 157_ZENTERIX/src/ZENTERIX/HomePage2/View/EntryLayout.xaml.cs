/*
 * Code-behind for the home page layout, bound to the shared HomePageVM singleton. The constructor
 * registers this view as the view model's pageEntry and adds an element made by a plugin to
 * FaceEntry. Size, scroll and visibility events become view model state: card dimensions, the
 * furthest scroll offset, report timer restarts, and a one-time deferred refresh. A small-card
 * click posts an EnterWatch message for live cards or opens a web link for promotion cards,
 * sending a report event in both cases. While gdBigCardCover is visible, its opacity pulses
 * through the storyboard field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.MsgBus;
using VelreNex.SolvoVo;
using Zenterix.HomePage2.Model;
using Zenterix.HomePage2.ViewModel;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using System.Net.Http;
using Wup.Jce;
using Newtonsoft.Json;
using BelvaTra.Login;
using BelvaTra.Report;
using System.Diagnostics;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace Zenterix.HomePage2.View
{
    /// <summary>
    /// EntryLayout.xaml 的交互逻辑
    /// </summary>
    public partial class EntryLayout : UserControl
    {
        private HomePageVM vm;
        /// <summary>
        /// Set the first time the page becomes visible, so the deferred start-up refresh is tried
        /// at most once.
        /// </summary>
        private bool bAutoStartFlag;
        /// <summary>
        /// Minimum slot width used to work out how many cards fit in a row. CardNoCoverHeight is
        /// the fixed part added under each card's 16:9 cover.
        /// </summary>
        public const double DefaultCardWidth = 233.0;
        public const double CardNoCoverHeight = 50.0;
        public EntryLayout()
        {
            InitializeComponent();
            // Every instance shares the singleton's state, and pageEntry points to the most
            // recently built layout.
            vm = HomePageVM.Instance;
            vm.pageEntry = this;
            this.DataContext = vm;
            vm?.UpdateUIByFetchState();
            this.SizeChanged += EntryLayout_SizeChanged;
            LoadFaceEntry();
        }

        private void LoadFaceEntry()
        {
            try
            {
                // A null plugin, a null element or an exception is only logged, which leaves
                // FaceEntry empty.
                var plugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                if (plugin == null)
                {
                    LogHelper.LogError($"load Zenterix.Advertise dll fail.");
                    return;
                }

                var query = new Dictionary<string, object>();
                query["FaceAdvertiseView"] = 4;
                // The element is requested with a null first argument and a query whose single
                // key, FaceAdvertiseView, is set to 4.
                var face = plugin.CreateElement(null, query);
                if (face == null)
                {
                    LogHelper.LogError($"create face entry fail.");
                    return;
                }

                FaceEntry.Children.Add(face);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"{ex.Message}");
            }
        }
        private Storyboard storyboard = new Storyboard();
        #region UI ui事件
        private void EntryLayout_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Stores the time in milliseconds: a tick is 100 ns, so dividing by 10000 converts
            // ticks to ms.
            vm.lSizeChangeTick = DateTime.Now.Ticks / 10000;
        }
        private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Everything below depends only on width, so a change in height alone returns
                // early.
                if (e.NewSize.Width == e.PreviousSize.Width)
                {
                    return;
                }

                double iFixWid = e.NewSize.Width;
                if (iFixWid < 1.0)
                {
                    LogHelper.LogError($"itemControl width < 1");
                    return;
                }

                double leftRight = vm.CardMargin.Left + vm.CardMargin.Right;
                double topBottom = vm.CardMargin.Top + vm.CardMargin.Bottom;
                // Despite its name, this counts cards per row. Example: width 1000 with left+right
                // margin 10 and top+bottom 10 gives floor(1000/243) = 4. Max keeps it at least 1
                // when the width is narrower than one slot.
                double rows = Math.Max(1.0, Math.Floor(iFixWid / (DefaultCardWidth + leftRight)));
                // Continuing the example: CardWidth = 250, and CardHeight = (250 - 10) * 9/16 + 10
                // + 50 = 195.
                vm.CardWidth = iFixWid / rows;
                vm.CardHeight = (vm.CardWidth - leftRight) * 9.0 / 16.0 + topBottom + CardNoCoverHeight;//卡片高度

                // The big card spans three columns and two rows (750 x 390 in the example), and
                // CardControl1 is given the same height.
                BigCard.Width = vm.CardWidth * 3;
                BigCard.Height = vm.CardHeight * 2;
                CardControl1.Height = BigCard.Height;
                vm.iOneRowCount = (int)rows;
                // Both adjustments run after iOneRowCount is updated, so they see the new row
                // count.
                vm.AdjustListType();
                vm.AdjustPageHeight();
            }
            catch
            {

            }
        }
        #endregion

        //---------------------------------------滚动条处理---------------------------------------------
        #region 滚动条处理
        private void scrViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer scrv = sender as ScrollViewer;
                if (scrv == null || vm == null)
                {
                    return;
                }
                // Forwards the viewer itself, then keeps the deepest vertical offset reached,
                // truncated to an int, and restarts the report timer.
                vm.OnEntryScrollOffsetChange(scrv);
                vm.iEverScorlledOffset = Math.Max(vm.iEverScorlledOffset, (int)scrv.VerticalOffset);
                vm.StartReportTimer();
            }
            catch
            {

            }
        }
        #endregion
        //---------------------------------------数据上报---------------------------------------------
        #region 数据上报
        private void RootGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                vm.bPageVisible = (bool)e.NewValue;
                // bAutoStartFlag is set even when bStartHide is false, so the refresh is never
                // tried on a later show.
                if (vm.bPageVisible && !bAutoStartFlag)
                {//优化启动耗时
                    bAutoStartFlag = true;
                    if (vm.bStartHide)
                    {
                        // First argument false here, whereas the refresh button passes true;
                        // autoplay follows the stored bStartAutoPlay flag.
                        vm.CheckRefreshLiveList(false, vm.bStartAutoPlay);
                    }
                }
            }
            catch
            {

            }
        }
        #endregion
        //---------------------------------------小卡片鼠标点击 进直播间处理---------------------------------------------
        #region 小卡片鼠标点击 进直播间处理
        private void LiveCardShowControl_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                // Card data comes from the control's Tag, not from its DataContext. Types other
                // than live and promotion cards are ignored.
                if (sender is LiveCardShowControl)
                {
                    LiveCardShowControl liveControl = sender as LiveCardShowControl;
                    if (liveControl.Tag == null)
                        return;
                    CardInfoItem cardInfo = liveControl.Tag as CardInfoItem;
                    if (cardInfo == null)
                    {
                        return;
                    }
                    if (cardInfo.eCardType == CardViewType.kLiveCard)//直播
                    {
                        // Live cards without a positive presenter id do nothing: no navigation and
                        // no report.
                        if (cardInfo.lPresenterId <= 0)
                        {
                            return;
                        }
                        BelvaTra.MsgBus.MsgService.PostMsg(new EnterWatch()
                        {
                            bEnter = true,
                            lPid = cardInfo.lPresenterId,
                            sNick = cardInfo.sNick,
                            BusinessName = "首页小卡",
                            sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.FromStart, cardInfo.lPresenterId, "", "home page to live room")
                        });

                        //数据上报
                        List<Tuple<string, string>> arrProperty = vm.GetLiveCardReportPropList(cardInfo, 0, true);
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", arrProperty, "首页", "直播卡片");
                    }
                    else if (cardInfo.eCardType == CardViewType.kPromotionCard)//游戏活动
                    {
                        if (string.IsNullOrEmpty(cardInfo.sJumpUrl))
                        {
                            LogHelper.LogError($"click small card, but url is null!");
                            return;
                        }

                        //数据上报
                        List<Tuple<string, string>> arrProperty = vm.GetActivityCardReportPropList(cardInfo);
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/activity_card", "点击活动卡片", arrProperty, "首页", "活动卡片");

                        var url = cardInfo.sJumpUrl;
                        var uri = new Uri(url);
                        // Only http and https links are opened; other schemes are logged and
                        // dropped.
                        if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                        {
                            LogHelper.LogError($"click small card, but url scheme is not supported!");
                            return;
                        }
                        // Only hosts under .zenterix.com get a login token added. If no token URL
                        // comes back, the plain jump URL is opened.
                        if (uri.Host.EndsWith(".zenterix.com", StringComparison.OrdinalIgnoreCase))
                        {
                            url = LoginService.Instance.GetWebTokenUri(url);
                            // Falls back to the original jump URL when no token URL comes back.
                            if (string.IsNullOrEmpty(url))
                            {
                                url = cardInfo.sJumpUrl;
                            }
                        }
                        ProcessStartInfo gameProcessStart = new ProcessStartInfo(url);
                        // Shell execute hands the URL to the system's default handler instead of
                        // treating it as an executable path.
                        gameProcessStart.UseShellExecute = true;
                        Process.Start(gameProcessStart);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"click card error! msg:" + ex.Message);
            }
        }
        #endregion
        //---------------------------------------大卡片相关UI处理---------------------------------------------
        #region 大卡片相关UI处理
        private void gdFirstCard_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Enters the big card's room and then reports it with the same event name as small
                // live cards. The button handler below enters without reporting.
                vm.EnterBigCardLiveRoom();
                //数据上报
                List<Tuple<string, string>> arrProperty = vm.GetLiveCardReportPropList(vm.BigCardInfo, 0, true);
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", arrProperty, "首页", "直播卡片");
            }
            catch
            {

            }
        }
        private void gdFirstCard_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Only sets a view model flag; any visual change comes from whatever observes it.
                vm.bHoverBigCard = true;
            }
            catch
            {

            }
        }
        private void gdFirstCard_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bHoverBigCard = false;
            }
            catch
            {

            }
        }
        private void EnterLiveRoomButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.EnterBigCardLiveRoom();
            }
            catch
            {

            }
        }

        #endregion

        #region 无数据、超时，点击刷新
        private void btnChange_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Autoplay is switched on here and never off. The refresh is then forced, with
                // both arguments true, before the report is sent.
                if (!vm.bStartAutoPlay)
                {
                    vm.bStartAutoPlay = true;
                }
                vm.CheckRefreshLiveList(true, true);
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/change_icon", "点击/换一批按钮", null, "首页", "换一批");
            }
            catch
            {

            }
        }
        #endregion
        private void RootGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Layout size changes also restart the report timer, as scrolling does.
                vm.StartReportTimer();
            }
            catch
            {

            }
        }
        /// <summary>
        /// 滚动到顶部
        /// </summary>
        public void ScrollToTop()
        {
            try
            {
                scrViewer.ScrollToHome();
            }
            catch
            {

            }
        }
        /// <summary>
        /// 开启bigcard蒙版闪烁动画
        /// </summary>

        private void StartAnimation()
        {
            try
            {
                // Pulses the cover's opacity from 0.5 to 1 over 0.8 s, using the shared storyboard
                // field.
                var animation = new DoubleAnimation
                {

                    From = 0.5,
                    To = 1,
                    Duration = new Duration(TimeSpan.FromSeconds(0.8)),
                    BeginTime = TimeSpan.FromSeconds(0)

                };
                storyboard.Children.Add(animation);
                Storyboard.SetTarget(animation, gdBigCardCover);
                Storyboard.SetTargetProperty(animation, new PropertyPath("Opacity"));

                storyboard.Children.Add(animation);
                storyboard.Begin();
            }
            catch { }
        }
        private void StopAnimation()
        {
            try
            {

                // Acts only when the storyboard has children: it stops playback, then removes the
                // child at index 0.
                if (storyboard != null && storyboard.Children.Count > 0)
                {

                    storyboard.Stop();

                    storyboard.Children.RemoveAt(0);
                }
            }
            catch { }
        }
        private void gdBigCardCover_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue arrives boxed, and its string form is parsed. On show, stopping before
                // starting restarts the pulse from 0.5; on hide, the pulse only stops.
                bool isVisibility = bool.Parse(e.NewValue.ToString() ?? "false");
                if (isVisibility)
                {
                    StopAnimation();
                    StartAnimation();
                }
                else
                {
                    StopAnimation();
                }
            }
            catch { }
        }
    }
}
