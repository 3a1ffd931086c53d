/*
 * Plain holder for three volumes, each defaulting to 50, and three flags defaulting to false; it
 * raises no change notifications.
 */
namespace Zenterix.JiaoyouPage.Model
{
    public class LocalSetting
    {
        public int OldVolume { get; set; } = 50;
        public int LastVolume { get; set; } = 50;
        public int MikeVolume { get; set; } = 50;
        public bool EnableAEC { get; set; }
        public bool EnableDenoise { get; set; }
        public bool CheckAllMasterLeaveSeat { get; set; }
    }
}
