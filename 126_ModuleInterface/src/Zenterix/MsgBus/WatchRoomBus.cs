namespace Zenterix.MsgBus.UPWork
{
    public class EnterWatch
    {
        public bool bEnter { get; set; }
    }
}

namespace Zenterix.MsgBus.UPLiving
{
    public class InvokeVideoStream
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }
}

namespace Zenterix.MsgBus.UPBusiness
{
    public class NotifyReplaying
    {
        public bool bCanReplay { get; set; }
        public string sLiveDesc { get; set; }
    }

    /// <summary>
    /// A barrage clicked in the video: the player posts who said what and where; the tool window
    /// offers muting or reporting it.
    /// </summary>
    public class BarrageTipNotice
    {
        public long Uid { get; set; }
        public string Nick { get; set; } = "";
        public string Content { get; set; } = "";
        public int ClickedX { get; set; }
        public int ClickedY { get; set; }
        public bool bIsTVBarrage { get; set; }
        public BarrageTipType TipType { get; set; }
        public string TipTypeText { get; set; } = "";
    }
}
