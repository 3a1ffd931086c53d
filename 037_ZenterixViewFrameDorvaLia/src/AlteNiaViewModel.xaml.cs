/*
 * Resizes the home page's banner area and reports the usable list width to the view model whenever
 * the root grid changes size. It also shows the banner's left and right arrow buttons only while
 * the mouse is over the banner.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.ViewFrame.DorvaLia
{
    /// <summary>
    /// DorvaLia 首页;
    /// </summary>
    public partial class DorvaLia : Page
    {
        //四个banner 的配置.
        static int kMidBanneNormalHeight = 210;
        /// <summary>
        /// Sizes come in two sets, normal and large. Each set gives the middle banner one size and
        /// the left and right banners a shared smaller size.
        /// </summary>
        static int kMidBanneNormalWidth = 640;
        static int kLeftBanneNormalHeight = 167;
        static int kLeftBanneNormalWidth = 510;
        static int kMidBanneLargeHeight = 243;
        static int kMidBanneLargeWidth = 740;
        static int kLeftBanneLargeHeight = 194;
        static int kLeftBanneLargeWidth = 592;
        //4窗口界面动态适配调整
        private void RootGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // The usable width is the grid width minus 62 (44 + 18); a 1500-wide grid gives
                // 1438. The view model is told only when this differs from the width it already
                // holds.
                int iCurWidth = (int)RootGrid.ActualWidth - 44 - 18;
                if(iCurWidth != vm.iVideoListWidth)
                {
                    vm.AdjustVideoItemShowWidth(iCurWidth);
                }
                // The threshold is 1600. At 1599 the middle banner gets 640x210 and each side gets
                // 510x167. At 1600 or more they get 740x243 and 592x194.
                if (RootGrid.ActualWidth < 1600)
                {
                    // The banner grid's height follows the middle banner, the tallest of the
                    // three.
                    GirdBanner.Height = kMidBanneNormalHeight;
                    BannerMid.Height = kMidBanneNormalHeight;
                    BannerMid.Width = kMidBanneNormalWidth;

                    BannerLeft.Height = kLeftBanneNormalHeight;
                    BannerLeft.Width = kLeftBanneNormalWidth;
                    BannerRight.Height = kLeftBanneNormalHeight;
                    BannerRight.Width = kLeftBanneNormalWidth;
                }
                else
                {
                    GirdBanner.Height = kMidBanneLargeHeight;
                    BannerMid.Height = kMidBanneLargeHeight;
                    BannerMid.Width = kMidBanneLargeWidth;

                    BannerLeft.Height = kLeftBanneLargeHeight;
                    BannerLeft.Width = kLeftBanneLargeWidth;
                    BannerRight.Height = kLeftBanneLargeHeight;
                    BannerRight.Width = kLeftBanneLargeWidth;
                }
            }
            catch
            {
            }
        }
        //显示 banner 的左右箭头
        private void GirdBanner_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                leftBtn.Visibility = Visibility.Visible;
                rightBtn.Visibility = Visibility.Visible;
            }
            catch
            { }
        }
        //隐藏 banner 的左右箭头
        private void GirdBanner_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Hidden keeps the buttons' layout space, so hovering in and out does not shift
                // the banner.
                leftBtn.Visibility = Visibility.Hidden;
                rightBtn.Visibility = Visibility.Hidden;
            }
            catch
            { }
        }

    }

}
