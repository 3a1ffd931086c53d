/*
 * Tab strip and search box for the chat panel. When loaded, it installs TabMsgClick and
 * TabContactsClick callbacks on IMVM.Vm, so the view model can check the matching radio button
 * from any thread. Enter or the search button runs ReqSearch at once. Non-empty key releases and
 * the search button also start a 500 ms timer that searches again on its tick. The results popup
 * is shown while the box holds text and hidden when the box is cleared.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Zenterix.IM.ViewModel;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.IM.View
{
    /// <summary>
    /// ChatTabView.xaml 的交互逻辑
    /// </summary>
    public partial class ChatTabView : UserControl
    {
        /// <summary>
        /// One-shot timer: SearchTimer_Tick stops it before searching, so each start yields at most
        /// one search.
        /// </summary>
        private DispatcherTimer _searchTimer;

        public ChatTabView()
        {
            this.InitializeComponent();

            _searchTimer = new DispatcherTimer();
            _searchTimer.Interval = TimeSpan.FromMilliseconds(500);
            _searchTimer.Tick += SearchTimer_Tick;

            this.Loaded += (s, e) =>
            {
                // Compares the string form of obj with the enum member name, so the view model may
                // pass either the TabMode value or its name. Any other value leaves the tabs
                // unchanged. CheckBeginInvokeOnUI lets callers run off the UI thread.
                IMVM.Vm.TabMsgClick = (obj) =>
                {
                    try
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            if (obj.ToString() == IMVM.TabMode.TM_Msg.ToString())
                            {                               
                                this.radioMsg.IsChecked = true;
                            }
                        });
                    }
                    catch { }
                };

                IMVM.Vm.TabContactsClick = (obj) =>
                {
                    try
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            if (obj.ToString() == IMVM.TabMode.TM_Contacts.ToString())
                            {
                                this.radioContacts.IsChecked = true;
                            }
                        });
                    }
                    catch { }
                };
            };
        }

        private void Search_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter searches immediately. Because the text is non-empty, the timer is then
                // started too, so the same box is searched again on the tick.
                if (Key.Return == e.Key && this.tbSearch.Text != "")
                {
                    IMVM.Vm.ReqSearch(this.tbSearch.Text, false);
                }

                if (this.tbSearch.Text != "")
                {
                    _searchTimer.Start();

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        this.searchPopup.IsOpen = true;
                    });
                }
                else
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        this.searchPopup.IsOpen = false;
                    });
                }
            }
            catch { }
        }

        private void Search_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.tbSearch.Text != "")
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        this.searchPopup.IsOpen = true;
                    });
                }
            }
            catch { }
        }

        private void SearchTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first keeps the tick to a single run. The search uses the text in the
                // box at tick time, not at key release.
                _searchTimer.Stop();

                IMVM.Vm.ReqSearch(this.tbSearch.Text, false);
            }
            catch { }
        }

        private void Search_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Leaving the box cancels a pending timed search.
                if (_searchTimer != null)
                {
                    _searchTimer.Stop();
                }
            }
            catch { }
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            if (this.tbSearch.Text != "")
            {
                IMVM.Vm.ReqSearch(this.tbSearch.Text, false);

                // Same flow as Enter in Search_KeyUp: an immediate search followed by a timed
                // repeat.
                _searchTimer.Start();

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    this.searchPopup.IsOpen = true;
                });
            }
            else
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    this.searchPopup.IsOpen = false;
                });
            }
        }
    }
}
