/*
 * Hosts the match page: it binds to the shared CompetitionViewModel singleton, narrows card widths
 * and margins on a fixed set of primary-screen resolutions, and loads an advertise plugin into
 * FaceEntry after construction. On load it refreshes the view model once. It then keeps the inner
 * list's width in step with the panel size and the page scrollbar. Scrolling is split between the
 * outer page ScrollViewer and the list's own template ScrollViewer, and the two scroll handlers
 * keep them in sync. Each real scroll restarts a 3-second timer; when it fires, the rows of live
 * cards on screen are worked out and reported in batches of ten.
 */
using Zenterix.MatchPage.Controls;
using Zenterix.MatchPage.LocalUI;
using Zenterix.MatchPage.Model;
using Zenterix.MatchPage.ViewModel;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shell;
using System.Windows.Threading;

namespace Zenterix.MatchPage
{
    /// <summary>
    /// MatchPanel.xaml 的交互逻辑
    /// </summary>
    public partial class MatchPanel : Grid
    {
        /*
         * vm - 赛事页面的ViewModel。整个页面都是基于MVVM模式的。
        */
        private Zenterix.MatchPage.ViewModel.CompetitionViewModel vm;

        public static readonly int _normalGap;
        /// <summary>
        /// Template part named "ScrollViewer" inside SubsVirCtrlList, looked up lazily on the first
        /// real scroll; the timer handler and ReprotShowHelper return early while it is still null.
        /// </summary>
        private ScrollViewer scrViewer = null;
        /// <summary>
        /// Created on first use in StartReportTimer and then reused; restarting it on every scroll
        /// holds exposure reports back until scrolling pauses.
        /// </summary>
        private DispatcherTimer reportTimer = null;

