/*
 * Dialog listing seat applications, bound to the shared WatchVM instance. Its apply and tab
 * buttons only forward to that view model's commands, so the approval and selection logic lives
 * there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYou.Module.WatchRoom.ViewModel;
using BelvaTra.Log;

namespace Zenterix.JiaoYou.Module.WatchRoom
{
    /// <summary>
    /// MeetingSeatApplyListWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MeetingSeatApplyListWindow : Window
    {
        public MeetingSeatApplyListWindow()
        {
            // Set before InitializeComponent so the XAML bindings resolve against the shared view
            // model as soon as they are created.
            this.DataContext = WatchVM.Instance;
            InitializeComponent();     
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
            }
        }


        private void TitleGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A double-click on the title is skipped so it does not start a drag; only a
                // single press moves the window.
                if (e.ClickCount != 2 && e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch
            {
            }
        }

        private void OneKeyToAgreeApplyClick(object sender, RoutedEventArgs e)
        {
            // The null-conditional call makes the button do nothing while the command is unset.
            WatchVM.Instance.OneKeyToAgreeBossApply?.Execute(null);
        }

        private void BossOnClick(object sender, RoutedEventArgs e)
        {
            // Boss and Master pass different enum values to the same command, so one command
            // serves both buttons and tells them apart by the argument.
            WatchVM.Instance.ApplyWndBtnSelectedCmd?.Execute(WatchVM.ApplyWndCheckBtnSelectItem.Boss);
        }

        private void MasterOnClick(object sender, RoutedEventArgs e)
        {
            WatchVM.Instance.ApplyWndBtnSelectedCmd?.Execute(WatchVM.ApplyWndCheckBtnSelectItem.Master);
        }
    }
}
