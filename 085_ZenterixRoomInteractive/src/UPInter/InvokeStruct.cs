/*
 * Plain message objects that InteractiveLayout.EnterRoom fills and posts through
 * UIDispatcher.Instance.PostMessage, one type per room area. Each carries the enter flag and the
 * room data object unchanged; only InvokeRank adds the anchor flag.
 */
namespace Zenterix.RoomInteractive.UPInter
{
    //活动组件
    public class InvokeActivity
    {
        public bool bEnter { get; set; }//进房true，退房false
        /// <summary>
        /// Typed as object, so receivers must cast it themselves.
        /// </summary>
        public object objLivingInfo { get; set; }
    }

    /// <summary>
    /// 公告
    /// </summary>
    public class InvokeAnnounce
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class InvokeChat
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class InvokeRank
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
        /// <summary>
        /// 是否为主播
        /// </summary>
        public bool bIsAnchor { get; set; }
    }

    public class InvokeToolBar
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class InvokeTreasureMap
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }
}
