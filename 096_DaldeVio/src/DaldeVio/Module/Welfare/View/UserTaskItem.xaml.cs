/*
 * Task row whose button routes a click to WelfareVm according to the UserTaskItemInfo held in Tag.
 * An hourly box task is awarded, a finished task has its prize claimed, and any other task is sent
 * off to be completed. Exceptions are logged, not rethrown.
 */
using System.Windows.Controls;
using DaldeVio.Module.Welfare.Model;
using DaldeVio.Module.Welfare.ViewModel;
using DaldeVio.Module.Welfare.Report;
using System;
using System.Windows;

namespace DaldeVio.Module.Welfare.View
{
    public partial class UserTaskItem
    {
        public UserTaskItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 领取或去完成 任务 点击事件
        /// </summary>
        private void TaskBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Tag holds anything else, including null, the click does nothing.
                if (Tag is UserTaskItemInfo itemInfo)
                {
                    var welfareVM = WelfareVm.Instance;

                    // 宝箱（整点）任务
                    if (itemInfo.IsHourBoxTask)
                    {
                        var hourBoxInfo = itemInfo.HourBoxInfo;
                        welfareVM.AwardLiveBox_TaskPopup(itemInfo.TaskId, hourBoxInfo.ResourceType, hourBoxInfo.MpExtend);
                        return;
                    }

                    // 领取任务
                    if (itemInfo.IsFinished)
                    {
                        welfareVM.ReceiveUserLevelTaskPrize(itemInfo.TaskId, itemInfo);
                        return;
                    }

                    // 完成任务
                    welfareVM.ToCompleteTask(itemInfo);
                    return;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
    }
}
