namespace Zenterix.RoomExtra.UPLoad
{
    // The room extras' load messages: ExtraLayout and ActivityBtnsMgrCtrl post them on entering and
    // leaving a room (bEnter), with the room's live info object as EnterRoom got it; each panel
    // registers for its own.
    public class LoadPropView
    {
        public bool bEnter { get; set; }
    }

    public class LoadGiftWorldBanner
    {
        public bool bEnter { get; set; }
    }

    public class LoadLM
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class LoadActivityCtrls
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class LoadTreasureBox
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class LoadExpressLottery
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class LoadTvView
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class LoadGambleView
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class LoadDIYActivity
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class LoadJiaoYouOrder
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }
}
