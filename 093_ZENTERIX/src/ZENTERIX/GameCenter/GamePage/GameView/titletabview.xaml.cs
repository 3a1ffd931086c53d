/*
 * Title tab strip bound to GameViewVm; a click on a TabCtrl whose Tag holds a TabInfo passes that
 * TabInfo to GameViewVm.GameTabClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.GameCenter.GamePage.GameView.ViewModel;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.UI;

namespace Zenterix.GameCenter.GamePage.GameView
{
    public partial class TitleTabView
    {
        public TitleTabView()
        {
            InitializeComponent();
            DataContext = GameViewVm.Instance;
        }

        private void GameTabCtrl_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The as-casts turn clicks from other senders, or tags without a TabInfo, into
                // silent no-ops.
                var tabCtrl = sender as TabCtrl;
                if (tabCtrl != null)
                {
                    var data = tabCtrl.Tag as TabInfo;
                    if (data != null)
                    {
                        GameViewVm.Instance.GameTabClick(data);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the view model are logged by message only, so a failed tab switch
                // leaves the UI unchanged.
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
