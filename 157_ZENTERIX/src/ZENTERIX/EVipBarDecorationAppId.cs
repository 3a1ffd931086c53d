/*
 * Nine decoration app ids, consecutive from 1 to 9; no member has 0, so an unset id never matches
 * a listed kind.
 */
namespace ZENTERIX {
    public enum EVipBarDecorationAppId {
        EVipBarDecorationAppId_VIP = 1,
        EVipBarDecorationAppId_UBP_LEVEL = 2,
        EVipBarDecorationAppId_FaceAvatar = 3,
        EVipBarDecorationAppId_UserDiamond = 4,
        EVipBarDecorationAppId_Background = 5,
        EVipBarDecorationAppId_JYDiamond = 6,
        EVipBarDecorationAppId_JYBadge = 7,
        EVipBarDecorationAppId_JYGuard = 8,
        EVipBarDecorationAppId_GuardBot = 9
    }
}
