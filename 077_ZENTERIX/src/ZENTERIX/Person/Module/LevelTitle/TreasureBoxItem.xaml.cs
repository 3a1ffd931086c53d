/*
 * One treasure box entry whose Tag carries its model. Clicking the award button passes that model
 * to the shared PersonVM to claim it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Person.ViewModel;

namespace Zenterix.Person.Module.LevelTitle
{
    /// <summary>
    /// TreasureBoxItem.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureBoxItem : UserControl
    {
        public TreasureBoxItem()
        {
            InitializeComponent();
        }
        private void AwardBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var it = Tag as Model.TrBoxItem;
                // A null Tag, or a Tag of any other type, makes the click do nothing.
                if (it != null)
                {
                    PersonVM.Instance.AwardLiveBox(it);
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
