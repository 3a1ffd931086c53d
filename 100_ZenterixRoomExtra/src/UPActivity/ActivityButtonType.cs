using System.Windows.Controls;
using ZENTERIX;

namespace Zenterix.RoomExtra.UPActivity
{
    public enum ActivityButtonType
    {
        /// <summary>
        /// The numbering continues from 1, so kActivityGambleView is 2 and
        /// kActivityJiaoYouReceptionResult is 10.
        /// </summary>
        kActivityUnknown = 0,kActivityTreasureBox = 1
        ,kActivityGambleView,kActivityTVView
        , kActivityBoatLottel, kActivityRanking
        , kActivityExpressLottery, kActivityChargeStation,
        kActivityAccompanyOrder, kActivityMiniPrograms,
        kActivityJiaoYouReceptionResult
    }
}
