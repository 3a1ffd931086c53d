/*
 * Connects a scrolling list view to the shared VocoViewModel singleton and drives its paging. When
 * the list reaches the bottom of the scroll area, or the content is too short to scroll at all,
 * the view asks the view model for more live items. Visibility changes are copied into the view
 * model's m_bUIVisible flag. The constructor gives the view model two callbacks, so it can start
 * the fill check and scroll the list back to the top.
 */
using System.CodeDom.Compiler;
using System.Windows.Controls;
using VOCO;
using System.Threading.Tasks;
using BelvaTra.VocoAgent.ViewModel;
using System.Windows;
using BelvaTra.UI;
using BelvaTra.Report;

namespace BelvaTra.VocoAgent
{
    /// <summary>
    /// EntryLayout.xaml 的交互逻辑
    /// </summary>
    public partial class EntryLayout : UserControl
    {
        public EntryLayout()
        {
            InitializeComponent();

            this.IsVisibleChanged += EntryLayout_IsVisibleChanged;

            this.DataContext = VocoViewModel.Instance;
            // These assignments replace any delegates set by an earlier instance, so only the most
            // recently built layout receives the callbacks.
            VocoViewModel.Instance.ActionCheckIncrease = this.CheckIncrease;
            VocoViewModel.Instance.ActionScrollToHome = this.OnActionScrollToHome;
        }

        private void EntryLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // WPF boxes the new visibility as a bool, and a null value is treated as hidden.
                if (e.NewValue!=null&&(bool)e.NewValue)
                {
                    VocoViewModel.Instance.m_bUIVisible = true;
                }
                else
                {
                    VocoViewModel.Instance.m_bUIVisible = false;
                }
            }
            catch { }
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer viewer = sender as ScrollViewer;

                // More items are loaded only at the true bottom. The nonzero checks skip the zero
                // offset of a list that cannot scroll, which CheckIncrease handles instead.
                if (viewer != null && viewer.VerticalOffset != 0 && viewer.ScrollableHeight != 0 && viewer.VerticalOffset == viewer.ScrollableHeight)
                {
                    VocoViewModel.Instance.IncreaseLivesItem();
                }
            }
            catch
            {
            }
        }

        private void OnActionScrollToHome()
        {
            try
            {
                // The scroll is posted through the UI helper so it runs on the UI thread,
                // whichever thread invokes the callback.
                BelvaTra.UI.Helper.InvokeOnUIAsync(new System.Action(() =>
                {
                    VocoScrollViewer.ScrollToHome();
                }));
            }
            catch
            {
            }
        }
        
        private async void CheckIncrease()
        {
            try
            {
                await Task.Delay(200);

                // Appends a page every 200 ms while loads succeed and the list still fits without
                // a scrollbar, so the first screen fills enough for OnScrollChanged to fire. It
                // stops once scrolling becomes possible or the mode leaves DATA_SUCCEED.
                while (VocoViewModel.Instance.eDataMode == VocoViewModel.DataMode.DATA_SUCCEED && VocoScrollViewer.ScrollableHeight == 0)
                {
                    VocoViewModel.Instance.IncreaseLivesItem();
                    await Task.Delay(200);
                }
            }
            catch
            {
            }
        }
    }
}
