/*
 * Four room event codes, 1 to 4, for pay, video change, expiry and remaining-time refresh by name.
 */
namespace ZENTERIX {
    public enum EWatchTogetherVipRoomEventType {
        WatchTogetherVipRoom_Vip_Pay = 1,
        WatchTogetherVipRoom_Video_Change = 2,
        WatchTogetherVipRoom_Vip_Expire = 3,
        WatchTogetherVipRoom_Refresh_RemainTime = 4
    }
}
