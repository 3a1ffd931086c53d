/*
 * Hosts two horizontally scrolling strips, a tag list (TagScrollView) and a live-item list
 * (liveScrollView), and binds both to the shared HomePageVm singleton. Resizing pushes new item
 * widths to the view model, then recomputes button states and snaps each strip's offset back onto
 * an item boundary. Scroll events record how many whole items have scrolled past, and the live
 * strip asks the view model for more items when it hits its right end. The view model receives
 * this control on Loaded, and the first tag scroll restores the tag page once view-model
 * initialisation has signalled or five seconds have passed.
 */
using BelvaTra.Login;
using BelvaTra.Report;
using Zenterix.HomePage.ViewModel;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.HomePage
{
    public partial class LiveTagList : UserControl
    {
        #region Fields

        /// <summary>
        /// Whole items scrolled past in each strip, for example offset 650 over items 200 wide
        /// gives 3; Grid_OnSizeChanged multiplies this back into an offset (600).
        /// </summary>
        private int _liveScrollCount;
        private int _tagScrollCount;

        /// <summary>
        /// Set on the first tag scroll change and never cleared, so UpdateTagPage runs at most once
        /// per instance.
        /// </summary>
        private bool _updateTagPage;

        #endregion Fields

        #region Constructors

        public LiveTagList()
        {
            InitializeComponent();

            DataContext = HomePageVm.Instance;

            this.Loaded += LiveTagList_Loaded;
        }

        private void LiveTagList_Loaded(object sender, RoutedEventArgs e)
        {
            // Registration waits for Loaded so the view model only gets the control once its
            // visual tree exists.
            HomePageVm.Instance.SetTagListCtrl(this);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Scrolls so that position width comes into view. Zero is ignored. With viewport 800 at
        /// offset 0, 900 jumps straight there and exactly 800 pages right. At offset 1600, 500
        /// (below 1600-800) jumps and 1000 pages left.
        /// </summary>
        public void UpdateLivePage(double width)
        {
            if (Math.Abs(width) < 0.00001)
            {
                return;
            }
            if (width >= liveScrollView.ViewportWidth + liveScrollView.HorizontalOffset)
            {
                if (width > liveScrollView.ViewportWidth + liveScrollView.HorizontalOffset)
                {
                    liveScrollView.ScrollToHorizontalOffset(width);
                }
                else
                {
                    liveScrollView.PageRight();
                }

            }
            if (width < liveScrollView.HorizontalOffset)
            {
                if (width < liveScrollView.HorizontalOffset - liveScrollView.ViewportWidth)
                {
                    liveScrollView.ScrollToHorizontalOffset(width);
                }
                else
                {
                    liveScrollView.PageLeft();
                }
            }
        }

        /// <summary>
        /// 点击时切换动画效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GameLiveRadio_Click(object sender, RoutedEventArgs e)
        {
            var ctrl = sender as UI.GameLiveRadio;
            if (ctrl == null)
            {
                return;
            }
            // Hover is switched off before the click animation so the two never play together.
            ctrl.ShowHoverAnimation = false;
            ctrl.ShowClickAnimation = true;
        }


        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // The button is hidden only while the login panel shows with CurSelectTag equal to
            // -101.
            if (HomePageVm.Instance.ShowLoginPanel && HomePageVm.Instance.CurSelectTag == -101)
            {
                HomePageVm.Instance.TagGameLiveBtnVisible = false;
            }
            else
            {
                HomePageVm.Instance.TagGameLiveBtnVisible = true;
            }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            HomePageVm.Instance.TagGameLiveBtnVisible = false;
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            LoginService.Instance.Login(BelvaTra.FXService.Instance.GetMainWnd());
        }

        private void LeftButton_OnClick(object sender, RoutedEventArgs e)
        {
            TagScrollView.PageLeft();
        }

        private void RightButton_OnClick(object sender, RoutedEventArgs e)
        {
            TagScrollView.PageRight();
        }

        private void Grid_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Fixed amounts are subtracted from the grid width, so a 1000-wide grid gives 822 for
            // tags and 970 for live items.
            var tagListWidth = mainGrid.ActualWidth - 110 - 68;
            var liveWidth = mainGrid.ActualWidth - 30;
            // Widths go to the view model first, so the button checks and AdjustListShowCount
            // below see the new item sizes.
            HomePageVm.Instance.UpdateTagItemWidth(tagListWidth);
            HomePageVm.Instance.UpdateLiveRadioItemWidth(liveWidth);
            UpdateTagBtnVisible();
            UpdateLiveBtnVisible();
            HomePageVm.Instance.AdjustListShowCount();
            //避免出现没有滚动应为的位置
            if (liveScrollView.HorizontalOffset > 0)
            {
                // If the old offset lies past the new width, it snaps to the recorded item
                // boundary; otherwise the strip returns to the start.
                if (liveWidth < liveScrollView.HorizontalOffset)
                {
                    liveScrollView.ScrollToHorizontalOffset(HomePageVm.Instance.GetLiveRadioTotalWidth() * _liveScrollCount);
                }
                else
                {
                    liveScrollView.ScrollToHome();
                }

            }
            if (TagScrollView.HorizontalOffset > 0)
            {
                if (tagListWidth < TagScrollView.HorizontalOffset)
                {
                    TagScrollView.ScrollToHorizontalOffset(HomePageVm.Instance.GetTagRadioTotalWidth() * _tagScrollCount);
                }
                else
                {
                    TagScrollView.ScrollToHome();
                }
            }
        }

        private void UpdateTagPage()
        {
            // Counts whole viewports in the current tag's offset and pages right that many times;
            // offset 2000 over viewport 800 gives 2 pages.
            var page = (int)Math.Floor(HomePageVm.Instance.CurTagOffset() / TagScrollView.ViewportWidth);

            for (int i = 0; i < page; i++)
            {
                TagScrollView.PageRight();
            }
        }

        /// <summary>
        /// 在分类页内为了改变界面效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GameLiveRadio_MouseEnter(object sender, MouseEventArgs e)
        {
            var ctrl = sender as UI.GameLiveRadio;
            if (ctrl == null)
            {
                return;
            }
            var ctrlChecked = ctrl.IsChecked;
            // Hover only plays for unchecked or indeterminate items; a checked item keeps its
            // state.
            if (!(ctrlChecked.GetValueOrDefault() == true && ctrlChecked.HasValue))
            {
                ctrl.ShowHoverAnimation = true;
            }
        }


        /// <summary>
        /// 开播频道大图MouseLeave事件
        /// </summary>
        private void GameLiveRadio_MouseLeave(object sender, MouseEventArgs e)
        {
            var ctrl = sender as UI.GameLiveRadio;
            if (ctrl == null)
            {
                return;
            }
            ctrl.ShowHoverAnimation = false;
        }

        private void LiveRadioLeftBtn_OnClick(object sender, RoutedEventArgs e)
        {
            liveScrollView.PageLeft();
        }
        private void LiveRadioRightBtn_OnClick(object sender, RoutedEventArgs e)
        {
            liveScrollView.PageRight();
        }

        private void LiveScrollView_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel down (negative delta) pages right and wheel up pages left, a whole page per
            // notch; zero delta does nothing.
            if (e.Delta < 0)
            {
                liveScrollView.PageRight();
            }
            else if (e.Delta > 0)
            {
                liveScrollView.PageLeft();
            }
        }

        private void UpdateTagBtnVisible()
        {
            // A button is disabled within 0.1 of its end, which absorbs fractional offsets.
            HomePageVm.Instance.GameTagLeftEnable = Math.Abs(TagScrollView.HorizontalOffset - 0) < 0.1 ? false : true;
            HomePageVm.Instance.GameTagRightEnable = Math.Abs(TagScrollView.HorizontalOffset + TagScrollView.ViewportWidth - TagScrollView.ExtentWidth) < 0.1 ? false : true;
        }

        private void UpdateLiveBtnVisible()
        {
            HomePageVm.Instance.TagGameLiveLeftBtnEnable = Math.Abs(liveScrollView.HorizontalOffset - 0) < 0.1 ? false : true;
            // The live right button is also disabled when all items fit, e.g. 3 items of 300 in a
            // 1000 viewport.
            HomePageVm.Instance.TagGameLiveRightBtnEnable = Math.Abs(liveScrollView.HorizontalOffset + liveScrollView.ViewportWidth - liveScrollView.ExtentWidth) < 0.1 || HomePageVm.Instance.vCurGameShowList.Count * HomePageVm.Instance.GetLiveRadioTotalWidth() <= liveScrollView.ViewportWidth ? false : true;
        }

        private async void ListViewer_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.HorizontalOffset > 0)
            {
                _tagScrollCount = (int)(e.HorizontalOffset / HomePageVm.Instance.GetTagRadioTotalWidth());
            }
            else
            {
                _tagScrollCount = 0;
            }

            UpdateTagBtnVisible();

            //当TagScrollView的宽度改变的时候 需要进入到相对应的页面
            if (!_updateTagPage)
            {
                _updateTagPage = true;
                // The wait runs on a pool thread so the UI stays responsive; after it, execution
                // resumes on the UI thread and pages even if the signal never came.
                await Task.Run(() => { HomePageVm.Instance.WaitVmInit.WaitOne(5000); });
                UpdateTagPage();
            }
        }

        private void LiveScrollView_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrl = sender as ScrollViewer;

            // Truncating both to int treats a fractional gap at the right end as reaching it; a
            // zero offset or an unscrollable strip never triggers loading.
            if (scrl != null && (scrl.HorizontalOffset != 0) && (scrl.ScrollableWidth != 0) && (int)scrl.HorizontalOffset == (int)scrl.ScrollableWidth)
            {
                HomePageVm.Instance.InscreaseSubscribeItem();
            }

            if (e.HorizontalOffset > 0)
            {
                _liveScrollCount = (int)(e.HorizontalOffset / HomePageVm.Instance.GetLiveRadioTotalWidth());
            }
            else
            {
                _liveScrollCount = 0;
            }

            UpdateLiveBtnVisible();

            //在追加之后允许往右移动
            if (HomePageVm.Instance.vInscreasGameInfoItem.Count > 0)
            {
                HomePageVm.Instance.TagGameLiveRightBtnEnable = true;
            }
        }

        private void GameTag_OnClick(object sender, RoutedEventArgs e)
        {
            // Choosing a tag shows the live strip from its first item.
            liveScrollView.ScrollToHome();
        }

        #endregion Methods
    }
}
