namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// sNick and sSpeak default to empty, while sZenterixNum stays null until set.
    /// </summary>
    public class ChatMenuBaseInfo
    {
        public string sNick = "";
        public long lUid;
        public string sZenterixNum;
        public bool bVFans;
        public string sSpeak = "";
        public bool bGuildVip;
    }
}
