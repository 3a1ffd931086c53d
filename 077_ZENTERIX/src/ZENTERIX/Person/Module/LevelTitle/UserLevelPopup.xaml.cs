/*
 * Popup that shows user level details and is driven by the shared PersonVM. Opening it through
 * OpenEx and closing the code view both reset the view model's bShowQCode flag, so the popup
 * starts without that view. The close path also asks the view model to refresh level info.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.Person.ViewModel;

namespace Zenterix.Person.Module.LevelTitle
{
    /// <summary>
    /// UserLevelPopup.xaml 的交互逻辑
    /// </summary>
    public partial class UserLevelPopup : System.Windows.Controls.Primitives.Popup
    {
        public UserLevelPopup()
        {
            InitializeComponent();
        }
        public void OpenEx()
        {
            try
            {
                // Resetting the flag before setting IsOpen means each opening starts from the
                // default view, even if the code view was left showing.
                ClearQCode();
                IsOpen = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void ShowLevelPageBtn_Clicked(object sender, MouseButtonEventArgs e)
        {
            if (PersonVM.Instance.ShowLevelPageCmd.CanExecute("44"))
            {
                PersonVM.Instance.ShowLevelPageCmd.Execute("44");
            }
            // The popup closes even when the command cannot execute.
            IsOpen = false;
        }
        private void Close_QCode(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ClearQCode();
                PersonVM.Instance.UpdateUserLevelInfo();
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ClearQCode()
        {
            try
            {
                if(PersonVM.Instance.bShowQCode)
                {
                    PersonVM.Instance.bShowQCode = false;
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
