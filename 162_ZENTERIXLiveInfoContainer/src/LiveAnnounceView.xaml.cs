/*
 * Shows the presenter announcement bound to the LiveInfoVM singleton, with a popup that shows the
 * full text on hover. Entering the grid opens the popup and restarts a 300 ms timer. Each tick
 * checks two hover flags, one for the grid and one for the popup. It closes the popup and stops
 * the timer only when the pointer is over neither, so the pointer can move from the grid into the
 * popup without it closing. The popup is also closed when the grid becomes hidden or the main
 * window moves. A "more" button appears only when the measured text width reaches the text block's
 * MaxWidth.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using Zenterix.LiveInfoContainer.ViewModel;
using System.Windows.Threading;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// LiveAnnounceView.xaml 的交互逻辑
    /// </summary>
    public partial class LiveAnnounceView : UserControl
    {
        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so StayTimer_Tick can touch expandPopup
        /// directly.
        /// </summary>
        private DispatcherTimer StayTimer;
        /// <summary>
        /// True while the pointer is over the announcement grid; set in Grid_MouseEnter, cleared in
        /// Grid_MouseLeave.
        /// </summary>
        private bool bAnnounGridHover = false;
        /// <summary>
        /// True while the pointer is over the popup; together with the grid flag it decides whether
        /// a tick closes the popup.
        /// </summary>
        private bool bAnnounPopHover = false;
        public LiveAnnounceView()
        {
            InitializeComponent();
            this.DataContext = LiveInfoVM.Instance();
            try
            {
                // The timer is assigned before the main-window subscription, so if that
                // subscription throws, the hover logic still works and only close-on-move is lost.
                StayTimer = new DispatcherTimer();
                StayTimer.Interval = TimeSpan.FromMilliseconds(300);
                StayTimer.Tick += new EventHandler(StayTimer_Tick);
                // A popup sits in its own window and does not track the main window's position, so
                // the popup is simply closed when the main window moves.
                Application.Current.MainWindow.LocationChanged += new EventHandler(MainWindow_LocationChanged);
            }
            catch (Exception )
            { }
        }

        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                expandPopup.IsOpen=false;
            }
            catch (Exception )
            { }
        }

        /// <summary>
        /// Example: the pointer leaves the grid at 0 ms and enters the popup at 100 ms; at the 300
        /// ms tick the popup flag is true, so the popup stays and the timer keeps checking every
        /// 300 ms until both flags are false.
        /// </summary>
        private void StayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (bAnnounGridHover == false && bAnnounPopHover == false)
                {
                    StayTimer.Stop();
                    expandPopup.IsOpen = false;
                }
            }
            catch (Exception )
            { }
        }
        
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bAnnounGridHover = true;
                expandPopup.IsOpen = true;
                if (StayTimer != null)
                {
                    // Stopping before Start restarts the interval, so the first check comes a full
                    // 300 ms after the latest entry.
                    if (StayTimer.IsEnabled == true)
                        StayTimer.Stop();
                    StayTimer.Start();
                }
            }
            catch (Exception )
            { }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Only clears the flag; the popup is closed by the next tick, not here.
                bAnnounGridHover = false;
            }
            catch (Exception )
            { }
        }

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Compares the string forms of the new value, so only a change to false closes the
                // popup and stops the timer; becoming visible does nothing.
                if (e.NewValue.ToString() == false.ToString())
                {
                    expandPopup.IsOpen = false;
                    if (StayTimer != null && StayTimer.IsEnabled == true)
                    {
                        StayTimer.Stop();
                    }
                }
            }
            catch (Exception )
            { }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the press handled keeps it from reaching the grid's ancestors.
                e.Handled = true;
            }
            catch (Exception)
            { }
        }

        private void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Measures the text with the same font settings as announceMent, using the current
                // thread's culture.
                Typeface typeFace = new Typeface(announceMent.FontFamily, announceMent.FontStyle, announceMent.FontWeight, announceMent.FontStretch);
                FormattedText formattedText = new FormattedText(announceMent.Text,
                                                              Thread.CurrentThread.CurrentCulture,
                                                              announceMent.FlowDirection,
                                                              typeFace,
                                                              announceMent.FontSize,
                                                              announceMent.Foreground);
                // The width is truncated to int before the compare; e.g. 200.7 against MaxWidth
                // 200 gives 200 >= 200, so the button shows. If MaxWidth is unset (infinity), the
                // button is always collapsed.
                bool bCut=(int)formattedText.WidthIncludingTrailingWhitespace >= announceMent.MaxWidth;
                if (bCut)
                {
                    moreBtn.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    moreBtn.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch (Exception )
            { }
        }
        private void expandPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Leaving the popup only clears its flag; whether it closes is decided by the next
                // tick.
                bAnnounPopHover = false;
            }
            catch (Exception)
            { }
        }

        private void expandPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Keeps the popup open across ticks while the pointer is over it, even after the
                // grid flag has been cleared.
                bAnnounPopHover = true;
            }
            catch (Exception)
            { }
        }

        private void expandPopup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Same as the grid's handler: clicks in the popup are marked handled so they do
                // not reach elements above it.
                e.Handled = true;
            }
            catch (Exception)
            { }
        }
    }
}
