/*
 * One user task row whose Tag carries a UserTaskItemInfo. Its two buttons hand that item to the
 * shared PersonVM, one to collect the task prize and one to go and complete the task.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Person.ViewModel;

namespace Zenterix.Person.Module.LevelTitle
{
    /// <summary>
    /// UserTaskItem.xaml 的交互逻辑
    /// </summary>
    public partial class UserTaskItem : UserControl
    {
        public UserTaskItem()
        {
            InitializeComponent();
        }

        private void ReceiveBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var it = Tag as Model.UserTaskItemInfo;
                // A null Tag, or a Tag of another type, leaves the click without effect.
                if (it != null)
                {
                    PersonVM.Instance.ReceiveUserLevelTaskPrize(it);
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ToCompleteBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var it = Tag as Model.UserTaskItemInfo;
                if(it != null)
                {
                    // Completing a task needs a jump target. A blank or whitespace JumpUrl is
                    // logged and the view model is not called.
                    if (string.IsNullOrWhiteSpace(it.JumpUrl))
                    {
                        LogHelper.LogError("it.JumpUrl is empty!");
                        return;
                    }
                    PersonVM.Instance.ToCompleteTask(it);
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
