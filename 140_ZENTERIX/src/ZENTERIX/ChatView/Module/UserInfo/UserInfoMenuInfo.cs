namespace Zenterix.ChatView.Module.UserInfo
{
    /// <summary>
    /// The user the card's management menu acts on. sNick and sSpeak default to empty, while
    /// sZenterixNum stays null until set.
    /// </summary>
    public class UserInfoMenuInfo
    {
        public string sNick = "";
        public long lUid;
        public string sZenterixNum;
        public bool bVFans;
        public string sSpeak = "";
        public bool bGuildVip;
    }
}
