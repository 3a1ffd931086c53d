/*
 * Eight week-rank item decoration kinds, 1 to 8; FaceAvatar and UserDiamond carry other numbers
 * than in EVipBarDecorationAppId, so a cast between the two enums mismatches them.
 */
namespace ZENTERIX {
    public enum EWeekRankItemDecorationAppType {
        EWeekRankItemDecorationType_ACGuestLevel = 1,
        EWeekRankItemDecorationType_UBP_LEVEL = 2,
        EWeekRankItemDecorationType_BottomPattern = 3,
        EWeekRankItemDecorationType_FaceAvatar = 4,
        EWeekRankItemDecorationType_UserDiamond = 5,
        EWeekRankItemDecorationType_UserAvatarDeco = 6,
        EWeekRankItemDecorationType_FansBadge = 7,
        EWeekRankItemDecorationType_Guardian = 8
    }
}
