namespace Zenterix.WatchFrame.InformationView.Model
{
    /// <summary>
    /// The anchor's guild as the pane shows it, filled from GetGuildBaseRsp.tInfo.
    /// </summary>
    public class GuildInfoModel
    {
        public string sName { get; set; } = "";
        public string sLogo { get; set; } = "";
        public long lGuildId { get; set; }
        public long lGuildNo { get; set; }
        public string sDesc { get; set; } = "";
        public int iGuildType { get; set; }
    }
}