        public MatchPanel()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            // Instance() hands out the same view model that MatchScheduleCtrl binds to, so both
            // controls share its state; the back-reference and the scroll-to-home delegate let the
            // view model drive this panel.
            vm = Zenterix.MatchPage.ViewModel.CompetitionViewModel.Instance();
            //vm 暂时存放为单例
            vm.matchPanel = this;
            // Exceptions from scrolling are swallowed, so a view-model call to this action never
            // throws.
            vm.ScrollToHomeAction = delegate()
            {
                try
                {
                    svCompetitionPage.ScrollToHome();
                }
                catch (Exception e)
                {
                }
            };
            DataContext = vm;
            Loaded += CompetitionPage_Loaded;
            Unloaded += CompetitionPage_Unloaded;
            try
            {
                var dScreenWidth = SystemParameters.PrimaryScreenWidth;
                var dScreenHeight = SystemParameters.PrimaryScreenHeight;
                // Only exact width and height pairs match; any other resolution keeps the view
                // model's default card widths and margins.
                if((dScreenWidth == 1600 && dScreenHeight == 900)
                    || (dScreenWidth == 1366 && dScreenHeight == 768)
                    || (dScreenWidth == 1536 && dScreenHeight == 864) // Surface Book
                    || (dScreenWidth == 1440 && dScreenHeight == 900) // ASUS户的电脑双击上下左右各有留空。
                    || (dScreenWidth == 1024 && dScreenHeight == 768) // 幻灯片模式
                    || (dScreenWidth == 1280 && dScreenHeight == 720)) // 无损截屏001
                {
                    if (vm != null)
                    {
                        vm.iGameLiveItemMinWidth = 200;
                        vm.iGameLiveItemMaxWidth = 280;
                        // Thickness is a struct, so each margin is copied, edited and assigned
                        // back; only the assignment runs the property setter, and editing the copy
                        // alone would change nothing on the view model.
                        var tempMargin = vm.GameShowControlInnerMargin; 
                        tempMargin.Left = 4;
                        tempMargin.Right = 4;
                        vm.GameShowControlInnerMargin = tempMargin;

                        var tempMargin2 = vm.SchedulCtrlMargin;
                        tempMargin2.Left = 8;
                        tempMargin2.Right = 8;
                        vm.SchedulCtrlMargin = tempMargin2;

                        var tempMarginC = vm.GameLivePanelMargin;
                        tempMarginC.Left = 4;
                        vm.GameLivePanelMargin = tempMarginC;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            // Runs LoadFaceEntry as a task on the scheduler from TaskService.Current instead of
            // inline in the constructor.
            Task.Factory.StartNew(LoadFaceEntry, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }

        private void LoadFaceEntry()
        {
            IModulePlugin advertisePlugin = null;
            try
            {
                // If the plugin cannot be loaded, FaceEntry stays empty and only an error is
                // logged.
                advertisePlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                if (advertisePlugin == null)
                {
                    LogHelper.LogError("load Zenterix.Advertise dll fail.");
                    return;
                }
                int advertiseViewID = 2; //2 是浮脸广告
                var cfg = new Dictionary<string, object>();
                cfg.Add("FaceAdvertiseView", advertiseViewID);
                // Element creation is posted to the UI thread because it adds children to
                // FaceEntry's visual collection.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        advertisePlugin.CreateElement(FaceEntry.Children, cfg);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void MatchPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // The old maximum is kept so that exposure is reported only when the count grows,
                // e.g. going from 4 to 6 calls ReportShowNew(4, 6), while shrinking reports
                // nothing.
                int oMaxNum = vm.iScheduleListMaxCount;
                // The usable width is the panel width minus the page margins, whose right side
                // depends on the scrollbar; e.g. 1000 wide with margins 22 and 36 gives 942.
                vm.ChangeTabSize(this.ActualWidth - vm.svCompetitionMargin.Left - vm.svCompetitionMargin.Right, this.ActualHeight);
                SubsVirCtrlList.Width = this.ActualWidth - vm.svCompetitionMargin.Left - vm.svCompetitionMargin.Right;
                // Measure is called at once so the virtualized list is measured at its new width.
                SubsVirCtrlList.Measure(new Size(SubsVirCtrlList.Width, SubsVirCtrlList.ActualHeight));
                //同时要判断更新 曝光
                if (oMaxNum < vm.iScheduleListMaxCount)
                {
                    this.vm.ReportShowNew(oMaxNum, vm.iScheduleListMaxCount);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }


        private void CompetitionPage_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var dummy = vm;
            }
            catch (Exception ex)
            {
            }
        }

        private void CompetitionPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // bLoaded lives on the singleton, so DoRefresh runs only on the first Loaded, even
                // when the panel is loaded again.
                if (vm != null && !vm.bLoaded)
                {
                    vm.DoRefresh();
                    vm.bLoaded = true;
                }

                // Watches ComputedVerticalScrollBarVisibility on svCompetitionPage: while the
                // scrollbar is visible the right margin is 36 instead of 22, and the list width is
                // recomputed as in MatchPanel_SizeChanged.
                var dps = DependencyPropertyDescriptor.FromProperty(ScrollViewer.ComputedVerticalScrollBarVisibilityProperty, typeof(ScrollViewer));
                if (dps != null)
                {
                    dps.AddValueChanged(svCompetitionPage, (s, args) =>
                    {
                        try
                        {
                            var scv = s as ScrollViewer;
                            // Skipped until the list has a positive width, i.e. before its first
                            // size pass.
                            if (scv != null && SubsVirCtrlList != null && SubsVirCtrlList.Width > 0)
                            {
                                if (scv.ComputedVerticalScrollBarVisibility == Visibility.Visible)
                                {
                                    vm.svCompetitionMargin = new Thickness(22, 0, 36, 0);
                                }
                                else
                                {
                                    vm.svCompetitionMargin = new Thickness(22, 0, 22, 0);
                                }
                                vm.ChangeTabSize(this.ActualWidth - vm.svCompetitionMargin.Left - vm.svCompetitionMargin.Right, this.ActualHeight);
                                SubsVirCtrlList.Width = this.ActualWidth - vm.svCompetitionMargin.Left - vm.svCompetitionMargin.Right;
                                SubsVirCtrlList.Measure(new Size(SubsVirCtrlList.Width, SubsVirCtrlList.ActualHeight));
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.ToString());
                        }
                    });
                }
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(vm.IsVisibleChanged);
                this.SizeChanged += new SizeChangedEventHandler(MatchPanel_SizeChanged);

                BelvaTra.Report.WelriTo.ReportEvent("Show/Audience/Match", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        //页面按钮点击
        private void DailyScheduleRadioBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DailyScheduleRadioButton ctl = sender as DailyScheduleRadioButton;
                if(vm != null && ctl.DataContext != null)
                {
                    vm.ChangeMatchTagCommand(ctl.DataContext);
                }

                // The tab name is kept on the view model and goes into the tab_name field of every
                // later live-card exposure record.
                vm.sReportCurrentTagName = ctl.Content.ToString();

                var optRDict = new List<Tuple<string, string>>();
                optRDict?.Add(new Tuple<string, string>("tab_name", ctl.Content.ToString()));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/tab",
                    "点击tab按钮", optRDict, "赛事直播", "tab列表");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        private void VirtualScrollChanged(object sender, RouteScrollChangedEventArgs e)
        {
            // Scrolling inside the list is forwarded as a delta to the outer page ScrollViewer.
            svCompetitionPage.ScrollToVerticalOffset(svCompetitionPage.VerticalOffset + e.Offset);
        }

        private void RealScrollChanged(object sender, RouteScrollChangedEventArgs e)
        {
            if (scrViewer == null)
            {
                scrViewer = (ScrollViewer)SubsVirCtrlList.Template.FindName("ScrollViewer", SubsVirCtrlList);
            }

            if (scrViewer != null)
            {
                // The outer page offset drives the inner list. Below dMarginTopInit the list's top
                // margin shrinks by that offset and its own viewer stays at 0. Above it the margin
                // is 0 and the inner viewer scrolls by the excess. With an init of 30, page offset
                // 10 gives margin 20, and page offset 50 gives margin 0 and inner offset 20. An
                // offset exactly equal to the init leaves both unchanged.
                SubsVirCtrlList.realPageOffset = svCompetitionPage.VerticalOffset;
                //当页面offset值大于30时让每日赛程、赛程大师、赛果不动的话如此做。
                if (SubsVirCtrlList.realPageOffset > VirtualizingItemsControlEX.dMarginTopInit)
                {
                    SubsVirCtrlList.dMarginTop = 0;

                    //当页面偏移大于初始偏移时，才有scrollviewer的偏移值。。顶部偏移开始生效。
                    scrViewer.ScrollToVerticalOffset(SubsVirCtrlList.realPageOffset - VirtualizingItemsControlEX.dMarginTopInit);
                }
                else if (SubsVirCtrlList.realPageOffset < VirtualizingItemsControlEX.dMarginTopInit)
                {
                    SubsVirCtrlList.dMarginTop = VirtualizingItemsControlEX.dMarginTopInit - SubsVirCtrlList.realPageOffset;

                    //当页面偏移小于初始偏移时，没有scrollviewer的偏移值。。主动偏移滚动条。
                    scrViewer.ScrollToVerticalOffset(0);
                }
                //动态调整marginTop
                vm.dMarginTop = SubsVirCtrlList.dMarginTop;

                // Every scroll restarts the 3-second exposure timer.
                StartReportTimer();
                GC.Collect();
            }
        }

        //启动曝光的timer
        private void StartReportTimer()
        {
            try
            {
                if (reportTimer == null)
                {
                    reportTimer = new DispatcherTimer();
                    reportTimer.Interval = TimeSpan.FromMilliseconds(3000);
                    reportTimer.Tick += ReportShowEvent_timer;
                }
                // Stopping before Start resets the countdown, so Tick fires only 3 seconds after
                // the last call.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                reportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /*
         * 比较复杂的枚举 - 确定曝光直播卡片的枚举逻辑。
         */
        private void ReportShowEvent_timer(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped here, so it fires once per StartReportTimer call.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }

                // No report is sent while the panel is hidden or while the inner viewer has no
                // size.
                if (this.Visibility != System.Windows.Visibility.Visible)
                {
                    return;
                }

                if (scrViewer == null || vm == null) { return; }

                double scrHeight = scrViewer.ActualHeight;
                double scrWidth = scrViewer.ActualWidth;

                if (scrHeight > 0 && scrWidth > 0)
                {
                    // Cards per row, card height and vertical margin are taken from MatchCtrl's
                    // static values.
                    ReprotShowHelper(MatchCtrl.LineNum, MatchCtrl.ItemHeight, MatchCtrl.MarginHor);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //曝光的上报逻辑，根据定位到的clistBox去找真正的下标
        private void ReprotShowHelper(int LineNum, double ItemHeight, double MarginHor)
        {
            if (scrViewer == null) { return; }
            try
            {
                // Works out the index range [showBegin, showEnd) of vLiveGameList shown in the
                // inner viewer, then sends one JSON record per card.
                double offset = 0;
                string optKey = "曝光直播卡片";
                string page = "赛事直播";
                string controlName = "直播卡片";
                string strEvent = "show/live_card";
                int DataSum = -1;

                var scrViewer = this.scrViewer;
                // Row positions are computed relative to the viewport top, so the scroll offset is
                // subtracted.
                offset = -scrViewer.VerticalOffset;
                //offset除以模板之和比较 从屏幕第一条开始找
                DataSum = vm.vLiveGameList.Count;
                int totalLines = 0;
                int showBegin = -1;
                int showEnd = -1;
                // With no live games both bounds stay -1 and nothing is reported.
                if (DataSum != 0)
                {
                    // Ceiling division: at 4 cards per row, 10 cards give 3 rows and 8 cards give
                    // 2.
                    totalLines = DataSum / LineNum + 1;
                    //如果恰好整除
                    if (DataSum % LineNum == 0)
                    {
                        totalLines -= 1;
                    }
                    for (int i = 0; i < totalLines; i++)
                    {
                        // Each row takes ItemHeight plus MarginHor above and below, and top and
                        // bottom are the card edges inside that slot. E.g. 4 per row, ItemHeight
                        // 100, MarginHor 5, VerticalOffset 150, viewport 300: row 1 spans -35..65,
                        // so its bottom is on screen and showBegin = 4. Row 2's top is 75, so
                        // showEnd = 12, which is capped to 10 if there are only 10 cards.
                        double top = offset + (ItemHeight + 2 * MarginHor) * i + MarginHor;
                        double bottom = offset + (ItemHeight + 2 * MarginHor) * (i + 1) - MarginHor;
                        //开始寻找第一行
                        if (showBegin == -1 && bottom >= 0 && bottom <= scrViewer.ActualHeight)
                        {
                            showBegin = i * LineNum;
                        }
                        //屏幕内有内容
                        if (top > 0 && top < 0 + scrViewer.ActualHeight)
                        {
                            showEnd = (i + 1) * LineNum;
                            //防止越界
                            if (showEnd > DataSum)
                            {
                                showEnd = DataSum;
                            }
                        }
                        //行数超过了屏幕之外
                        if (top > scrViewer.ActualHeight)
                        {
                            break;
                        }
                    }
                    //一行都没有 一般不会发生
                    if (showEnd < showBegin)
                    {
                        showEnd = DataSum;
                    }
                    //全展示完了
                    if (showEnd != -1 && showBegin == -1)
                    {
                        showBegin = showEnd - LineNum;
                        if (showBegin < 0)
                        {
                            showBegin = 0;
                        }
                    }
                }
                //曝光与通过scheme关联。曝光实现上报时每10个元素发一次曝光
                List<string> optRList = new List<string>();
                // If neither bound was found, both stay -1 and the loop sends nothing; index >=
                // DataSum stops at the end of the list.
                for (int index = showBegin; index < showEnd; ++index)
                {
                    if (index >= DataSum)
                    {
                        break;
                    }
                    string optR = "";
                    LiveGameInfo model = vm.vLiveGameList[index];
                    // Each card becomes a JSON object string with presenter id, game id, list
                    // index and the current tab name.
                    optR = string.Format("{{\"anchor_uid\":\"{0}\",\"game_id\":\"{1}\",\"indexpos\":\"{2}\", \"tab_name\":\"{3}\"}}", model.lPresenterId, model.iGameId, index, vm.sReportCurrentTagName);
                    optRList.Add(optR);
                }
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                int count = 0;
                foreach (var strReport in optRList)
                {
                    sb.Append(strReport);
                    count += 1;
                    // Records go out in JSON arrays of up to ten per report call; 23 visible cards
                    // give calls with 10, 10 and 3 entries.
                    if ((count % 10) == 0 || (count >= optRList.Count))
                    {
                        sb.Append("]");
                        var strProp = new List<Tuple<string, string>>();
                        strProp?.Add(new Tuple<string, string>("content_list", sb.ToString()));
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam(strEvent, optKey, strProp, page, controlName);
                        sb.Clear();
                        sb.Append("[");
                    }
                    else
                    {
                        sb.Append(",");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }
        private void SubsVirCtrlList_ExtentHeightChanged(object sender, ExtentHeightChangedEventArgs e)
        {
            // Passes the measured extent height on to the list's ExtentHeight_EX property.
            SubsVirCtrlList.ExtentHeight_EX = e.ExtentHeight;
        }
    }
}
