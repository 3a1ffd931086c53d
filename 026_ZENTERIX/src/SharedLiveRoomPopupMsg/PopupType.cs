/*
 * Popup kinds with explicit codes, kNone 0 as the default through kMatchRecommendCard 7.
 */
namespace SharedLiveRoomPopupMsg
{
    public enum PopupType
    {
        kNone = 0,
        kApplet = 1,
        kBarrageEgg = 2,
        kSmallWindmillPic = 3,
        kSmallWindmillVideo = 4,
        kGameRelease = 5,
        kBountyAdv = 6,
        kMatchRecommendCard = 7
    }
}
