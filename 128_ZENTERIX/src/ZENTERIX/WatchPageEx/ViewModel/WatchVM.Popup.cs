namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM
    {
        private LiveRoomPopupWndMgr popupWndMgr = new LiveRoomPopupWndMgr();

        /// <summary>
        /// Reports the team view button's exposure when the tool bar shows it. Nothing in the code
        /// fills vMatchTeamViews or opens the team view popup (ToolWnd/Module/MatchTeamViewAudio),
        /// so the button never shows and there is nothing to report.
        /// </summary>
        private void CheckReportShowTeamViewBtn()
        {
        }
    }
}
