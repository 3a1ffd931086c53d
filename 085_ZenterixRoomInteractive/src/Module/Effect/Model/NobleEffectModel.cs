/*
 * Plain settable data for one noble effect display; string properties start non-null, and the text
 * colour defaults to a fixed hex value.
 */
namespace Zenterix.RoomInteractive.Module.Effect.Model
{
    public class NobleEffectModel
    {
        public int NobleLevel { set; get; }
        public int NobleAttachType { set; get; }
        public int iMonths { set; get; }
        public bool bIsReNew { set; get; }

        public string UserNick { set; get; } = "";
        public string NobleName { set; get; } = "";
        public string sTextColor { set; get; } = "#FFF157";
        public string sAvatar { set; get; } = "";
    }
}
