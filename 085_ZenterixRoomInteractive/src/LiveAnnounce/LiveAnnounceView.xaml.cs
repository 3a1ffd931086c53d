/*
 * Code-behind for the live announcement strip. It binds to the shared LiveAnnounceViewModel and
 * opens an expand popup while the mouse is over the strip or the popup. Mouse enter and leave
 * handlers on the grid and the popup set two hover flags. A 300 ms timer, started on grid entry,
 * polls those flags and closes the popup once neither is set. The popup also closes when the main
 * window moves or the grid becomes hidden. A "more" button is shown only when the announcement
 * text is as wide as the text block's MaxWidth or wider.
 */
using ZENTERIX;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using BelvaTra.UILibrary.Wnd.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Wup;
using BelvaTra.Dispatcher;
using Zenterix.RoomInteractive.UPInter;
using System.Windows.Threading;
using Zenterix.MsgBus;

namespace Zenterix.RoomInteractive.LiveAnnounce
{
    /// <summary>
    /// LiveAnnounceView.xaml 的交互逻辑
    /// </summary>
    public partial class LiveAnnounceView : UserControl
    {
        /// <summary>
        /// Started or restarted on grid entry. It stops itself once both hover flags are false, and
        /// it is also stopped when the grid is hidden.
        /// </summary>
        private DispatcherTimer StayTimer;
        /// <summary>
        /// Set while the mouse is over the strip grid. Together with the popup flag below, it keeps
        /// the popup open.
        /// </summary>
        private bool bAnnounGridHover;
        private bool bAnnounPopHover;

        public LiveAnnounceView()
        {
            InitializeComponent();
            // The shared view model is assigned outside the try, so a failure here propagates out
            // of the constructor.
            this.DataContext = LiveAnnounceViewModel.Instance();
            try
            {
                this.StayTimer = new DispatcherTimer();
                this.StayTimer.Interval = TimeSpan.FromMilliseconds(300d);
                this.StayTimer.Tick += new EventHandler(this.StayTimer_Tick);
                // Closes the popup whenever the main window moves, instead of leaving it where it
                // was.
                Application.Current.MainWindow.LocationChanged += MainWindow_LocationChanged;
            } catch (Exception) { }
        }

        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                this.expandPopup.IsOpen = false;
            } catch (Exception) { }
        }

        private void StayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Polling instead of closing on grid leave gives the mouse up to one interval to
                // cross from the grid onto the popup. Once the popup's enter handler has set its
                // flag, the popup stays open.
                if (!this.bAnnounGridHover && !this.bAnnounPopHover)
                {
                    this.StayTimer.Stop();
                    this.expandPopup.IsOpen = false;
                }
            }
            catch (Exception) { }
        }
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                this.bAnnounGridHover = true;
                this.expandPopup.IsOpen = true;

                if (this.StayTimer != null)
                {
                    // Stopping before starting resets the interval, so the first check comes a
                    // full 300 ms after this entry.
                    if (this.StayTimer.IsEnabled)
                    {
                        this.StayTimer.Stop();
                    }
                    this.StayTimer.Start();
                }
            }
            catch (Exception) { }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                this.bAnnounGridHover = false;
            }
            catch (Exception) { }
        }

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed bool. Comparing its string with "False" selects the moment
                // the grid becomes invisible.
                if (e.NewValue.ToString() == false.ToString())
                {
                    this.expandPopup.IsOpen = false;
                    if (this.StayTimer != null)
                    {
                        if (this.StayTimer.IsEnabled)
                        {
                            this.StayTimer.Stop();
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the click handled stops it from bubbling to ancestor elements.
                e.Handled = true;
            } catch (Exception) { }
        }

        private void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                Typeface ty = new Typeface(this.announceMent.FontFamily, this.announceMent.FontStyle, this.announceMent.FontWeight, this.announceMent.FontStretch);
                // Measures the text in the block's own font at the SystemHelper.dWndDIP factor.
                // The width is truncated before the compare. For example, 199.7 against a MaxWidth
                // of 200 becomes 199, and the button stays collapsed.
                FormattedText fText = new FormattedText(this.announceMent.Text, System.Threading.Thread.CurrentThread.CurrentCulture, this.announceMent.FlowDirection, ty, this.announceMent.FontSize, this.announceMent.Foreground, SystemHelper.dWndDIP);
                if ((int)fText.WidthIncludingTrailingWhitespace >= this.announceMent.MaxWidth)
                {
                    this.moreBtn.Visibility = Visibility.Visible;
                }
                else
                {
                    this.moreBtn.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception) { }
        }

        private void expandPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Clearing this flag alone does not close anything. The next timer tick closes the
                // popup if the grid flag is also clear.
                this.bAnnounPopHover = false;
            }
            catch (Exception) { }
        }

        private void expandPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                this.bAnnounPopHover = true;
            }
            catch (Exception) { }
        }

        private void expandPopup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Keeps clicks inside the popup from reaching elements behind it.
                e.Handled = true;
            }
            catch (Exception) { }
        }
    }
}
