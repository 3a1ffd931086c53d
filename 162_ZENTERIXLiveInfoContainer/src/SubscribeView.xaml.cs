/*
 * A subscribe panel whose data context is SubscribeVM.Instance(). A click posts a subscribe or
 * unsubscribe report, chosen by the view model's current bSubscribe, then runs SubscribeBtnCmd,
 * with any error swallowed.
 */
using Zenterix.LiveInfoContainer.Ui;
using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace Zenterix.LiveInfoContainer
{
    public partial class SubscribeView : Grid
    {
        public SubscribeView()
        {
            InitializeComponent();
            this.DataContext = SubscribeVM.Instance();
        }

        /// <summary>
        /// 点击订阅按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickSubscribe(object sender, RoutedEventArgs e)
        {
            try
            {
                SubscribeVM vm = SubscribeVM.Instance();
                //上报埋点
                if (!vm.bSubscribe)//订阅，上报订阅按钮
                {
                    CommImpl.Impl.PostMessage(new CmdReport.ClickEvent
                    {
                        sEventKey = "Audience/LiveRoom/Subscribe",
                        sEventDes = "点击/观众端/直播间/订阅"
                    });
                }
                else//已订阅，上报取消订阅
                {
                    CommImpl.Impl.PostMessage(new CmdReport.ClickEvent
                    {
                        sEventKey = "Audience/LiveRoom/Unsubscribe",
                        sEventDes = "点击/观众端/直播间/取消订阅"
                    });
                }
                // The report is picked from the state before the command runs, so it names the
                // action being requested; a null command is skipped.
                vm.SubscribeBtnCmd?.Execute(null);
            }
            catch
            {
            }
        }
    }
}
