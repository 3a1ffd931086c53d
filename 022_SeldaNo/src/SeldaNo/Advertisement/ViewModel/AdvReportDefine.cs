namespace SeldaNo.Advertisement.ViewModel
{
    /// <summary>
    /// The ad show types the reward and windmill view models report. Their values are not in the code;
    /// taken from the client's ad show types (041's EShowType: Reward 6, SmallWindmill 10, and the
    /// treasure box's 5, which its view model writes as a number).
    /// </summary>
    public enum EAdvShowType
    {
        RewardVideo = 6,
        SmallWind = 10,
    }

    /// <summary>Where the ad plays, reported in PlayInfo.Frame; Player is PlayInfo's start value 1.</summary>
    public enum EAdvPlayFrame
    {
        Player = 1,
    }

    /// <summary>
    /// The play state passed back through the ad track (AdvertiseTrackNotice.PlayAmsJson) as JSON. The
    /// callers give seven values in this order; the key names are not in the code.
    /// </summary>
    public class PlayAmsJson
    {
        public string bt { get; set; }
        public string et { get; set; }
        public string bf { get; set; }
        public string ef { get; set; }
        public string pp { get; set; }
        public string pa { get; set; }
        public string ft { get; set; }

        public PlayAmsJson(string bt, string et, string bf, string ef, string pp, string pa, string ft)
        {
            this.bt = bt;
            this.et = et;
            this.bf = bf;
            this.ef = ef;
            this.pp = pp;
            this.pa = pa;
            this.ft = ft;
        }
    }
}
