/*
 * List of official messages that, once loaded, gives IMVM.Vm an OfficialMsgScroll callback.
 * Calling it from any thread makes the list select and scroll to its last entry.
 */
using System.Windows;
using System.Windows.Controls;

using Zenterix.IM.ViewModel;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.IM.View
{
    /// <summary>
    /// OfficialMsgView.xaml 的交互逻辑
    /// </summary>
    public partial class OfficialMsgView : UserControl
    {
        public OfficialMsgView()
        {
            InitializeComponent();

            this.Loaded += (s, e) =>
            {
                try
                {
                    // Assigned on each Loaded, so the callback targets the most recently loaded
                    // instance.
                    IMVM.Vm.OfficialMsgScroll = () =>
                    {
                        try
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                // Only more than five entries trigger scrolling; with 6 items,
                                // index 5 is selected. UpdateLayout runs either way.
                                if (officialMsgView.Items.Count > 5)
                                {
                                    officialMsgView.SelectedIndex = officialMsgView.Items.Count - 1;
                                    officialMsgView.ScrollIntoView(officialMsgView.SelectedItem);
                                }

                                this.UpdateLayout();
                            });
                        }
                        catch
                        {
                        }
                    };
                }
                catch { }
            };
        }
    }
}
