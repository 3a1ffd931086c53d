/*
 * A draggable details window whose DataContext follows the ReCardInfo property of the shared
 * AnchorRecommendVm singleton through a one-way binding. When built, it subscribes to
 * ExtraBoxHelper.ActGrayFilter and applies the stored ActGrayFilterResult straight away. When
 * closed, it unsubscribes and brings the main window to the foreground. The left and right buttons
 * page the horizontal image strip by one viewport width, and the scroll handler shows or hides
 * them from the current offset. Click and visibility handlers forward report and navigation calls
 * to the view model, and most handlers catch and log their exceptions instead of letting them
 * escape.
 */
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Shader.Gray;
using BelvaTra.UI;
using Zenterix.ExtraBoxs.Module.AnchorRecommend.ViewModel;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;

namespace Zenterix.ExtraBoxs.Module.AnchorRecommend
{
    /// <summary>
    /// DetailsPageWnd.xaml 的交互逻辑
    /// </summary>
    public partial class DetailsPageWnd
    {
        public DetailsPageWnd()
        {
            InitializeComponent();
            try
            {
                // Binding DataContext to ReCardInfo, rather than assigning it once, lets the
                // window's content follow whichever card the view model holds when that property
                // reports a change.
                var binding = new Binding("ReCardInfo")
                {
                    Source = AnchorRecommendVm.Instance,
                    Mode = BindingMode.OneWay
                };
                SetBinding(DataContextProperty, binding);
                Closed += DetailsPageWnd_Closed;
                // This is a static event, so the window stays subscribed until the Closed handler
                // removes it. The next call applies the value already stored, so the window starts
                // in the right state without waiting for the event.
                ExtraBoxHelper.ActGrayFilter += ActGrayFilter;
                SetActGrayFilter(ExtraBoxHelper.ActGrayFilterResult);
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        private void ActGrayFilter(bool result)
        {
            // Effect is a dependency property that can only be changed on the thread owning the
            // element, so the update is marshalled to the UI thread.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                SetActGrayFilter(result);
            });
        }

        private void SetActGrayFilter(bool result)
        {
            try
            {
                // A null effect removes the gray shader, and true installs a new GrayFilter each
                // time.
                GrayFilter grayFilter = null;
                if (result)
                {
                    grayFilter = new GrayFilter();
                }

                DetailsPageRootGrid.Effect = grayFilter;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void DetailsPageWnd_Closed(object sender, EventArgs e)
        {
            try
            {
                // Removing the handler releases this window from the static event, so a closed
                // window is no longer updated.
                ExtraBoxHelper.ActGrayFilter -= ActGrayFilter;
                // After closing, the main window from FXService is brought to the front through
                // the user32 SetForegroundWindow import declared below.
                var hwnd = new WindowInteropHelper(FXService.Instance.GetMainWnd()).Handle;
                SetForegroundWindow(hwnd);
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The close click is reported before Close runs, and closing then triggers
                // DetailsPageWnd_Closed.
                AnchorRecommendVm.Instance.ClickGameDetailReport("close");
                Close();
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        private void DownloadQrCode_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window closes first, and then the view model handles the button click with
                // the arguments 1 and true.
                Close();
                AnchorRecommendVm.Instance.AnchorRecommendBtnClicked(1, true);
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        private void LeftButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pages back by one viewport width: with ActualWidth 400 and offset 600 the target
                // is 200. ScrollViewer clamps a negative target to 0.
                var w = ImageScrollViewer.ActualWidth;
                var o = ImageScrollViewer.HorizontalOffset - w;
                ImageScrollViewer.ScrollToHorizontalOffset(o);
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        private void RightButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pages forward by one viewport width: with width 400 and offset 600 the target is
                // 1000. A target past ScrollableWidth ends at the end of the strip.
                var w = ImageScrollViewer.ActualWidth;
                var o = ImageScrollViewer.HorizontalOffset + w;
                ImageScrollViewer.ScrollToHorizontalOffset(o);
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        private void ImageScrollViewer_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // Arrows follow the offset. A ScrollableWidth under 0.001 means the images fit, so
                // both arrows hide. At the start only the right arrow shows, at the end only the
                // left, and otherwise both. Example: ScrollableWidth 800 at offset 800 hides the
                // right arrow.
                var ow = ImageScrollViewer.HorizontalOffset;
                var sw = ImageScrollViewer.ScrollableWidth;
                if (Math.Abs(sw) < 0.001)
                {
                    LeftButton.Visibility = Visibility.Hidden;
                    RightButton.Visibility = Visibility.Hidden;
                }
                else if (ow <= 0)
                {
                    LeftButton.Visibility = Visibility.Hidden;
                    RightButton.Visibility = Visibility.Visible;
                }
                else if (ow >= sw)
                {
                    LeftButton.Visibility = Visibility.Visible;
                    RightButton.Visibility = Visibility.Hidden;
                }
                else
                {
                    LeftButton.Visibility = Visibility.Visible;
                    RightButton.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        private void Zoom_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Marking the arrow keys handled in the preview phase keeps them from reaching the
                // element underneath, where they would otherwise scroll or move focus.
                if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Left || e.Key == Key.Right)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove only works while the left button is down, hence the check. Any left press
            // that no child handles starts a window drag.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void DetailsPageWnd_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, and parsing its text gives false for anything else, so
                // only a change to visible runs the reset.
                bool.TryParse(e.NewValue.ToString(), out var result);
                if (result)
                {
                    // Each time the window is shown, the image strip returns to its start and an
                    // exposure is reported.
                    ImageScrollViewer?.ScrollToHome();
                    AnchorRecommendVm.Instance.ExposureDetailsPageWnd();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        private void ImageScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // verticalOffset is where the inner viewer would land: delta 120 at offset 0 gives
                // -120, which marks the event handled. The delta is also applied to
                // MainScrollViewer, so the page scrolls while the pointer is over the strip, and
                // then the same args are raised on MainScrollViewer.
                var verticalOffset = ImageScrollViewer.VerticalOffset - e.Delta;
                MainScrollViewer.ScrollToVerticalOffset(MainScrollViewer.VerticalOffset - e.Delta);

                if (verticalOffset <= 0 || verticalOffset >= ImageScrollViewer.ScrollableHeight)
                {
                    e.Handled = true;
                }
                MainScrollViewer.RaiseEvent(e);
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        private void ActivityBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the card's ActivityUrl through the view model, then reports an "activity"
                // click.
                var url = AnchorRecommendVm.Instance.ReCardInfo.ActivityUrl;
                AnchorRecommendVm.Instance.JumpTelmeTo(url);
                AnchorRecommendVm.Instance.ClickGameDetailReport("activity");
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogUtils.LogLevel.ERROR);
            }
        }

        /// <summary>
        /// Win32 import used by the Closed handler to give focus back to the main window.
        /// </summary>
        [DllImport("user32")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
