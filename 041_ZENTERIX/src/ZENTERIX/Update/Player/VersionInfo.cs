/*
 * One version entry held in PlayerUpdateSetting.vVersionInfo and saved with it to JSON through its
 * public properties.
 */
using ZENTERIX;

namespace Zenterix.Update.Player
{
    public class VersionInfo
    {
        public long lUpdateTick { get; set; }
        public UserId tUserId { get; set; }
        public string sVersion { get; set; } = "";
        public string sUrl { get; set; } = "";
        public string sMd5 { get; set; } = "";
        public int iRuleId { get; set; }
    }

}
