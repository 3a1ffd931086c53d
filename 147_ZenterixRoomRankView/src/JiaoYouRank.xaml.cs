/*
 * Hosts a set of ranking tabs on one shared Grid instance, and every tab is bound to the single
 * RankVM view model. A tab click writes the chosen rank kind into RankVM.eRankKind and posts a log
 * or report message through CommImpl.Impl. When a tab's content becomes visible, its handler
 * builds the matching view into its layout and calls DoReq on the view model. Callers place the
 * control with CreateChild, which moves the one shared instance between host Grids instead of
 * making new ones. Every handler swallows exceptions, so a failure leaves the UI unchanged and is
 * not reported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using Zenterix.RoomRankView.Ui;
using Zenterix.RoomRankView.ViewModel;
using Zenterix.RoomRankView.Views;
using Zenterix.RoomRankView.Views.JiaoYou;
using MsgBus;

namespace Zenterix.RoomRankView
{
    /// <summary>
    /// Interaction logic for JiaoYouRank.xaml
    /// </summary>
    public partial class JiaoYouRank : Grid
    {
        /// <summary>
        /// Never cleared here once set, so which radio is checked carries over whichever Grid hosts
        /// the control.
        /// </summary>
        private static JiaoYouRank _instance;

        public JiaoYouRank()
        {
            // Set before InitializeComponent so the XAML bindings already see RankVM when the
            // element tree is built.
            DataContext = RankVM.Instance();
            InitializeComponent();
        }

        internal static JiaoYouRank Instance()
        {
            // Creates the instance lazily on the first call, and every later call returns that
            // same object, so all callers share one control.
            return _instance ?? (_instance = new JiaoYouRank());
        }

        internal static void CreateChild(Grid gr)
        {
            try
            {
                // A WPF element can have only one parent. With no parent, the control is simply
                // added. If it sits in another Grid, it is removed from there first, because
                // adding an element that already has a parent throws. When gr is already the
                // parent, the call does nothing.
                if (Instance().Parent == null)
                    gr.Children.Add(Instance());

                else if (Instance().Parent != gr)
                {
                    (Instance().Parent as Grid).Children.Remove(Instance());
                    gr.Children.Add(Instance());
                }
            }
            catch
            {
            }
        }

        #region 日榜

        private void OnHourClicked(object sender, RoutedEventArgs e)
        {
            // Logs the click and then switches the rank kind; the other tab handlers follow the
            // same pattern with their own kind.
            CommImpl.Impl.PostMessage(new TafLog("ReqRankList Hour click.", false));
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Hour;
        }



        #endregion

        #region 周榜

        private void OnWeekClicked(object sender, RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new TafLog("ReqRankList Week click.", false));
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Week;
        }

        #endregion

        #region 高能榜

        private void OnBeatClicked(object sender, RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new TafLog("ReqRankList Beat click.", false));
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Beat;
        }

        #endregion

        #region 降噪榜

        private void OnStifledClicked(object sender, RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new TafLog("ReqRankList Stifled click.", false));
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Stifled;
        }

        #endregion

        #region 至尊VIP

        private void OnNobelClicked(object sender, RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new TafLog("ReqRankList Nobel click.", false));
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Vip;
        }



        #endregion
        #region isvisisble


        private void OnHourIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed visibility flag, and its text ("True" or "False") is
                // parsed so that only the change to visible does any work. A null value throws
                // inside the try and is ignored.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    // Builds the hour view into HourLayout and then asks the view model to request
                    // data; the other visibility handlers repeat these two steps with their own
                    // view and layout.
                    HourRankView.CreateView(HourLayout);
                    RankVM.Instance().DoReq();
                    // Selects the hour radio each time this section is shown, so the hour tab
                    // appears as the selected one.
                    hourRankRadio.IsChecked = true;
                }
            }
            catch
            {
            }
        }



        private void OnWeekIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    WeekView.CreateView(WeekLayout);
                    RankVM.Instance().DoReq();
                }
            }
            catch
            {
            }
        }

        private void OnBeatIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    HeartBeatRankView.CreateView(BeatLayout);
                    RankVM.Instance().DoReq();
                }
            }
            catch
            {
            }
        }

        private void OnStifledIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    HeartPlugRankView.CreateView(StifledLayout);
                    RankVM.Instance().DoReq();
                }
            }
            catch
            {
            }
        }

        private void OnVipIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    VipView.CreateView(VipLayout);
                    RankVM.Instance().DoReq();
                }
            }
            catch
            {
            }
        }

        private void OnPlayTogetherHourIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    PlayTogetherHourRankView.CreateView(PlayTogetherHourLayout);
                    RankVM.Instance().DoReq();
                    // As in the hour case, the play-together hour radio is selected each time its
                    // section becomes visible.
                    PlayTogetherHourRankRadio.IsChecked = true;
                }
            }
            catch
            {
            }
        }



        private void OnPlayTogetherWeekIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    PlayTogeterWeekRankView.CreateView(PlayTogetherWeekLayout);
                    RankVM.Instance().DoReq();
                }
            }
            catch
            {
            }
        }

        private void OnPlayTogetherContributiontIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    PlayTogeterContributionRankView.CreateView(PlayTogetherContributiontLayout);
                    RankVM.Instance().DoReq();
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Unlike the other tab handlers, the three play-together handlers post a ReportEvent whose
        /// key embeds room and user details.
        /// </summary>
        private void PlayTogetherOnHourClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Play_Together_Hour;
            // The key fields are: roomid from lRoomPid, auid from lRoomTid, uid from the logged-in
            // user's lUid or a fixed placeholder when not logged in, and the local time. For
            // example, with lRoomPid 100, lRoomTid 200 and lUid 300, the key contains
            // roomid=100&auid=200&uid=300.
            CommImpl.Impl.PostMessage(new ReportEvent()
            {
                sEventKey = String.Format("usr/click/hourrank-tab/jiaoyouroom&roomid={0}&auid={1}&uid={2}&livetype=peiwan&time={3}", CenterInfo.Instance().lRoomPid, CenterInfo.Instance().lRoomTid, CenterInfo.Instance().bLogined ? CenterInfo.Instance().UserId().lUid.ToString() : "匿名", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"))
            });
        }

        private void PlayTogetherOnWeekClicked(object sender, RoutedEventArgs e)
        {
            // Of the three play-together handlers, only this one also posts a TafLog before
            // switching the rank kind.
            CommImpl.Impl.PostMessage(new TafLog("ReqRankList PlaytegetherWeekRank click."));
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Play_Together_Week;
            CommImpl.Impl.PostMessage(new ReportEvent()
            {
                sEventKey = String.Format("usr/click/dashenrank-tab/jiaoyouroom&roomid={0}&auid={1}&uid={2}&livetype=peiwan&time={3}", CenterInfo.Instance().lRoomPid, CenterInfo.Instance().lRoomTid, CenterInfo.Instance().bLogined ? CenterInfo.Instance().UserId().lUid.ToString() : "匿名", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"))
            });
        }

        private void PlayTogetherOnContributiontClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Play_Together_Contribution;
            CommImpl.Impl.PostMessage(new ReportEvent()
            {
                sEventKey = String.Format("usr/click/bossrank-tab/jiaoyouroom&roomid={0}&auid={1}&uid={2}&livetype=peiwan&time={3}", CenterInfo.Instance().lRoomPid, CenterInfo.Instance().lRoomTid, CenterInfo.Instance().bLogined ? CenterInfo.Instance().UserId().lUid.ToString() : "匿名", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"))
            });
        }
    }
}
