namespace MsgBus.LocalComm
{
    public class CommActivity
    {
        /// <summary>
        /// The numeric values are fixed identifiers: the page values run from 1 to 8, and the room
        /// and anchor values start at 201 and 301.
        /// </summary>
        public enum ActivityType
        {
            kActivityGoPageHome = 1,
            kActivityGoPageLive = 2,
            kActivityGoPageClass = 3,
            kActivityGoPageMatch = 4,
            kActivityGoPageHistory = 5,
            kActivityGoPageSubscribe = 6,
            kActivityGoPageSearch = 7,
            kActivityGoPageFreeze = 8,
            kActivityGoMain = 15,
            kActivityGoVideoManager = 101,
            kActivityGoWatchRoom = 201,
            kActivityGoMatchRoom = 202,
            kActivityGoAnchor = 301,
            kActivityGoJiaoYou = 302,
            kActivityGoJiaoYouPresenter = 303,
            // The title bar's search box's (087) name for it.
            SearchPage = kActivityGoPageSearch,
            // The title bar's (172) name for it.
            Anchor = kActivityGoAnchor,
            // The subscribe page's (063) name for it.
            CAT_SUBSCRIBE = kActivityGoPageSubscribe,
            // The live info container (162) sends a super-black (watch banned) room here.
            ACTIVITY_WATCH_BANNED = kActivityGoPageFreeze,
            // The navigation pane (025) opens the whole subscription list under this name.
            SELECT_MY_SUB_LIST = kActivityGoPageSubscribe,
            // The anchor frame's (152) names: the anchor page and the presenter's jiaoyou room (159's
            // AnchorVM answers the engine exit there), entered or living.
            AnchorLiving = kActivityGoAnchor,
            JiaoYouLiving = kActivityGoJiaoYouPresenter,
            EA_Anchor_Room = kActivityGoAnchor,
            EA_Presenter_Room = kActivityGoJiaoYouPresenter,
            // 159's JiaoYouRoom goes to the companion room's presenter page under this name.
            SolteRenVideoChat = kActivityGoJiaoYouPresenter
        }
        public ActivityType iActivityType { get; set; }

    }
}
