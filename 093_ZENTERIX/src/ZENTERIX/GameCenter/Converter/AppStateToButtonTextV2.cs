/*
 * Does the same state-to-label mapping as AppStateToButtonText, but uses longer wording for the
 * idle, installed, update and reserve states, for example 立即下载 (download now) instead of 下载. A
 * null value, or a state that is unknown or fails to parse, gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.Converter
{
    public class AppStateToButtonTextV2 : IValueConverter
    {
        private static readonly Lazy<AppStateToButtonTextV2> Lazy = 
            new Lazy<AppStateToButtonTextV2>(()=>new AppStateToButtonTextV2());
        public static AppStateToButtonTextV2 Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null) return "";
                var _val = AppStateEnum.None;
                // A failed parse leaves _val at the enum's default value, not the None it was
                // given, because TryParse always writes its out argument.
                Enum.TryParse(value.ToString(), out _val);
                switch (_val)
                {
                    case AppStateEnum.None:
                    case AppStateEnum.DownloadError:
                    case AppStateEnum.InstallError:
                        return "立即下载";
                    case AppStateEnum.Downloading:
                        return "暂停";
                    case AppStateEnum.Downloaded:
                        return "安装";
                    case AppStateEnum.Paused:
                        return "继续";
                    case AppStateEnum.Installing:
                        return "安装中";
                    case AppStateEnum.Installed:
                    // Installed and Running share one label, so a running app still shows the open
                    // action.
                    case AppStateEnum.Running:
                        return "立即打开";
                    case AppStateEnum.Launching:
                        return "打开中";
                    case AppStateEnum.Uninstalling:
                        return "卸载中";
                    case AppStateEnum.NeedUpdate:
                        return "立即更新";
                    case AppStateEnum.Reserve:
                        return "立即预约";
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
            // Returns null, so bindings that use this converter must stay one-way.
            return null;
        }
    }
}
