namespace Zenterix.AnchorPage.ViewModel
{
    /// <summary>
    /// Living state of the presenter module as ProcessMgr reports it to AnchorPageVM.
    /// </summary>
    public class LivingStateInfo
    {
        public bool bLiving { get; set; }
        public long lPid { get; set; }
        public int iRoomId { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public int iSourceType { get; set; }
        public int iGameId { get; set; }
        public long lLiveId { get; set; }
    }
}
