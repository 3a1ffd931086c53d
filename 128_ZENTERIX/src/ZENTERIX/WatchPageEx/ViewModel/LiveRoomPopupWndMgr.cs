namespace Zenterix.WatchPageEx.ViewModel
{
    /// <summary>
    /// The live room's popup windows (ZENTERIX.LiveRoomPopupWindowSummary and its strategies), started
    /// for each room the page plays. 026 holds the request for a room's popup list
    /// (GetLiveRoomPopupWindowReq/Rsp), but no code names the servant that answers it, so the
    /// manager only keeps the room it was started for and shows nothing.
    /// </summary>
    internal class LiveRoomPopupWndMgr
    {
        public long lPid { get; private set; }

        public void DoStart(long pid)
        {
            lPid = pid;
            LogHelper.LogInfo(string.Format("popup window start, pid:{0}", pid));
        }
    }
}
