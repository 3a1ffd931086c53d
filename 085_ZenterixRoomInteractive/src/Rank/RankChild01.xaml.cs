/*
 * A smaller rank panel with week, fans and VIP tabs, which uses the RankVM.VM singleton as its
 * DataContext just as JiaoYouRankLayout does, so both read and write the same eRankKind. Radio
 * clicks store the kind, and CheckUpdateTab re-checks the radio for it. When a tab becomes
 * visible, its handler mounts its view and requests data for the current room. Clear uninitializes
 * the view models of panels that hold children.
 */
using BelvaTra.UILibrary.Helper;
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomInteractive.Rank.Child;

namespace Zenterix.RoomInteractive.Rank
{
    /// <summary>
    /// RankChild01.xaml 的交互逻辑
    /// </summary>
    public partial class RankChild01 : UserControl
    {
        public RankChild01()
        {
            InitializeComponent();
            this.DataContext = RankVM.VM;
        }

        /// <summary>
        /// Only a panel holding children gets its view model uninitialized. An exception in one
        /// unInit call stops the later calls and is swallowed.
        /// </summary>
        public void Clear()
        {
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
                if (FansLayout.Children.Count > 0)
                {
                    FansVM.VM.unInit();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Handles only Week, Fans and Vip. A kind stored by JiaoYouRankLayout, such as Rank_Hour,
        /// matches no case and leaves the radios as they are.
        /// </summary>
        public void CheckUpdateTab()
        {
            try
            {
                var rankKind = RankVM.VM.eRankKind;
                switch (rankKind)
                {
                    case RankKind.Rank_Week:
                        // Only a radio whose IsChecked is exactly false is set; true and null are
                        // left alone.
                        if (radioWeek.IsChecked == false)
                        {
                            radioWeek.IsChecked = true;
                        }
                        break;
                    case RankKind.Rank_Fans:
                        if (radioFans.IsChecked == false)
                        {
                            radioFans.IsChecked = true;
                        }
                        break;
                    case RankKind.Rank_Vip:
                        if (radioVip.IsChecked == false)
                        {
                            radioVip.IsChecked = true;
                        }
                        break;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Parses the boxed new value through its string form. Becoming hidden does nothing, and
        /// each time the tab becomes visible the view is mounted and the week list is requested
        /// again.
        /// </summary>
        void OnWeekVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    WeekLayout.GoInstanceView(WeekView.ViewInstance);
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    WeekVM.VM.ReqWeek(lPid, false);
                }
            }
            catch
            {

            }
        }

        void OnFansVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    FansLayout.GoInstanceView(FansView.ViewInstance);
                    var lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                    // The fans request needs only the room's lRoomPid, read when the tab appears.
                    Child.FansVM.VM.ReqFans(lPid);
                }
            }
            catch
            {

            }
        }

        void OnVipVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var bIsVisible = bool.Parse(e.NewValue.ToString());
                if (bIsVisible)
                {
                    // The VIP request takes lRoomPid, lRoomTid and lRoomSid as they are in
                    // CenterInfo when the tab appears.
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
        /// Click handlers only write the kind into RankVM.VM, and CheckUpdateTab uses it later to
        /// restore the selection.
        /// </summary>
        void OnRadioWeekClick(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Week;
        }

        void OnRadioFansClick(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Fans;
        }

        void OnRadioVipClick(object sender, RoutedEventArgs e)
        {
            RankVM.VM.eRankKind = RankKind.Rank_Vip;
        }
    }
}
