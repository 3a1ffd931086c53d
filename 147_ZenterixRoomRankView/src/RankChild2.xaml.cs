/*
 * A lighter variant of the rank host: one RankChild2, bound to RankVM, shared through Instance and
 * moved between Grids by CreateChild. A click only sets RankVM.eRankKind and posts no message. The
 * visibility handlers differ by tab. The hour handler only selects its radio, while the week and
 * VIP handlers build their view and then request data through RoomRankImpl.DoReq instead of
 * RankVM.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomRankView.ViewModel;
using Zenterix.RoomRankView.Views;

namespace Zenterix.RoomRankView
{
    /// <summary>
    /// Interaction logic for RankChild2.xaml
    /// </summary>
    public partial class RankChild2 : Grid
    {
        private static RankChild2 _instance;

        public RankChild2()
        {
            // Assigned before InitializeComponent so the XAML bindings find RankVM from the start.
            DataContext = RankVM.Instance();
            InitializeComponent();
        }

        internal static RankChild2 Instance()
        {
            return _instance ?? (_instance = new RankChild2());
        }

        internal static void CreateChild(Grid gr)
        {
            try
            {
                // Moving from another Grid removes that Grid's first child and then adds the
                // shared instance to gr; if gr already holds it, nothing changes.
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

        #region 日榜

        private void OnHourClicked(object sender, RoutedEventArgs e)
        {
            // Setting the kind on the shared view model is the only effect, and every tab click in
            // this class takes this one-line form.
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Hour;
        }

        #endregion

        #region 周榜

        private void OnWeekClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Week;
        }

        #endregion

        #region 高能榜

        private void OnBeatClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Beat;
        }

        #endregion

        #region 降噪榜

        private void OnStifledClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Stifled;
        }

        #endregion

        #region 至尊VIP

        private void OnNobelClicked(object sender, RoutedEventArgs e)
        {
            RankVM.Instance().eRankKind = RankVM.RankKind.Rank_Vip;
        }


        #endregion

        #region isvisisble


        private void OnHourIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the change to visible matters here, and it just selects the hour radio
                // without building a view or issuing a request.
                if (bool.Parse(e.NewValue.ToString()))
                {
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
                    // Requests the data through RoomRankImpl once the week view has been built
                    // into WeekLayout.
                    RoomRankImpl.DoReq();
                }
            }
            catch
            {
            }
        }

        private void OnBeatIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void OnStifledIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void OnVipIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    VipView.CreateView(VipLayout);
                    RoomRankImpl.DoReq();
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
