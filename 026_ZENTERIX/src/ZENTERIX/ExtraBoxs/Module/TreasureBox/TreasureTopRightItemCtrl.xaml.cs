/*
 * A WPF grid whose button click asks the shared TreasureBoxVm instance to load advertise config
 * keyed by this control's Tag, logging any exception instead of letting it escape.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel;
using BelvaTra.Log;

namespace Zenterix.ExtraBoxs.Module.TreasureBox
{
    public partial class TreasureTopRightItemCtrl : Grid
    {
        public TreasureTopRightItemCtrl()
        {
            InitializeComponent();
        }

        private void AwardTopRightBoxBtn_Click(object? sender, RoutedEventArgs e)
        {
            try
            {
                // Tag must be set before a click; a null Tag throws here, and the catch below logs
                // it.
                TreasureBoxVm.Instance.LoadAdvertiseCfg(Tag.ToString(), 0);
            }
            catch (Exception exception)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", exception.Message, 2);
            }
        }
    }
}
