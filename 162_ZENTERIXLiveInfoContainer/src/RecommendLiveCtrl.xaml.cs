/*
 * Opens a popup of recommended live rooms anchored to the grid given through TargetPlacement and
 * lets the user page through its horizontal list. The click handler sizes the popup, asks
 * RecommendVM for fresh data, opens the popup and reports the click. The arrow buttons and the
 * mouse wheel move the scroll offset, and the scroll handler hides each arrow once its end is
 * reached.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;



using MsgBus;


using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using Zenterix.LiveInfoContainer.Ui;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// RecommendLiveCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class RecommendLiveCtrl : UserControl
    {
        /// <summary>
        /// If the window is more than wndMargin wider than the anchor grid, the popup is widened by
        /// PopupOffset. For example, a 1600 window around a 1000 grid leaves 600, which gives a
        /// 1352 popup. A 1400 window leaves only 400, so the popup stays at 1000.
        /// </summary>
        private const double wndMargin = 500;
        private const double PopupOffset = 352;
        private const double scrollItemWidth = 448;

        public Grid TargetPlacement { get; set; } 

        public RecommendLiveCtrl()
        {
            InitializeComponent();
            this.DataContext = RecommendVM.Instance();
        }

        private void OnClickRecommend(object sender, RoutedEventArgs e)
        {
            try
            {
                this.RecommendPopup.PlacementTarget = TargetPlacement;

                // TargetPlacement must be set and hosted in a window first; otherwise this throws
                // and the popup stays closed.
                var wnd = System.Windows.Window.GetWindow(TargetPlacement);
                var wdffr = wnd.Width - TargetPlacement.ActualWidth;
                if (wdffr > wndMargin)
                {
                    this.PopupContent.Width = TargetPlacement.ActualWidth + PopupOffset;
                }
                else
                {
                    this.PopupContent.Width = TargetPlacement.ActualWidth;
                }

                RecommendVM.Instance().ReqRecommend();
                this.RecommendPopup.IsOpen = true;

                var cliEvent = new ClickEvent();
                cliEvent.sEventKey = "Audience/LiveRoom/Classification";
                cliEvent.sEventDes = "点击/观众端/直播间/所在分类";
                CommImpl.Impl.PostMessage(cliEvent);
            }
            catch
            { }
        }

        private void OnClickLeft(object sender, RoutedEventArgs e)
        {
            try
            {
                double scrollViewOffset = this.svItems.HorizontalOffset;
                this.svItems.ScrollToHorizontalOffset(scrollViewOffset - this.itemGrid.ActualWidth);
            }
            catch{ }
        }

        private void OnClickRight(object sender, RoutedEventArgs e)
        {
            double scrollViewOffset = this.svItems.HorizontalOffset;
            this.svItems.ScrollToHorizontalOffset(scrollViewOffset + this.itemGrid.ActualWidth);
        }

        /// <summary>
        /// The arrow buttons move by one visible page (the item grid's width), while the wheel
        /// moves by the fixed scrollItemWidth of 448.
        /// </summary>
        private void OnScrollViewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta < 0)
            {
                var offset = this.svItems.HorizontalOffset;
                this.svItems.ScrollToHorizontalOffset(offset + scrollItemWidth);
            }
            else
            {
                var offset = this.svItems.HorizontalOffset;
                this.svItems.ScrollToHorizontalOffset(offset - scrollItemWidth);
            }
        }

        private void SvItems_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer sv = sender as ScrollViewer;
            if (sv != null)
            {
                // These are exact comparisons: the left arrow hides only at offset 0 and the right
                // arrow only when the offset equals ScrollableWidth.
                btnLeft.Visibility = e.HorizontalOffset == 0 ? Visibility.Collapsed : Visibility.Visible;
                btnRight.Visibility = e.HorizontalOffset == sv.ScrollableWidth ? Visibility.Collapsed : Visibility.Visible;
            }
        }
    }
}
