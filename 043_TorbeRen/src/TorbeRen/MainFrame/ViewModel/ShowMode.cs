/*
 * Two display choices: showing the application in the taskbar or in the tray.
 */
namespace TorbeRen.MainFrame.ViewModel
{
    /// <summary>
    /// 应用界面右键菜单CheckBox状态
    /// </summary>
    public enum ShowMode
    {
        eShowInTaskBar,

        eShowInTray,
    }
}
