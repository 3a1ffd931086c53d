/*
 * Maps an app state, passed as an enum value or anything whose ToString parses as one, to one of
 * three display properties of a status text, chosen by the converter parameter: "Content" gives a
 * label string, "Foreground" a brush and "FontSize" a double. The state is parsed once, and then
 * the parameter picks the branch. A null value or parameter, an unparsable state, an unknown
 * parameter or any thrown exception ends in null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GamePage.GameUser.Converter
{
    public class AppStateToDescriptionConverter : IValueConverter
    {
        /// <summary>
        /// Instance is built on first use, and Lazy's default mode makes that creation thread-safe.
        /// The constructor stays public, so XAML may also create its own copies.
        /// </summary>
        private static readonly Lazy<AppStateToDescriptionConverter> Lazy = new Lazy<AppStateToDescriptionConverter>(
            () =>
            {
                return new AppStateToDescriptionConverter();
            });

        public static AppStateToDescriptionConverter Instance => Lazy.Value;

        /// <summary>
        /// These static brushes are shared by every instance and every bound element.
        /// </summary>
        private static SolidColorBrush _normalForeground = new SolidColorBrush(Color.FromRgb(0xaa, 0xaa, 0xaa));
        private static SolidColorBrush _errorForeground = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0x44));

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Enum.TryParse also accepts numeric text, so "99" yields an undefined state that
                // reaches the default case and returns an empty string.
                if (value != null && parameter != null && Enum.TryParse(value.ToString(), out AppStateEnum appState))
                {
                    string type = parameter.ToString();
                    // Parameter comparisons are exact and case-sensitive, so "content" matches
                    // none of them.
                    if (type.Equals("Content"))
                    {
                        switch (appState)
                        {
                            case AppStateEnum.Downloading:
                                return "下载中";
                            case AppStateEnum.Paused:
                                return "暂停中";
                            case AppStateEnum.Downloaded:
                                return "已下载";
                            case AppStateEnum.Installing:
                                return "安装中";
                            case AppStateEnum.DownloadError:
                                return "下载失败";
                            case AppStateEnum.InstallError:
                                return "安装失败";
                            case AppStateEnum.Installed:
                            // Five post-download states share one completed label.
                            case AppStateEnum.Launching:
                            case AppStateEnum.Running:
                            case AppStateEnum.Uninstalling:
                            case AppStateEnum.NeedUpdate:
                                return "已完成";
                            default:
                                return "";
                        }
                    }
                    else if (type.Equals("Foreground"))
                    {
                        if (appState == AppStateEnum.DownloadError || appState == AppStateEnum.InstallError)
                        {
                            return _errorForeground;
                        }
                        return _normalForeground;
                    }
                    else if (type.Equals("FontSize"))
                    {
                        // Boxed doubles are returned because FontSize is a double property; the
                        // two in-progress states use the smaller size.
                        if (appState == AppStateEnum.Downloading || appState == AppStateEnum.Paused)
                        {
                            return 14d;
                        }
                        return 16d;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
