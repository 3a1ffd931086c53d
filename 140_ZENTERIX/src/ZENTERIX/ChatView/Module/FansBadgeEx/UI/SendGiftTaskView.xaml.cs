/*
 * Code-behind for a gift task list: clicking a task button sends the gift described by the
 * FansBadgeTaskItem in the button's Tag, using the room and pid held by the shared FansBadgeVMEx
 * instance. OnSendGiftFinsih receives the result. A zero pay code triggers a task-info refresh one
 * second later, and any other code shows the response message as a toast.
 */
using BelvaTra.Tools;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.FansBadgeEx.UI
{
    /// <summary>
    /// 赠礼任务
    /// </summary>
    public partial class SendGiftTaskView : UserControl
    {
        ViewModel.FansBadgeVMEx _vm;
        public SendGiftTaskView()
        {
            InitializeComponent();
            _vm = ViewModel.FansBadgeVMEx.Instance;
            DataContext = _vm;
        }
        private void FansSpecialTask_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button button = sender as Button;
                if (button == null)
                {
                    return;
                }
                // Compares full type names, so only a Tag of exactly FansBadgeTaskItem is accepted
                // and a derived type is ignored.
                if ((button.Tag).GetType().ToString() == typeof(Zenterix.ChatView.Model.FansBadgeTaskItem).ToString())
                {
                    Zenterix.ChatView.Model.FansBadgeTaskItem task = button.Tag as Zenterix.ChatView.Model.FansBadgeTaskItem;
                    if (task == null)
                    {
                        return;
                    }
                    // Item id, count and price come from the task; bIsJiaoyou is fixed to false
                    // and the source is always "giftbar".
                    ElteVio.SendModel sendModel = new ElteVio.SendModel()
                    {
                        lPid = _vm.m_lCurPid,
                        iItemId = task.iPropId,
                        iItemCount = task.iPropNums,
                        itemGoldBean = task.iPropItemPrice,
                        lRoomId = _vm.lRoomId,
                        bIsJiaoyou = false,
                        actCallBack = OnSendGiftFinsih,//ZENTERIX-177028
                        sSourceType = "giftbar"
                    };
                    ElteVio.SendGiftHelper.ReqSendGift(sendModel);
                    LogHelper.LogInfo($"fans send gift id:{task.iPropId}, count:{task.iPropNums}, price:{task.iPropItemPrice}");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnSendGiftFinsih(ElteVio.SendGiftRsp rsp)
        {
            if (rsp == null)
            {
                LogHelper.LogError($"rsp==null");
                return;
            }
            try
            {
                LogHelper.LogInfo($"fans send gift finish ret code:{rsp.iRetCode}, pay code:{rsp.iPayRespCode}");
                // Pay code 0 counts as success here; iRetCode is only logged.
                if (rsp.iPayRespCode == 0)
                {
                    //1s后延迟请求
                    DelayTaskHelp.Instance.AddTask(1 * 1000, (data) =>
                    {
                        _vm?.QueryFansGroupTaskInfo();
                    }, null);
                }
                else
                {
                    _vm.ToastText = rsp.sRspMsg;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
