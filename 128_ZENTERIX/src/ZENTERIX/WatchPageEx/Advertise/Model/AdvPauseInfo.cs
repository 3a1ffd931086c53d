namespace Zenterix.WatchPageEx.Advertise.Model
{
    /// <summary>
    /// The play state an ad's close report carries as JSON (PlayAmsJson); FirstPage writes the same
    /// fields as an anonymous object.
    /// </summary>
    public class AdvPauseInfo
    {
        public AdvPauseInfo(string bizResult, string extraData, string broken, string playType, string speed, string orderType, string playPosType)
        {
            this.bizResult = bizResult;
            this.extraData = extraData;
            this.broken = broken;
            this.playType = playType;
            this.speed = speed;
            this.orderType = orderType;
            this.playPosType = playPosType;
        }

        public string bizResult { get; set; }
        public string extraData { get; set; }
        public string broken { get; set; }
        public string playType { get; set; }
        public string speed { get; set; }
        public string orderType { get; set; }
        public string playPosType { get; set; }
    }
}
