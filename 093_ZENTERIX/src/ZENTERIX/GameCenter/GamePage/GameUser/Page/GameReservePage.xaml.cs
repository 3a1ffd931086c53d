/*
 * Code-behind for the reserved-games list, bound to the shared game reserver. Button clicks act on
 * the MGameBase item bound to the clicked button. One button starts getting the game and moves to
 * the my-games tab, another cancels the reservation, and becoming visible sends an impression
 * report for the reserve tab.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.GameCenter.GamePage.GameUser.ViewModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.ViewModels;
using BelvaTra.UI;

namespace Zenterix.GameCenter.GamePage.GameUser.Page
{
    /// <summary>
    /// GameReservePage.xaml 的交互逻辑
    /// </summary>
    public partial class GameReservePage : UserControl
    {
        public GameReservePage()
        {
            InitializeComponent();
            this.DataContext = GamesManager.Instance.GameReserver;
        }

        private void FXTextButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is MGameBase vm)
                {
                    // MyGameTabCmd posts a switch to the my-games tab unless that tab is already
                    // current, and it reports the click either way.
                    vm.GetGame(AppGetModeEnum.NormalGet, true, true, false);
                    GameUserVm.Instance.MyGameTabCmd?.Execute(null);
                }
            }
        }

        private void FXTextButton_Click_1(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is MGameBase vm)
                {
                    GamesManager.Instance.GameReserver.CancelReserveGame(vm);
                }
            }
        }

        private void GameReservePage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so parsing its text gives true only when the page has
                // just become visible.
                if (Boolean.TryParse(e.NewValue.ToString(), out var isVisibile) && isVisibile)
                {
                    var gameTab = GameUserVm.Instance.ReserveGameTab.TabName;
                    ReportHelper.Instance.ImpressionMyGameTabToPage(gameTab);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
    }
}
