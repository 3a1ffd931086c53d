/*
 * Keeps one replay bar in this control's ReplayGrid, creating it on first use or moving it here
 * from another Grid, then asks the player view model to refresh the position display; all of this
 * runs inside the delegate given to InvokeOnUIAsync.
 */
using System;
using System.Windows.Controls;

namespace Zenterix.VideoPlayer
{
    public partial class ReplayControl : UserControl
    {
        private Zenterix.ReplayBar.ReplayBar replayBar;
        public ReplayControl()
        {
            InitializeComponent();
        }

        public void CreateReplayBar()
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(delegate {
                    // If the bar is already in this grid, returning early prevents adding it twice
                    // and skips the position refresh.
                    if (replayBar != null && replayBar.Parent == this.ReplayGrid)
                    {
                        return;
                    }
                    if (replayBar == null)
                    {
                        replayBar = new Zenterix.ReplayBar.ReplayBar();
                    }
                    if (replayBar.Parent == null)
                    {
                        this.ReplayGrid.Children.Add(replayBar);
                    }
                    else if (replayBar.Parent != this.ReplayGrid)
                    {
                        // When the current parent is not a Grid, the bar stays where it is, but
                        // the refresh below still runs.
                        Grid parent = replayBar.Parent as Grid;
                        if (parent != null)
                        {
                            parent.Children.Remove(replayBar);
                            this.ReplayGrid.Children.Add(replayBar);
                        }
                    }
                    Zenterix.VideoPlayer.ViewModel.PlayerVM.Instance.NotifyUIUpdatePos();
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
