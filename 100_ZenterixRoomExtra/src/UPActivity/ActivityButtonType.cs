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
        kActivityJiaoYouReceptionResult,
        // The Module generation's WatchVM shows and hides the reception control under this name,
        // as the earlier room does under ReceptionistInfo; this part shows it for the type above.
        E_ACCOMPANY_SEAT_ENTRANCE = kActivityJiaoYouReceptionResult
    }
}
