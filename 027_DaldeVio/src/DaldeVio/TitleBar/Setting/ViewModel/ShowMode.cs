/*
 * Each mode is tagged with a string through JsonEnumStringValue, and EShowInTaskBar is 0, so it is
 * the default.
 */
using System.Text.Json.Serialization;

namespace DaldeVio.TitleBar.Setting.ViewModel
{
    public enum ShowMode
    {
        /// <summary>
        /// 显示在任务栏
        /// </summary>
        [JsonEnumStringValue(Value = "show_in_taskbar")]
        EShowInTaskBar,

        /// <summary>
        /// 显示在系统托盘
        /// </summary>
        [JsonEnumStringValue(Value = "show_in_tray")]
        EShowInTray
    }
}
