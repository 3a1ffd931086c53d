/*
 * Members take implicit values from UnKnown at 0 up to Web2DoShow at 15, so a default or unset
 * value reads as UnKnown.
 */
namespace DaldeVio
{
    /// <summary>
    /// 激活主窗口的来源，代号0001
    /// </summary>
    public enum ActiveWindowFrom
    {
        UnKnown,
        TrayIcon,
        TrayShowItem,
        TrayMoreItem,
        ShowWindowMsg,
        ScRestoreMg,
        WebLaunch,
        LiveModeChange,
        HomePageAction,
        LiveListAction,
        ImmersiveVideoAction,
        CommunityPageAction,
        VideoAction,
        SwitchRoom,
        EnterWatch,
        Web2DoShow
    }
}
