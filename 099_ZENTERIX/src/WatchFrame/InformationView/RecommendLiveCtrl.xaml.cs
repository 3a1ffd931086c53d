/*
 * Shows a row of fixed-width items inside a popup as a horizontally paged strip, scrolled by
 * giving ListVideo a negative left margin. ResetPopup must run first: it sizes the popup, places
 * its arrow, and sets the shared pixel state iListWidth, iCanShowItemCount, iVideoListTotalWidth
 * and iStartPos. The arrow buttons and the mouse wheel shift iStartPos by one page through
 * DoLeftClick and DoRightClick. UpdateVideoListMargin then clamps it, applies the margin and
 * refreshes which arrows are visible, and those visibilities decide whether later paging is
 * allowed. Hovering over the popup is reported to the InfoViewModel taken from DataContext on
 * load.
 */
namespace Zenterix.WatchFrame.InformationView
{
    using GalaSoft.MvvmLight.Command;
    using Zenterix.MessageBus;
    using Zenterix.MessageBus.CmdReport;
    using Zenterix.WatchFrame.InformationView.ViewModel;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    public partial class RecommendLiveCtrl : UserControl
    {
        /// <summary>
        /// Pixel offset of the viewport's left edge into the strip; UpdateVideoListMargin keeps it
        /// within 0..iVideoListTotalWidth - iListWidth, or at 0 when the strip is narrower than the
        /// viewport.
        /// </summary>
        private int iStartPos;
        /// <summary>
        /// Visible strip width in pixels: the popup width less the gridVideoList side margins, less
        /// 2 more.
        /// </summary>
        private int iListWidth;
        private int iVideoListTotalWidth;
        /// <summary>
        /// Items moved per page; ResetPopup never lets it drop below 1, so a page step always moves
        /// at least one item width.
        /// </summary>
        private int iCanShowItemCount = 1;
        /// <summary>
        /// Width of one item in pixels (228); every page step and total width is a multiple of it.
        /// </summary>
        private static int kVideoItemWidth = 0xe4;
        /// <summary>
        /// Null until UserControl_Loaded runs, and null afterwards if DataContext is not an
        /// InfoViewModel; the hover handlers check for this.
        /// </summary>
        private InfoViewModel vm;

        public RecommendLiveCtrl()
        {
            this.InitializeComponent();
        }

        private void BtnLeft_Click(object sender, RoutedEventArgs e)
        {
            this.DoLeftClick();
            // The click is reported after paging, whether or not the list actually moved;
            // BtnRight_Click does the same with its own key.
            ClickEvent vent = new ClickEvent
            {
                sEventKey = "Audience/LiveRoom/Category/List/Pre"
            };
            CommImpl.Impl.PostMessage(vent);
        }

        private void BtnRight_Click(object sender, RoutedEventArgs e)
        {
            this.DoRightClick();
            ClickEvent vent = new ClickEvent
            {
                sEventKey = "Audience/LiveRoom/Category/List/Next"
            };
            CommImpl.Impl.PostMessage(vent);
        }

        public void AdjustPopupArrowPosition(int iPopupHorizontalOffset)
        {
            try
            {
                // Example: an offset of 100 and an ActualWidth of 80 give 140, so the arrow's left
                // margin becomes 136.
                double num = iPopupHorizontalOffset + base.ActualWidth / 2.0;
                Thickness margin = this.ImgArrrow.Margin;
                // Thickness is a struct, so the copy is changed and assigned back; the assignment
                // is skipped when the margin already matches.
                if (margin.Left != num - 4.0)
                {
                    margin.Left = num - 4.0;
                    this.ImgArrrow.Margin = margin;
                }
            }
            catch
            {
            }
        }

        private void DoLeftClick()
        {
            try
            {
                // After any update, a collapsed left button means iStartPos is 0, so the
                // visibility serves as the can-page test for both the button and the wheel.
                if (this.btnLeft.Visibility != Visibility.Collapsed)
                {
                    // Moves back one page, e.g. 684 pixels at 3 items per page;
                    // UpdateVideoListMargin raises anything below 0 back to 0.
                    this.iStartPos -= this.iCanShowItemCount * kVideoItemWidth;
                    this.UpdateVideoListMargin();
                }
            }
            catch
            {
            }
        }

        private void DoRightClick()
        {
            try
            {
                if (this.btnRight.Visibility != Visibility.Collapsed)
                {
                    // Moves forward one page; overshoot is clamped so the last page ends flush
                    // with the strip's end.
                    this.iStartPos += this.iCanShowItemCount * kVideoItemWidth;
                    this.UpdateVideoListMargin();
                }
            }
            catch
            {
            }
        }

        private void GameClassPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.vm != null)
                {
                    this.vm.bRecommendLayoutHover = true;
                }
            }
            catch
            {
            }
        }

        private void GameClassPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.vm != null)
                {
                    this.vm.bRecommendLayoutHover = false;
                }
            }
            catch
            {
            }
        }

        private void GridPopup_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // Wheel down (negative Delta) pages forward and wheel up pages back; a zero Delta
                // does nothing, and wheel paging posts no ClickEvent.
                if (e.Delta < 0)
                {
                    this.DoRightClick();
                }
                else if (e.Delta > 0)
                {
                    this.DoLeftClick();
                }
            }
            catch
            {
            }
        }

        public void ResetPopup(int iNewWidth, int iPopupHorizontalOffset, int iItemCount, int iCurItemIndex)
        {
            try
            {
                this.gridPopup.Width = (double)iNewWidth;
                this.GameClassPopup.HorizontalOffset = (double)-iPopupHorizontalOffset;
                this.AdjustPopupArrowPosition(iPopupHorizontalOffset);
                Thickness margin = this.gridVideoList.Margin;
                // Example: width 700 with side margins of 10 each gives 700 - 20 - 2 = 678.
                this.iListWidth = (iNewWidth - ((int)(margin.Left + margin.Right))) - 2;
                // Page size comes from the whole popup width, not iListWidth: 700 / 228 gives 3,
                // and any width under 228 gives 0, raised to 1 below.
                this.iCanShowItemCount = iNewWidth / kVideoItemWidth;
                if (this.iCanShowItemCount <= 0)
                {
                    this.iCanShowItemCount = 1;
                }
                this.iVideoListTotalWidth = iItemCount * kVideoItemWidth;
                // An index outside 0..iItemCount-1, which includes every index when the list is
                // empty, resets to the start; the margin is set directly because 0 needs no
                // clamping.
                if ((iCurItemIndex < 0) || (iCurItemIndex >= iItemCount))
                {
                    this.iStartPos = 0;
                    Thickness thickness2 = this.ListVideo.Margin;
                    thickness2.Left = 0.0;
                    this.ListVideo.Margin = thickness2;
                    this.UpdateLeftRightButtonVisiblity();
                }
                else
                {
                    // Rounds the index down to the first item of its page: index 7 with 3 per page
                    // gives item 6, so iStartPos becomes 1368, which stays unclamped for 10 items
                    // (2280 wide) with 678 visible.
                    int num = (iCurItemIndex / this.iCanShowItemCount) * this.iCanShowItemCount;
                    this.iStartPos = num * kVideoItemWidth;
                    this.UpdateVideoListMargin();
                }
            }
            catch
            {
            }
        }

        private void UpdateLeftRightButtonVisiblity()
        {
            try
            {
                // The left arrow shows whenever the strip is scrolled past its start; the right
                // arrow shows only while the strip extends beyond the viewport's right edge, so it
                // hides exactly at the end.
                bool flag = this.iStartPos > 0;
                bool flag2 = (this.iStartPos + this.iListWidth) < this.iVideoListTotalWidth;
                this.btnLeft.Visibility = flag ? Visibility.Visible : Visibility.Collapsed;
                this.btnRight.Visibility = flag2 ? Visibility.Visible : Visibility.Collapsed;
            }
            catch
            {
            }
        }

        private void UpdateVideoListMargin()
        {
            try
            {
                // The end bound is applied before the start bound, so a strip narrower than the
                // viewport, whose end bound is negative, still lands at 0; e.g. iStartPos 2052
                // with 678 visible and 2280 total becomes 1602.
                if ((this.iStartPos + this.iListWidth) > this.iVideoListTotalWidth)
                {
                    this.iStartPos = this.iVideoListTotalWidth - this.iListWidth;
                }
                if (this.iStartPos < 0)
                {
                    this.iStartPos = 0;
                }
                double num = 0.0;
                // The margin is the negated offset, shifting the strip left; 1602 gives a left
                // margin of -1602.
                if (this.iStartPos > 0)
                {
                    num = -this.iStartPos;
                }
                Thickness margin = this.ListVideo.Margin;
                margin.Left = num;
                this.ListVideo.Margin = margin;
                this.UpdateLeftRightButtonVisiblity();
            }
            catch
            {
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // vm is assigned only here, so the DataContext is read once, at load time.
            this.vm = base.DataContext as InfoViewModel;
        }
    }
}
