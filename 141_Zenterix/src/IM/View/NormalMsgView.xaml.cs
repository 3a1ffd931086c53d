/*
 * Chat message list and input box. When loaded, it hands IMVM.Vm a NormalMsgScroll callback that
 * selects and scrolls to the last message on the UI thread. Pressing Enter in the input sends its
 * text through ReqSendMsg, and closing the tips clears bBlacklistTips.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Zenterix.IM.ViewModel;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.IM.View
{
    /// <summary>
    /// NormalMsgView.xaml 的交互逻辑
    /// </summary>
    public partial class NormalMsgView : UserControl
    {
        public NormalMsgView()
        {
            InitializeComponent();

            this.Loaded += (s, e) =>
            {
                try
                {
                    IMVM.Vm.NormalMsgScroll = () =>
                    {
                        try
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                // Selecting the last index marks it and also gives ScrollIntoView
                                // its target. With 6 items, index 5 is chosen.
                                if (normalMsgView.Items.Count > 5)
                                {
                                    //消息数量大于5开始滚动
                                    normalMsgView.SelectedIndex = normalMsgView.Items.Count - 1;
                                    normalMsgView.ScrollIntoView(normalMsgView.SelectedItem);
                                }

                                // The layout update runs whether or not the list scrolled.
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

        private void CloseTips(object sender, RoutedEventArgs e)
        {
            try
            {
                IMVM.Vm.bBlacklistTips = false;
            }
            catch
            {
            }
        }

        private void KeyDown_Send(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Only Enter sends. The text is passed as it stands, even when empty.
                IMVM.Vm.ReqSendMsg(tbInput.Text);
            }
        }
    }
}
