/*
 * Binds this tip control to the treasure-map view model, and its icon button hides the tip by
 * setting the model's showAwardTip to false.
 */
using BelvaTra.UI.Controls.Buttons;
using Zenterix.PropModule.TreasureMap.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropModule.TreasureMap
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
            // The DataContext is the object returned by TreasureMapViewModel.Instance().
            vm = TreasureMapViewModel.Instance();
            this.DataContext = vm;

        }

        private void IconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.vm.showAwardTip = false;
            }
            catch (Exception)
            {
            }
        }
    }
}
