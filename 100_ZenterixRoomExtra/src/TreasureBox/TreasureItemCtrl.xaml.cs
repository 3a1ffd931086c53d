/*
 * One treasure item cell. Its award button reads the item index from Tag and asks the shared view
 * model to claim that box's prize.
 */
using System;
using System.Windows.Controls;

namespace Zenterix.RoomExtra.TreasureBox
{
    /// <summary>
    /// TreasureItemCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureItemCtrl : Grid
    {
        public TreasureItemCtrl()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        private void AwardBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // A Tag that cannot convert to uint throws here. The catch swallows it, so no
                // request is sent.
                uint index = System.Convert.ToUInt32(this.Tag);
                TreasureBoxViewModel.Instance().ReqAwardBoxPrizeDataAsync(index);
            }
            catch (Exception)
            {

            }
        }
    }
}
