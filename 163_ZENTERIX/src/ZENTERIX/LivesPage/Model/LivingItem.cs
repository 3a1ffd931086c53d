using BelvaTra.UI;

namespace Zenterix.LivesPage.Model
{
    /// <summary>
    /// One card of the live list, built from a recommended item of the list reply.
    /// </summary>
    public class LivingItem : ViewModelBase
    {
        public long lPid { get; set; }
        public long lChannelId { get; set; }
        public long lSubchannel { get; set; }
        public string sNick { get; set; } = "";
        public string sLiveDesc { get; set; } = "";
        public string sCoverUrl { get; set; } = "";
        public string sAvatarUrl { get; set; } = "";
        public string sPopularity { get; set; } = "";
        public int iIndexPos { get; set; }
    }
}
