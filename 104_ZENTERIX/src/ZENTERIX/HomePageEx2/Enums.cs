namespace Zenterix.HomePageEx2
{
    // Enums the part's code names and no part holds. The code gives no numbers: each counts from 0 in
    // the order README names its values.

    public enum HYMPlayEvent
    {
        EVENT_SEG_STREAM_END,
        EVENT_SEG_FAILOVER_REFLV,
        EVENT_SEG_FAILOVER_REHLS,
        EVENT_SEG_STREAM_SWITCH_START,
        EVENT_SEG_STREAM_SWITCH_END,
        EVENT_PIPE_ERROR,
        EVENT_VANE_FIRST_KEYFRAME_TO_RENDER,
        EVENT_VANE_GAMELIVENODATASTREAMBREAK,
    }

    public enum kEmReportErrorCode
    {
        emIllegalDataError,
    }

    public enum enum_ClassCategoryType
    {
        HomePage,
        UPWORK_RECOMMEND,
        UPWORK_ACCOMPANY_TAG,
    }

    public enum EGameType
    {
        EGT_IP,
        EGT_NUBIA,
        EGT_HANDBOXPC,
    }

    public enum GameBtnTextType
    {
        btntext_normal,
        btntext_installed,
    }

    public enum AppOperateType
    {
        AppOperateType_Download,
    }

    public enum EMobilePcGame
    {
        EMobilePcGame_Mobile,
    }

    public enum HomeNaviGameId
    {
        kRecommend,
    }

    public enum TextStyle
    {
        ESingleLine,
    }
}
