/*
 * Code-behind for one treasure item. Its award button claims the prize for the task ID stored in
 * Tag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.TreasureBox.ViewModel;

namespace Zenterix.WatchFrame.TreasureBox
{
    public partial class TreasureItemCtrl 
    {
        public TreasureItemCtrl()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private void AwardBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A Tag such as "3" gives 3. A value that cannot convert throws, and the catch
                // skips the request.
                var taskid = Convert.ToUInt32(Tag);
                TreasureBoxViewModel.Instance().ReqAwardBoxPrizeDataAsync(taskid);
            }
            catch (Exception) { }
        }

    }
}
