/*
 * Code-behind for the owned-games list, bound to the shared games library. Each button handler
 * reads the item bound to the clicked button, calls the matching game action and, for most
 * actions, reports the click with a short label. Download buttons expect an MGameBase item, while
 * uninstall, launch and update expect a RecentGameViewModel and act on its GameBase. If the bound
 * item is of the other type, the click does nothing. When the page becomes visible, it sends an
 * impression for the my-games tab.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.GameCenter.GamePage.GameUser.ViewModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.ViewModels;

namespace Zenterix.GameCenter.GamePage.GameUser.Page
{
    /// <summary>
    /// MyGamePage.xaml 的交互逻辑
    /// </summary>
    public partial class MyGamePage : UserControl
    {
        public MyGamePage()
        {
            this.InitializeComponent();
            this.DataContext = GamesManager.Instance.GamesLibrary;
        }

        private void OnClickPauseButton(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is MGameBase vm)
                {
                    vm.PauseDownloadingGame();
                    WelriToReporter.ReportGameLibraryButtonClick(vm, "pause");
                }
            }
        }
        private void OnClickContinueButton(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is MGameBase vm)
                {
                    // Continue, Install and Retry make the identical GetGame call with the same
                    // arguments; only the report label sent afterwards differs.
                    vm.GetGame(AppGetModeEnum.NormalGet, true, true, false);
                    WelriToReporter.ReportGameLibraryButtonClick(vm, "continue");
                }
            }
        }

        private void OnClickInstallButton(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is MGameBase vm)
                {
                    vm.GetGame(AppGetModeEnum.NormalGet, true, true, false);
                    WelriToReporter.ReportGameLibraryButtonClick(vm, "install");
                }
            }
        }

        private void OnClickRetryButton(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is MGameBase vm)
                {
                    vm.GetGame(AppGetModeEnum.NormalGet, true, true, false);
                    WelriToReporter.ReportGameLibraryButtonClick(vm, "retry");
                }
            }
        }

        private void OnClickDeleteButton(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is MGameBase vm)
                {
                    // A finished download is deleted outright and no click is reported. Any other
                    // state, such as Downloading, Paused or an error, cancels the download and
                    // reports "delete".
                    if (vm.AppState == AppStateEnum.Downloaded)
                    {
                        vm.DeleteDownloadedGame();
                    }
                    else
                    {
                        vm.CancelDownloadingGame();
                        WelriToReporter.ReportGameLibraryButtonClick(vm, "delete");
                    }
                }
            }
        }

        private void OnClickUninstallButton(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is RecentGameViewModel vm)
                {
                    // Mobile games use UninstallGame, report "unload" and return; every other game
                    // type goes to UninstallOtherTypeGame with no report.
                    if (vm.GameBase.GameType == GameTypeEnum.MobileGame)
                    {
                        vm.GameBase.UninstallGame();
                        WelriToReporter.ReportGameLibraryButtonClick(vm.GameBase, "unload");
                        return;
                    }
                    
                    vm.GameBase.UninstallOtherTypeGame();
                }
            }
        }

        private void OnClickLaunchButton(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is RecentGameViewModel vm)
                {
                    // Launches with an empty first argument, the item's MiniGameAdInfo and the
                    // mode text "normal".
                    vm.GameBase.LaunchGame("", vm.MiniGameAdInfo, "normal");
                    WelriToReporter.ReportGameLibraryButtonClick(vm.GameBase, "open");
                }
            }
        }

        private void OnClickUpdateButton(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                if (b.DataContext is RecentGameViewModel vm)
                {
                    // Update reuses the same GetGame call as the download buttons, but on the
                    // GameBase of the RecentGameViewModel.
                    vm.GameBase.GetGame(AppGetModeEnum.NormalGet, true, true, false);
                    WelriToReporter.ReportGameLibraryButtonClick(vm.GameBase, "update");
                }
            }
        }

        private void MyGamePage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Same visibility check as the reserve page, but it reports the my-games tab name
                // instead.
                if (Boolean.TryParse(e.NewValue.ToString(), out var isVisibile) && isVisibile)
                {
                    var gameTab = GameUserVm.Instance.MyGameTab.TabName;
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
