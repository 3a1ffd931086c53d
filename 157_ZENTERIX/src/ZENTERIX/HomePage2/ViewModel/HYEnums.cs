// The player, stream and card codes the view model names; their values are not in the code, so
// each stands at its enum's first value except where the code itself shows one.
namespace Zenterix.HomePage2.ViewModel
{
    public enum HYVideoSituation
    {
        kVideoSituationStartPlay,
        kVideoSituationAutoPlay
    }

    public enum HYBehaviorType
    {
        kUserBehaviorOther
    }

    public enum HYVideoScene
    {
        kVideoScenePC
    }

    public enum HYPlayAction
    {
        // ProcessManager.Stop's own default code.
        PlayAction_Uncompletely = 2
    }

    public enum HYWindowMsg
    {
        WindowMsg_WindowSizeChange
    }

    public enum HYVideoChanel
    {
        kChangeChanelWithNormal
    }

    public enum StreamLineTypeEnum
    {
        LINETYPE_ZENTERIX
    }

    public enum HYStreamSourceType
    {
        sourceType_Zenterix_CParty3
    }

    public enum MixCardType
    {
        PAGE_PUSH_LINK_PROMOTION
    }
}

namespace ZENTERIX
{
    public enum LiveListAdvertisementType
    {
        TYPEMEDIAJCE
    }
}
