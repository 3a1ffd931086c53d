/*
 * Code-behind for the game hall entry layout: it binds to the shared GameViewVm singleton, hands
 * itself to it, and reports impressions when the page or the game tab becomes visible. Both
 * visibility handlers read the new value through its string form, and if parsing fails isVisible
 * stays false so nothing is reported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.GameCenter.GamePage.GameView.ViewModel;
using Zenterix.GameCenter.Helpers;

namespace Zenterix.GameCenter.GamePage.GameView
{
    public partial class GameViewEntryLayout
    {
        public GameViewEntryLayout()
        {
            InitializeComponent();
            DataContext = GameViewVm.Instance;
            // Runs after InitializeComponent and after DataContext is set, so the view model
            // receives a fully built layout.
            GameViewVm.Instance.InitGameViewEntryLayout(this);
        }

        private void GamePage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool isVisible;
                bool.TryParse(e.NewValue.ToString(), out isVisible);
                if (isVisible)
                {
                    // Fires on every change to visible, so each reshow counts as a fresh page
                    // impression.
                    ReportHelper.Instance.ImpressionPageView("游戏厅");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void GameTab_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool isVisible;
                bool.TryParse(e.NewValue.ToString(), out isVisible);
                if (isVisible)
                {
                    // The tab JSON is fetched each time the tab becomes visible, so the report
                    // reflects the current tab list.
                    var tabJson = GameViewVm.Instance.GetGameTabJson();
                    ReportHelper.Instance.ImpressionGameCenterTab(tabJson);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
