/*
 * Stutter tip panel bound to the shared VideoVM singleton; both buttons open its line/stream popup
 * and then post a click event to the message bus.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus.CmdReport;
using Zenterix.PlayerModel.ViewModel;
using Zenterix.PlayerModel.Ui;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.PlayerModel
{
    /// <summary>
    ///     卡顿提示界面
    /// </summary>
    public partial class VideoChangeLineTip
    {
        public VideoChangeLineTip()
        {
            InitializeComponent();
            DataContext = VideoVM.Instance();
        }


        private void changeLineBtn_Click(object sender, RoutedEventArgs e)
        {
            // When no popup handler is set, the null-conditional skips it, but the click event is
            // still posted.
            VideoVM.Instance().PopupLineStream?.Invoke();

            Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/CatonPage/SwitchLine" });
        }

        private void changeRateBtn_Click(object sender, RoutedEventArgs e)
        {
            // This invokes the same popup as the line switch button; only the reported event key
            // differs.
            VideoVM.Instance().PopupLineStream?.Invoke();

            Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/CatonPage/SwitchRate" });
        }

    }
}
