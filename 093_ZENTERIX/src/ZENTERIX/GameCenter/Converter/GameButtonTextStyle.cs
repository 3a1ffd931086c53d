/*
 * Builds the text for a game button from a multi-binding of up to four values: the app state, a
 * numeric button type, a dictionary of custom texts keyed by ButtonState, and a two-button flag.
 * The flag takes priority and shows the scan text. Otherwise the state picks a built-in Chinese
 * label, which is replaced by the custom text for that state when that text is not blank. Button
 * type 1 switches to the longer 立即 (now) forms for the idle, installed, update and reserve states.
 * The two helpers pull out the dictionary and look up keys, so absent data falls back to an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using ZENTERIX;

namespace Zenterix.GameCenter.Converter
{
    public class GameButtonTextStyle: IMultiValueConverter
    {
        private static readonly Lazy<GameButtonTextStyle> Lazy = 
            new Lazy<GameButtonTextStyle>(() => new GameButtonTextStyle());
        public static GameButtonTextStyle Instance => Lazy.Value;
        
        /// <summary>
        /// Returns the text stored under key, or an empty string when the dictionary is null or
        /// lacks the key. A stored null or blank value is returned as is, and callers treat it as
        /// missing through IsNullOrWhiteSpace.
        /// </summary>
        private static string GetTextByBtnTextInfo(Dictionary<int , string> textVec, int key)
        {
            try
            {
                if (textVec == null || !textVec.ContainsKey(key))
                {
                    return "";
                }

                return textVec[key];
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return "";
        }
        
        /// <summary>
        /// Reads the optional custom-text dictionary from values[2]. With fewer than three values,
        /// or a value of another type, the result is null, which GetTextByBtnTextInfo then handles.
        /// </summary>
        private static Dictionary<int , string> GetBtnTextInfo(object[] values)
        {
            try
            {
                Dictionary<int, string> textVec = null;
                if (values.Length > 2)
                {
                    textVec = values[2] as Dictionary<int, string>;
                }

                return textVec;
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }
        
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Fewer than two values give an empty string, because both the state and the
                // button type are read by index below.
                if (values == null || values.Length < 2) return "";

                // A type that does not parse as an integer leaves nType at 0, which selects the
                // short labels; only the value 1 selects the long ones.
                Int32.TryParse(values[1].ToString(), out int nType);

                var textVec = GetBtnTextInfo(values);

                var doubleButton = false;
                if (values.Length > 3) // bOfficialBtn
                {
                    bool.TryParse(values[3].ToString(), out doubleButton);
                }

                // The two-button layout ignores the state. With no OfficialBtnText entry, nType 1
                // gives 扫码试玩 (scan to try) and nType 2 gives 扫码 (scan).
                if (doubleButton == true)
                {
                    var sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.OfficialBtnText);
                    if (string.IsNullOrWhiteSpace(sText))
                    {
                        sText = nType == 1 ? "扫码试玩" : "扫码";
                    }
                    return sText;
                }

                var _val = AppStateEnum.None;
                // If the state fails to parse, _val becomes the enum's default value, not the None
                // it was initialised with.
                Enum.TryParse(values[0].ToString(), out _val);
                switch (_val)
                {
                    case AppStateEnum.None:
                    case AppStateEnum.DownloadError:
                    case AppStateEnum.InstallError:
                        // Example: state None, nType 1 and no DefaultBtnText entry give 立即下载. A
                        // DefaultBtnText entry of "Get" would give "Get" for either type.
                        var btnText = "下载";
                        if (nType == 1)
                            btnText = "立即下载";
                        var sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.DefaultBtnText);
                        if (!string.IsNullOrWhiteSpace(sText))
                        {
                            btnText = sText;
                        }
                        
                        return btnText;
                    // Each remaining case uses the same pattern: a fixed default, replaced by the
                    // custom text under its own ButtonState key when that text is not blank.
                    case AppStateEnum.Downloading:
                        var downloadingText = "暂停";
                        var _sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.DownloadingBtnText);
                        if (!string.IsNullOrWhiteSpace(_sText))
                        {
                            downloadingText = _sText;
                        }
                        return downloadingText;
                    case AppStateEnum.Downloaded:
                        var downloadedText = "安装";
                        var __sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.DownloadedBtnText);
                        if (!string.IsNullOrWhiteSpace(__sText))
                        {
                            downloadedText = __sText;
                        }
                        return downloadedText; 
                    case AppStateEnum.Paused:
                        var pausedText = "继续";
                        var ___sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.PausedBtnText);
                        if (!string.IsNullOrWhiteSpace(___sText))
                        {
                            pausedText = ___sText;
                        }
                        return pausedText;
                    case AppStateEnum.Installing:
                        var installingText = "安装中";
                        var ____sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.InstallingBtnText);
                        if (!string.IsNullOrWhiteSpace(____sText))
                        {
                            installingText = ____sText;
                        }
                        return installingText;
                    // Installed and Running share RunningBtnText, so one custom text covers both
                    // states.
                    case AppStateEnum.Installed:
                    case AppStateEnum.Running:
                        var runningText = "打开";
                        if (nType == 1)
                            runningText = "立即打开";
                        var _____sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.RunningBtnText);
                        if (!string.IsNullOrWhiteSpace(_____sText))
                        {
                            runningText = _____sText;
                        }
                        return runningText;
                    case AppStateEnum.Launching:
                        var launchingText = "打开中";
                        var ______sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.LaunchingBtnText);
                        if (!string.IsNullOrWhiteSpace(______sText))
                        {
                            launchingText = ______sText;
                        }
                        return launchingText;
                    case AppStateEnum.Uninstalling:
                        var uninstallingText = "卸载中";
                        var _______sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.UninstallingBtnText);
                        if (!string.IsNullOrWhiteSpace(_______sText))
                        {
                            uninstallingText = _______sText;
                        }
                        return uninstallingText;
                    case AppStateEnum.NeedUpdate:
                        var updateText = "更新";
                        if (nType == 1)
                            updateText = "立即更新";
                        var ________sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.NeedUpdateBtnText);
                        if (!string.IsNullOrWhiteSpace(________sText))
                        {
                            updateText = ________sText;
                        }
                        return updateText;
                    case AppStateEnum.Reserve:
                        var reserveText = "预约";
                        if (nType == 1)
                            reserveText = "立即预约";
                        var _________sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.ReserveBtnText);
                        if (!string.IsNullOrWhiteSpace(_________sText))
                        {
                            reserveText = _________sText;
                        }
                        return reserveText;
                    case AppStateEnum.Reserved:
                        var reservedText = "已预约";
                        var __________sText = GetTextByBtnTextInfo(textVec, (int)ButtonState.ReservedBtnText);
                        if (!string.IsNullOrWhiteSpace(__________sText))
                        {
                            reservedText = __________sText;
                        }
                        return reservedText;
                }
            }
            catch (Exception e)
            {
                // A null values[0], values[1] or values[3] throws on ToString; the error is logged
                // here and the call ends with the empty-string result.
                LogHelper.LogError(e.Message);
            }

            // States not listed in the switch also end here.
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
