using ZENTERIX;

namespace Zenterix.WatchFrame.GiftWorldBanner.Model
{
    // Members that HorseRaceViewModel and the noble layouts read beside the display fields.
    public partial class NobleModel
    {
        // OPEN is 0: OpenOrRenewNobleLayout sets its opening pictures for DataType 0 only.
        public enum NOBLE_MODEL_TYPE
        {
            OPEN = 0,
            RENEW = 1,
        }

        public NobleLevelInfo tNobleLevel { get; set; }
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
    }

    public partial class GuardModel
    {
        public enum GUARD_MODEL_TYPE
        {
            OPEN = 0,
            RENEW = 1,
        }
    }

    public partial class NobleEnterModel
    {
        public NobleLevelInfo tNobleLevel { get; set; }
        public int iDiyPetId { get; set; }
    }
}
