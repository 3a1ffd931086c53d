/*
 * Queuing view that forwards cancel clicks and visibility changes to the GameQueueViewModel in its
 * DataContext.
 */
using Zenterix.CloudGame.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.CloudGame.Module.Queue
{
    /// <summary>
    /// 排队界面
    /// </summary>
    public partial class GameQueueView : UserControl
    {

        public GameQueueView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 点击取消排队
        /// </summary>
        private void OnClickCancel(object sender, RoutedEventArgs args)
        {
            var vm = DataContext as GameQueueViewModel;
            if (vm == null) return;
            // Reported with QuitWhileQueuing before cancelling, which tells this cancel apart from
            // the finished view's QuitAfterQueued.
            vm.ReportHisee(GameQueueViewModel.ReportType.QuitWhileQueuing);
            vm.OnClickCancelQueue(this, sender, args);
        }

        private void _onQueueViewVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            try
            {
                var vm = DataContext as GameQueueViewModel;
                if (vm == null) return;
                // Failures here go to the console only; the cancel handler above has no catch.
                vm.OnQueueViewVisibleChanged(this, sender, args);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
