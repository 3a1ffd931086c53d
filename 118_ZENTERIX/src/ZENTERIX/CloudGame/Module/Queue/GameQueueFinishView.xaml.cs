/*
 * Queue-finished view whose handlers forward to the GameQueueViewModel in DataContext. Start
 * reports StartAfterQueued and then starts the game. Cancel reports QuitAfterQueued and then
 * cancels the queue. Visibility changes are passed on with this view, sender and args. Each
 * handler returns quietly when DataContext is not that view model, logs click failures with
 * LogError and writes visibility failures to the console.
 */
using Zenterix.CloudGame.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using static Zenterix.CloudGame.Utility.LogHelper;

namespace Zenterix.CloudGame.Module.Queue
{
    /// <summary>
    /// 排队完成界面
    /// </summary>
    public partial class GameQueueFinishView : UserControl
    {
        public GameQueueFinishView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 点击开始
        /// </summary>
        private void OnClickStart(object sender, RoutedEventArgs args)
        {
            try
            {
                var vm = DataContext as GameQueueViewModel;
                if (vm == null) return;
                // The report call comes before StartGame, so it is made even if starting then
                // throws.
                vm.ReportHisee(GameQueueViewModel.ReportType.StartAfterQueued);
                vm.StartGame();
            }
            catch (Exception e)
            {
                LogError(e.Message);
            }
        }

        /// <summary>
        /// 点击取消排队
        /// </summary>
        private void OnClickCancel(object sender, RoutedEventArgs args)
        {
            try
            {
                var vm = DataContext as GameQueueViewModel;
                if (vm == null) return;
                vm.ReportHisee(GameQueueViewModel.ReportType.QuitAfterQueued);
                // If reporting throws, the cancel call is skipped and only the message is logged.
                vm.OnClickCancelQueue(this, sender, args);
            }
            catch (Exception e)
            {
                LogError(e.Message);
            }
        }

        private void _onQueueFinishViewVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var vm = DataContext as GameQueueViewModel;
                if (vm == null) return;
                vm.OnQueueFinishViewVisibleChanged(this, sender, e);
            }
            catch(Exception err)
            {
                Console.WriteLine(err);
            }
        }
    }
}
