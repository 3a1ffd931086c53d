/*
 * Uses the same single-instance pattern as the other rank hosts: one RankChild1, bound to RankVM
 * and moved between Grids by CreateChild. Its tabs cover the week, fans and VIP ranks. Each click
 * sets RankVM.eRankKind and posts a ClickEvent with a fixed key and description. Each section that
 * becomes visible builds its view into its layout and calls RankVM.DoReq.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using Zenterix.RoomRankView.ViewModel;
using Zenterix.RoomRankView.Views;
using MsgBus;

namespace Zenterix.RoomRankView
{
    /// <summary>
    /// Interaction logic for RankChild1.xaml
    /// </summary>
    public partial class RankChild1 : Grid
    {
        private static RankChild1 _instance;

        public RankChild1()
        {
            DataContext = RankVM.Instance();
            InitializeComponent();
        }

        internal static RankChild1 Instance()
        {
            // Created on the first call and reused afterwards, so bindings and checked state are
            // shared wherever the control is placed.
            return _instance ?? (_instance = new RankChild1());
        }

        internal static void CreateChild(Grid gr)
        {
            try
            {
                // When the control moves from another Grid, that Grid's child at index 0 is
                // removed before the add. Any exception here is swallowed, including the one
                // raised when the previous parent is not a Grid.
                if (Instance().Parent == null)
                    gr.Children.Add(Instance());

                else if (Instance().Parent != gr)
                {
                    (Instance().Parent as Grid).Children.RemoveAt(0);
                    gr.Children.Add(Instance());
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
                // Reacts only when the visibility flag's text parses to true; null or unparsable
                // values throw and are ignored.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    WeekView.CreateView(WeekLayout);
                    RankVM.Instance().DoReq();
                    // Selects the week radio each time the week section appears, so the week tab
                    // is shown as selected.
                    radioWeek.IsChecked = true;
                }
            }
            catch
            {
            }
        }

        private void OnFansIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    FansView.CreateView(FansLayout);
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


        #region 周榜

        private void OnWeekClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Week;
            // Posts a click statistic with a fixed event key and description; the fans and VIP
            // handlers do the same with their own keys.
            CommImpl.Impl.PostMessage(new ClickEvent
                    {
                        sEventKey = "Audience/LiveRoom/WeeklyContributionList",
                        sEventDes = "点击/观众端/直播间/周贡榜"
                    });
        }

        #endregion

        #region 粉丝榜

        private void OnFansClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Fans;
            CommImpl.Impl.PostMessage(new ClickEvent
                   {
                       sEventKey = "Audience/LiveRoom/FansList",
                       sEventDes = "点击/观众端/直播间/粉丝榜"
                   });
        }
        #endregion

        #region 至尊VIP

        private void OnNobelClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Vip;
            CommImpl.Impl.PostMessage(new ClickEvent
                   {
                       sEventKey = "Audience/LiveRoom/VIP",
                       sEventDes = "点击/观众端/直播间/贵宾"
                   });
        }
        #endregion
    }
}
