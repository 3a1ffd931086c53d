namespace Zenterix.MsgBus.UPLiving
{
    /// <summary>
    /// A room watched, for the navigation bar's (145) history list.
    /// </summary>
    public class InvokeAddHistory
    {
        public long lUid { get; set; }
        public string sNick { get; set; }
        public string sLiveDesc { get; set; }
        public string sAvtar { get; set; }
        public string sGame { get; set; }
        public int iGameId { get; set; }
    }
}
