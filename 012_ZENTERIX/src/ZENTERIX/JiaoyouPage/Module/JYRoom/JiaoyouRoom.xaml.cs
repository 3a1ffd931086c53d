/*
 * Keeps the room layout in step with the shared JiaoyouVM state. It resizes the presenter's
 * gdVideo grid, chooses top or bottom alignment for MainGrid, and sets a top margin on
 * presenterContainer. All of this happens in UpdateVerticalAlignment, which runs from two places:
 * the size-change handler, and the view model's HasVideoChangeAction event after being posted to
 * the UI thread. Each run reads the view model flags and the control's current ActualWidth and
 * ActualHeight.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoyouPage.ViewModel;
using BelvaTra;
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.Module.JYRoom
{
    /// <summary>
    /// JiaoyouRoom.xaml 的交互逻辑
    /// </summary>
    public partial class JiaoyouRoom : UserControl
    {
        /// <summary>
        /// Caps for gdVideo, and the top offset, used when virtual image PK runs without open
        /// video.
        /// </summary>
        private readonly int kOnlyOpenPKWidth = 640;
        private readonly int kOnlyOpenPKHeight = 512;
        private readonly int kOnlyOpenTopOffset = 20;

        private readonly int kBothOpenWidth = 448;
        private readonly int kBothOpenHeight = 544;

        public JiaoyouRoom()
        {
            this.InitializeComponent();
            
            this.pkContainer.DataContext = JiaoyouVM.Instance;
            
            JiaoyouVM.Instance.HasVideoChangeAction += HasVideoChangeAction;
        }

        private void FrameworkElement_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateVerticalAlignment(JiaoyouVM.Instance.bIsVideoMode);
        }

        private void HasVideoChangeAction(bool bHasVideo)
        {
            // Posted to the UI thread because the update writes sizes, alignment and margins on
            // WPF elements.
            Helper.InvokeOnUIAsync(() =>
            {
                UpdateVerticalAlignment(bHasVideo);
            });
        }

        private void UpdateVerticalAlignment(bool bHasVideo)
        {
            try
            {
                JiaoyouVM vm = JiaoyouVM.Instance;
                var container = PresenterUserControl.Instance;
                if (vm.bIsVideoMode)
                {
                    if (vm.bIsVirtualImagePK)
                    {
                        int w = 1, h = 1;
                        if (vm.bIsOpenVideo)
                        {
                            // Compares the height left after the tool bar with the 544 cap.
                            // Example: ActualHeight 580 and a tool bar of 50 leave 530, which is
                            // below 544, so MainGrid aligns to the top, and h becomes min(580,
                            // 544) = 544.
                            if (this.ActualHeight - this.toolContainer.ActualHeight < kBothOpenHeight)
                            {
                                this.MainGrid.VerticalAlignment = VerticalAlignment.Top;
                            }
                            else
                            {
                                this.MainGrid.VerticalAlignment = VerticalAlignment.Bottom;
                            }

                            w = (int)Math.Min(this.ActualWidth, kBothOpenWidth);
                            h = (int)Math.Min(this.ActualHeight, kBothOpenHeight);
                        }
                        else
                        {
                            // Subtracts the 20-pixel top margin that presenterContainer gets in
                            // this mode further down. Example: ActualHeight 600 and a tool bar of
                            // 50 give xx = 580 and leave 530, which is not below 512, so the grid
                            // aligns to the bottom and h = min(580, 512) = 512.
                            var xx = this.ActualHeight - kOnlyOpenTopOffset;
                            if (xx - this.toolContainer.ActualHeight < kOnlyOpenPKHeight)
                            {
                                this.MainGrid.VerticalAlignment = VerticalAlignment.Top;
                            }
                            else
                            {
                                this.MainGrid.VerticalAlignment = VerticalAlignment.Bottom;
                            }

                            w = (int)Math.Min(this.ActualWidth, kOnlyOpenPKWidth);
                            h = (int)Math.Min(xx, kOnlyOpenPKHeight);
                        }

                        // The size is truncated to int and never exceeds the caps, but it shrinks
                        // when the control is smaller.
                        container.gdVideo.Width = w;
                        container.gdVideo.Height = h;
                    }
                    else
                    {
                        // Outside virtual image PK the grid gets a fixed 512 by 288, and writes
                        // are skipped when the value already matches.
                        if (container.gdVideo.Width != 512)
                        {
                            container.gdVideo.Width = 512;
                        }

                        if (container.gdVideo.Height != 288)
                        {
                            container.gdVideo.Height = 288;
                        }

                        // Here a fixed height of 670 decides the alignment, and the tool bar
                        // height is not taken into account.
                        if (this.ActualHeight < 670)
                        {
                            this.MainGrid.VerticalAlignment = VerticalAlignment.Top;
                        }
                        else
                        {
                            this.MainGrid.VerticalAlignment = VerticalAlignment.Bottom;
                        }
                    }
                }
                else
                {
                    if (container.gdVideo.Width != 512)
                    {
                        container.gdVideo.Width = 512;
                    }

                    if (container.gdVideo.Height != 288)
                    {
                        container.gdVideo.Height = 288;
                    }

                    this.MainGrid.VerticalAlignment = VerticalAlignment.Bottom;
                }

                // Uses the same condition as the only-PK branch, but applies it whether or not
                // video mode is on. Comparing the truncated top value avoids re-assigning an equal
                // Thickness.
                if (vm.bIsVirtualImagePK && vm.bIsOpenVideo == false)
                {
                    if (((int)this.presenterContainer.Margin.Top) != kOnlyOpenTopOffset)
                    {
                        this.presenterContainer.Margin = new Thickness(0, kOnlyOpenTopOffset, 0, 0);
                    }
                }
                else if (((int)this.presenterContainer.Margin.Top) != 0)
                {
                    this.presenterContainer.Margin = new Thickness(0, 0, 0, 0);
                }
            }
            catch (Exception e)
            {
                // Only the message is logged, and any layout changes made before the failure stay
                // in place.
                LogHelper.LogError(e.Message);
            }
        }
    }
}
