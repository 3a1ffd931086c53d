/*
 * Hosts the room's rank tabs in two groups, gdJiaoYou and gdPeiWan, and keeps them in step with
 * the RankVM.VM singleton that serves as DataContext. Clicking a radio writes its RankKind into
 * RankVM.VM.eRankKind. CheckUpdateTab reads that value back to re-check the matching radio and to
 * choose which group grid is visible. When a tab's layout becomes visible, its handler mounts that
 * tab's view instance and asks the tab's view model for data for the current room. Clear later
 * uninitializes the view models whose panels hold children.
 */
using Zenterix.RoomInteractive.Rank.Child;
using Zenterix.RoomInteractive.Rank.JiaoYou;
using Zenterix.RoomInteractive.Rank.PeiWan;
using BelvaTra.UILibrary.Helper;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Rank
{
    /// <summary>
    /// JiaoYouRankLayout.xaml 的交互逻辑
    /// </summary>
    public partial class JiaoYouRankLayout : UserControl
    {
        public JiaoYouRankLayout()
        {
            InitializeComponent();
            // RankChild01 also uses the same RankVM.VM object as its DataContext, so both controls
            // read and write one shared selected rank kind.
            this.DataContext = RankVM.VM;
        }

        /// <summary>
        /// Uninitializes per-tab view models. A panel with at least one child is treated as a tab
        /// that was opened, so view models of empty panels are not touched.
        /// </summary>
        public void Clear()
        {
            // An exception from any unInit call is caught and dropped, and the checks after the
            // failing one do not run.
            try
            {
                if (WeekLayout.Children.Count > 0)
                {
                    WeekVM.VM.unInit();
                }
                if (VipLayout.Children.Count > 0)
                {
                    VipVM.VM.unInit();
                }
                if (HourLayout.Children.Count > 0)
                {
                    HourRankVM.VM.unInit();
                }
                if (BeatLayout.Children.Count > 0)
                {
                    HeartBeatRankVM.VM.unInit();
                }
                if (StifledLayout.Children.Count > 0)
                {
                    HeartStifledRankVM.VM.unInit();
                }
                if (PlayTogetherHourLayout.Children.Count > 0)
                {
                    PlayTogetherHourRankVM.VM.unInit();
                }
                if (PlayTogetherWeekLayout.Children.Count > 0)
                {
                    PlayTogetherWeekRankVM.VM.unInit();
                }
                if (PlayTogetherContributiontLayout.Children.Count > 0)
                {
                    PlayTogetherContributionRankVM.VM.unInit();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Re-selects the radio for the stored RankVM.VM.eRankKind and then shows the group for the
        /// mode: bIsPeiWan true shows gdPeiWan and collapses gdJiaoYou, and false does the reverse.
        /// </summary>
        public void CheckUpdateTab(bool bIsPeiWan)
        {
            try
            {
                var rankKind = RankVM.VM.eRankKind;
                // A stored kind with no case here, such as Rank_Fans written by RankChild01,
                // leaves every radio unchanged.
                switch (rankKind)
                {
                    case RankKind.Rank_Week:
                        // IsChecked is a bool?, so this test sets only a radio that is exactly
                        // false. A radio that is already true, or null, is left alone.
                        if (radioWeek.IsChecked == false)
                        {
                            radioWeek.IsChecked = true;
                        }
                        break;
                    case RankKind.Rank_Hour:
                        if (radioHour.IsChecked == false)
                        {
                            radioHour.IsChecked = true;
                        }
                        break;
                    // Rank_Vip maps to one radio in each group, and bIsPeiWan picks between them.
                    // For example, true checks radioPlayTogetherVip and leaves radioVip as it was.
                    case RankKind.Rank_Vip:
                        if (bIsPeiWan)
                        {
                            if (radioPlayTogetherVip.IsChecked == false)
                            {
                                radioPlayTogetherVip.IsChecked = true;
                            }
                        }
                        else
                        {
                            if (radioVip.IsChecked == false)
                            {
                                radioVip.IsChecked = true;
                            }
                        }
                        break;
                    case RankKind.Rank_Beat:
                        if (radioBeat.IsChecked == false)
                        {
                            radioBeat.IsChecked = true;
                        }
                        break;
                    case RankKind.Rank_Stifled:
                        if (radioStifled.IsChecked == false)
                        {
                            radioStifled.IsChecked = true;
                        }
                        break;
                    // The play-together cases do not test bIsPeiWan, so their radios are
                    // re-checked in either mode.
                    case RankKind.Rank_Play_Together_Hour:
                        if (radioPlayTogetherHour.IsChecked == false)
                        {
                            radioPlayTogetherHour.IsChecked = true;
                        }
                        break;
                    case RankKind.Rank_Play_Together_Week:
                        if (radioPlayTogetherWeek.IsChecked == false)
                        {
                            radioPlayTogetherWeek.IsChecked = true;
                        }
                        break;
                    case RankKind.Rank_Play_Together_Contribution:
                        if (radioPlayTogetherContributiont.IsChecked == false)
                        {
                            radioPlayTogetherContributiont.IsChecked = true;
                        }
                        break;
                }

                // Runs after the switch for every rank kind, so the visible group still follows
                // bIsPeiWan even when no case matched.
                gdJiaoYou.Visibility = bIsPeiWan ? Visibility.Collapsed : Visibility.Visible;
                gdPeiWan.Visibility = bIsPeiWan ? Visibility.Visible : Visibility.Collapsed;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs on a visibility change. The new value is parsed through its string form ("True" or
        /// "False" for a boxed bool), and only becoming visible does any work, so hiding a tab
        /// neither clears it nor refetches it.
        /// </summary>
        void OnWeekVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    // The shared view instance is mounted before the request. Both steps repeat
                    // every time the tab becomes visible, so the week data is requested again on
                    // each showing.
                    WeekLayout.GoInstanceView(WeekView.ViewInstance);
                    // The room id is read from CenterInfo at the moment the tab appears, so
                    // reopening the tab after the room changes fetches for the new room.
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    WeekVM.VM.ReqWeek(lPid,false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows the same show-then-request steps as the week tab, but the VIP request takes
        /// three room ids read together from CenterInfo: lRoomPid, lRoomTid and lRoomSid.
        /// </summary>
        void OnVipVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    VipLayout.GoInstanceView(VipView.ViewInstance);
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    var lTid = Zenterix.MsgBus.CenterInfo.Instance.lRoomTid;
                    var lSid = Zenterix.MsgBus.CenterInfo.Instance.lRoomSid;
                    VipVM.VM.ReqVipAsync(lPid, lTid, lSid);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Mounts the hour rank view and requests its list for the current lRoomPid each time the
        /// tab becomes visible.
        /// </summary>
        void OnHourRankVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    HourLayout.GoInstanceView(HourRankView.ViewInstance);
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    HourRankVM.VM.ReqHourRank(lPid);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Mounts the heart-beat rank view and requests its list with only the room's lRoomPid.
        /// </summary>
        void OnBeatRankVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    BeatLayout.GoInstanceView(HeartBeatRankView.ViewInstance);
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    HeartBeatRankVM.VM.ReqHeartBeatRankList(lPid);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Mounts the stifled rank view and requests its list with only the room's lRoomPid.
        /// </summary>
        void OnStifledRankVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    StifledLayout.GoInstanceView(HeartStifledRankView.ViewInstance);
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    HeartStifledRankVM.VM.ReqHeartStifledRankList(lPid);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Each radio click handler only records its RankKind in the shared RankVM.VM.
        /// CheckUpdateTab later reads that value to restore the same tab.
        /// </summary>
        void OnRadioWeekClick(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Week;
        }
        void OnRadioVipClick(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Vip;
        }

        void OnRadioHourRankClick(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Hour;
        }

        void OnRadioBeatRankClick(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Beat;
        }

        void OnRadioStifledRankClick(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Stifled;
        }

        /// <summary>
        /// The play-together tabs record their kinds the same way as the other radios.
        /// </summary>
        private void radioPlayTogetherHour_Click(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Play_Together_Hour;
        }

        private void radioPlayTogetherWeek_Click(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Play_Together_Week;
        }

        private void radioPlayTogetherContributiont_Click(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Play_Together_Contribution;
        }

        /// <summary>
        /// Any exception here, including a failed parse of the new value, is caught and ignored,
        /// which leaves the tab without a fresh request.
        /// </summary>
        private void OnPlayTogetherHourIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    PlayTogetherHourLayout.GoInstanceView(PlayTogetherHourRankView.ViewInstance);
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    PlayTogetherHourRankVM.VM.ReqPlayTogetherHourRankList(lPid);
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void OnPlayTogetherWeekIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    PlayTogetherWeekLayout.GoInstanceView(PlayTogetherWeekRankView.ViewInstance);
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    PlayTogetherWeekRankVM.VM.ReqPlayTogetherWeekRankList(lPid);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Mounts the contribution rank view and requests its list with only the room's lRoomPid.
        /// </summary>
        private void OnPlayTogetherContributiontIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    PlayTogetherContributiontLayout.GoInstanceView(PlayTogetherContributionRankView.ViewInstance);
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    PlayTogetherContributionRankVM.VM.ReqContributionRankList(lPid);
                }
            }
            catch (System.Exception)
            {

            }
        }
    }
}
