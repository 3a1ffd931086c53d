/*
 * Maps an app state to the Chinese label for a game's action button, for use in WPF one-way
 * bindings: 下载 (download) for a fresh or failed app, 暂停 (pause) while downloading, and so on. The
 * value's text is parsed into AppStateEnum, so an enum member, its name or its numeric string all
 * work. Null or an unmapped state gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.Converter
{
    public class AppStateToButtonText : IValueConverter
    {
        /// <summary>
        /// Created on first use of Instance, so XAML and code share one converter; Lazy's default
        /// mode makes that creation thread-safe.
        /// </summary>
        private static readonly Lazy<AppStateToButtonText> Lazy = 
            new Lazy<AppStateToButtonText>(()=>new AppStateToButtonText());
        public static AppStateToButtonText Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null) return "";
                var _val = AppStateEnum.None;
                // The return value is ignored. On failure TryParse still writes _val, setting it
                // to the enum's default value rather than keeping None. A numeric string outside
                // the named members passes through the switch to the empty result.
                Enum.TryParse(value.ToString(), out _val);
                switch (_val)
                {
                    case AppStateEnum.None:
                    case AppStateEnum.DownloadError:
                    case AppStateEnum.InstallError:
                        return "下载";
                    case AppStateEnum.Downloading:
                        return "暂停";
                    case AppStateEnum.Downloaded:
                        return "安装";
                    case AppStateEnum.Paused:
                        return "继续";
                    case AppStateEnum.Installing:
                        return "安装中";
                    case AppStateEnum.Installed:
                    case AppStateEnum.Running:
                        return "打开";
                    case AppStateEnum.Launching:
                        return "打开中";
                    case AppStateEnum.Uninstalling:
                        return "卸载中";
                    case AppStateEnum.NeedUpdate:
                        return "更新";
                    case AppStateEnum.Reserve:
                        return "预约";
                    case AppStateEnum.Reserved:
                        return "已预约";
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
