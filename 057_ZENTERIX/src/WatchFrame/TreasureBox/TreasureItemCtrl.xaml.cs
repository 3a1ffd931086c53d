/*
 * When its award button is clicked, each prize item control asks the shared view model to claim
 * the prize for the sequence id held in its Tag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using Zenterix.MessageBus;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.TreasureBox.ViewModel;

namespace Zenterix.WatchFrame.TreasureBox
{
    public partial class TreasureItemCtrl : Grid
    {
        public TreasureItemCtrl()
        {
            InitializeComponent();
        }

        private void AwardBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A Tag of "3" gives 3 and a null Tag gives 0. A non-numeric Tag throws, and the
                // click is dropped without notice.
                var seqId = System.Convert.ToUInt32(this.Tag);

                TreasureBoxViewModel.Instance().ReqAwardBoxPrizeDataAsync(seqId);
            }
            catch (Exception ex)
            {

            }
        }

    }
}
