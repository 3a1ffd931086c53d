/*
 * Schedule strip bound to the view model from Instance(), the same source MatchGrid uses. Border
 * resizes, arrow buttons, presenter-title clicks and daily-schedule buttons are passed to
 * view-model methods. Loaded gives matchScribe the border as its parent, and Unloaded clears its
 * cache and removes that parent.
 */
using Zenterix.MatchModel.UI;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.MatchModel
{
    public partial class ScheduleCtrl : UserControl
    {
        private ViewModel.CompetitionViewModel vm;
        public ScheduleCtrl()
        {
            InitializeComponent();
            vm = ViewModel.CompetitionViewModel.Instance();
            this.DataContext = vm;
            UseLayoutRounding = true;
        }      

        private void ScheduleBorder_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            if (vm != null)
            {
                // The truncated width lets the view model recompute how many schedule entries fit.
                vm.AjustScheduleShowCountOnListWidthChange((int)ScheduleBorder.ActualWidth);
            }
        }

        private void ScheduleItemTitleGird_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only elements whose Tag is a ScheduleInfo react, and the live view that opens is
            // chosen by its lPresenterId.
            var tag = (sender as FrameworkElement)?.Tag as ViewModel.CompetitionViewModel.ScheduleInfo;
            if (tag == null) { return; }//tag为ScheduleInfo的对象

            if (vm != null)
            {
                vm.ShowLiveByPresentUid(tag.lPresenterId);
            }
        }

        private void ScheduleCtrl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            matchScribe.SetParent(this.ScheduleBorder);
        }

        private void ScheduleCtrl_UnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            //清理控件
            matchScribe?.CleanCache();
            // Pairs with SetParent in Loaded so the parent can be set again on the next load.
            matchScribe.SetParent(null);
        }

        private void LeftButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            vm.ScheduleLeftButtonCommand();
        }

        private void RightButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            vm.ScheduleRightButtonCommand();
        }

        private void DailyScheduleRadioBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                DailyScheduleRadioButton btn = sender as DailyScheduleRadioButton;
                if (vm != null && btn.DataContext != null)
                {
                    // Same button type as in MatchGrid, but here the DataContext goes to
                    // ChangeDailyScheduleCommand.
                    vm.ChangeDailyScheduleCommand(btn.DataContext);
                }
            }
            catch { }
        }
        
    }
}
