/*
 * Item view for one history record. The delete button is visible only while the pointer is over
 * the item's grid, appearing on MouseEnter and collapsing on MouseLeave.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MsgBus.LocalComm;
using Zenterix.MessageBus.CmdReport;

using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight;


namespace Zenterix.HistoryRecord.Ui
{
    /// <summary>
    /// RecordItemCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class RecordItemCtrl : UserControl
    {
        public RecordItemCtrl()
        {
            InitializeComponent();
        }

        private void TotalGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            delBtn.Visibility = Visibility.Visible;
        }

        private void TotalGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            // Collapsed rather than Hidden, so the button takes no layout space while it is not
            // shown.
            delBtn.Visibility = Visibility.Collapsed;
        }

    }
}
