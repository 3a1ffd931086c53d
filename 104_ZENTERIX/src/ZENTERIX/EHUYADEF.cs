/*
 * Codes for card types, home-page big card kinds, live item interaction types and section types.
 * EMCardType runs from 0 to 9 without gaps, while the other enums either start at 1 or keep 0 for
 * none.
 */
namespace ZENTERIX
{
    public enum EMCardType {
        CARD_LIVE = 0,
        CARD_MOMENT = 1,
        CARD_ACTIVITY_MODULE = 2,
        CARD_VIDEO_MODULE = 3,
        CARD_AD = 4,
        CARD_GAME_THEME = 5,
        CARD_MIX = 6,
        CARD_DYNAMIC = 7,
        CARD_DUEL = 8,
        CARD_PC_EMULATOR = 9,
    };

    public enum EPCHomePageBigCardType
    {
        PC_HOMEPAGE_PLAYMALL = 1,
        PC_HOMEPAGE_GAME = 2,
    };

    public enum EPCLiveItemInteractType
    {
        E_PCLIVE_ITEM_INTERACT_TYPE_NONE = 0,
        E_PCLIVE_ITEM_INTERACT_TYPE_ACCOMPANY = 1,  //陪玩
        E_PCLIVE_ITEM_INTERACT_TYPE_SIMULATOR = 2,  //模拟器
        E_PCLIVE_ITEM_INTERACT_TYPE_FOLLOW = 3,  //关注
        E_PCLIVE_ITEM_INTERACT_TYPE_GAME_BOOSTER = 4,    //游戏加速
        E_PCLIVE_ITEM_INTERACT_TYPE_AD = 5,    //广告
        E_PCLIVE_ITEM_INTERACT_TYPE_MINIGAME = 6,   //小程序
        E_PCLIVE_ITEM_INTERACT_TYPE_GAME_HANDLE = 7,    //游戏手柄
    };

    /// <summary>
    /// With no access modifier this enum is internal to its assembly, unlike the three public ones.
    /// </summary>
    enum EPcSectionType
    {
        E_PC_SECTION_TYPE_GAME = 1, // 游戏
        E_PC_SECTION_TYPE_H5 = 2, // H5
    };
}
