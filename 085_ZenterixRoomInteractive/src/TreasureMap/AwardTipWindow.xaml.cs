/*
 * Shows an award tip bound to the shared TreasureMapViewModel instance; clicking its icon button
 * clears that view model's showAwardTip flag, and any exception from that setter is swallowed so
 * the click handler never throws.
 */
using Zenterix.RoomInteractive.TreasureMap.ViewModel;
using BelvaTra.UILibrary.UI;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.TreasureMap
{
    /// <summary>
    /// AwardTipWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AwardTipWindow : UserControl
    {
        private TreasureMapViewModel vm;
        public AwardTipWindow()
        {
            InitializeComponent();
            vm = TreasureMapViewModel.Instance();
            this.DataContext = vm;
        }

        private void IconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.showAwardTip = false;
            }
            catch (Exception)
            {
            }
        }
    }
}
