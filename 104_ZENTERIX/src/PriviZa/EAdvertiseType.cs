/*
 * Ad request kinds by placement; None is -1 for unset, and the numbers skip 2 and 4, so they must
 * not be treated as contiguous indexes.
 */
namespace PriviZa
{
    public enum EAdvertiseType {
        None = -1,
        ChatXfqReq = 0,
        ChatTopBannerReq = 1,
        SearchReq = 3,
        TreasureBoxVideoReq = 5,
        RewardReq = 6,
        OfflineReq = 7,
        HomePageCardReq = 8,
        LivePageCardReq = 9,
        SmallWindmillReq = 10,
        PreRollReq = 11,
        AppletVideoReq = 12,
        TreasureBoxTaskReq = 13,
        HomePageGameCardReq = 14,
        WXGameH5 = 15,
        GameCenterWxGame = 16,
        ShortPlay = 17,
    };
}
