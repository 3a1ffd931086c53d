namespace Zenterix.WatchFrame.TVView.ViewModel
{
    // The TV barrage send answers the pane tells apart; 0 is success. No values in the code: numbered from 1.
    public enum ESendPropRetValue
    {
        ACCOUNT_BEAN_NOT_ENOUGH = 1,
        OVER_MAX_LEN = 2,
        DISABLE_TALK = 3,
        SEND_FREQUENTLY = 4
    }

    // Who may join a TV lottery (OnTVSettingInfo.iPartic2); 0 is everyone. No values in the code: numbered from 1.
    public enum EOnTVPartic2
    {
        ETV_PARTIC2_FANWHC2 = 1,
        ETV_PARTIC2_SUPERFANSWHC2 = 2
    }

    // The panel request's support bits, which the pane masks; no value in the code: 0, no bit kept.
    public enum OnTVSupportFlag
    {
        eSupportFlag_NoSF = 0
    }

    // The free gift whose count the gift bar (102) keeps as PropsId.FLOWER_ID 4, the one whose send posts UpdateTigerFoodNotice.
    public enum ZenterixGiftType
    {
        ZenterixGiftType_Rabbit = 4
    }
}

namespace Tafelement.ZenterixComponent
{
    // BadgeModel.iSFFlag: 0 none, 1 super fan (as 044's badge icon sets it); the year super fan, no value in the code, 2.
    public enum SuperFansLevel
    {
        ESFL_SF = 1,
        ESFL_YEAR_SF = 2
    }
}

namespace ZENTERIX
{
    // The TV lottery's states (OnTVPanel/OnTVStateRsp.iState); no values in the code: numbered from 0 in the order
    // of a lottery: ready, running, result shown, ended.
    public enum EOnTVState
    {
        ETV_STATE_START = 0,
        ETV_STATE_RUNNING = 1,
        ETV_STATE_RESULT = 2,
        ETV_STATE_END = 3,
        // 100's TV pane names the same states: choosing the mode, playing, hidden after the end.
        ETV_STATE_CHOOSE_MODE = ETV_STATE_START,
        ETV_STATE_PLAY = ETV_STATE_RUNNING,
        ETV_STATE_HIDE = ETV_STATE_END
    }
}
