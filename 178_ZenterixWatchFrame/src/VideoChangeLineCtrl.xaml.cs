/*
 * Binds to the WatchViewModel instance and turns two buttons into bus messages. Each button first
 * requests the line/stream window with LineStreamWndReq, then posts a ClickEvent whose key tells
 * the two buttons apart.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.ViewModel;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// VideoChangeLineCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class VideoChangeLineCtrl : UserControl
    {
        public VideoChangeLineCtrl()
        {
            InitializeComponent();
            DataContext = WatchViewModel.Instance();
        }

        /// <summary>
        /// A failed post is only written to DebugView. The ClickEvent posts in both handlers run
        /// outside this try.
        /// </summary>
        private void _sendShowLineStreamWindowReq()
        {
            try
            {
                var cmd = new LineStreamWndReq();
                CommImpl.Impl.PostMessage(cmd);
            }
            catch (Exception exception)
            {
                DebugView.WriteLine(exception.Message);
            }
        }

        private void changeLineBtn_Click(object sender, RoutedEventArgs e)
        {
            _sendShowLineStreamWindowReq();
            // The two event keys differ only in their last path segment, SwitchLine or SwitchRate.
            CommImpl.Impl.PostMessage(new ClickEvent
            {
                sEventKey =
                    "Audience/LiveRoom/CatonPage/SwitchLine"
            });
        }

        private void changeRateBtn_Click(object sender, RoutedEventArgs e)
        {
            _sendShowLineStreamWindowReq();
            CommImpl.Impl.PostMessage(new ClickEvent
            {
                sEventKey =
                    "Audience/LiveRoom/CatonPage/SwitchRate"
            });
        }
    }
}
