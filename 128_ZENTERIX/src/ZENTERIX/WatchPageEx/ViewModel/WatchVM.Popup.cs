namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM
    {
        private LiveRoomPopupWndMgr popupWndMgr = new LiveRoomPopupWndMgr();

        /// <summary>
        /// Reports the team view button's exposure when the tool bar shows it. The team view module
        /// (ToolWnd/Module/MatchTeamViewAudio) is out of the build and the page holds no team view,
        /// so the button never shows and there is nothing to report.
        /// </summary>
        private void CheckReportShowTeamViewBtn()
        {
        }
    }
}
