/*
 * Resume prompt for a GameViewModel. Cancel stops the game and closes, Start closes and resumes
 * the game, and every close reactivates the owner window.
 */
using System.Windows;
using Zenterix.CloudGame.ViewModel;
using static Zenterix.CloudGame.Utility.LogHelper;

namespace Zenterix.CloudGame.Module.ResumeGame
{
    /// <summary>
    /// 游戏提示框
    /// </summary>
    public partial class ResumeGamePopup
    {
        public ResumeGamePopup()
        {
            InitializeComponent();
            // The Closing hook runs for button closes too, so focus returns to the owner whichever
            // way the popup ends.
            Closing += (sender, args) => { Owner?.Activate(); };
            UseLayoutRounding = true;
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            if(DataContext is GameViewModel v)
            {
                v.StopGame();
                Close();
            }
        }

        private void OnClickStart(object sender, RoutedEventArgs e)
        {
            if (DataContext is GameViewModel v)
            {
                // With any other DataContext, neither button closes the popup.
                Close();
                v.ResumeGame();
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
