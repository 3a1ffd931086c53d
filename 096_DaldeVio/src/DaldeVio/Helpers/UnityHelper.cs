/*
 * Applies the app skin and reads the installed player version. UpdateSkin settles on a skin type,
 * pushes it to FXService and the skin implementation, merges the matching theme and title-bar
 * resource dictionaries into the application resources, records the dark flag in SkinHelper, and
 * lastly lets FXService refresh. Each of the four resource dictionaries is loaded at most once and
 * then reused on later switches.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using DaldeVio.Module.TitleBar;
using DaldeVio.ToolUnity;
using BelvaTra;
using BelvaTra.UI;

namespace DaldeVio.Helpers
{
    class UnityHelper
    {
        /// <summary>
        /// Cached dictionaries; each stays null until the first switch to its skin.
        /// </summary>
        internal static ResourceDictionary tmpDictThemeLight = null;
        internal static ResourceDictionary tmpDictThemeDark = null;
        internal static ResourceDictionary resTitleBarLight = null;
        internal static ResourceDictionary resTitleBarDark = null;

        /// <summary>
        /// With the default -1 the skin type is forced to 0, dark, and neither MainConfigSetting
        /// nor WatchProxy is told; any other value is stored, saved through MainConfigSetting and
        /// sent to WatchProxy before being applied.
        /// </summary>
        public static void UpdateSkin(int iSkinType = -1)
        {
            if (iSkinType == -1)
            {
                try
                {
                    FXService.Instance.iSkinType = 0; //屏蔽日间皮肤
                }
                catch (Exception e)
                {
                    FXService.Instance.iSkinType = 0; //屏蔽日间皮肤
                }
            }
            else
            {
                FXService.Instance.iSkinType = iSkinType;
                MainConfigSetting.UpdateSkin(iSkinType);
                Module.Watch.WatchProxy.Instance.OnEventSkin(iSkinType);
            }

            BelroNo.SkinImpl.Instance.UpdateSkin(FXService.Instance.iSkinType);
            if (FXService.Instance.iSkinType == 0) //暗色皮肤
            {
                if (tmpDictThemeDark == null)
                {
                    tmpDictThemeDark = Application.LoadComponent(new Uri("/DaldeVio;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                }

                SkinHelper.bDarkSkin = true;
                // Keys in a dictionary added at the end of MergedDictionaries take precedence over
                // earlier merged dictionaries, so the latest switch wins.
                Application.Current.Resources.MergedDictionaries.Add(tmpDictThemeDark);
            }
            else
            {
                if (tmpDictThemeLight == null)
                {
                    tmpDictThemeLight = Application.LoadComponent(new Uri("/DaldeVio;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                }

                SkinHelper.bDarkSkin = false;
                Application.Current.Resources.MergedDictionaries.Add(tmpDictThemeLight);
            }

            UpdateTitleBarSkin(FXService.Instance.iSkinType);
            FXService.Instance.UpdateSkin();
        }

        /// <summary>
        /// Title-bar styles follow the same pattern, with 0 meaning dark; a load failure is logged
        /// and no title-bar dictionary is added.
        /// </summary>
        static void UpdateTitleBarSkin(int iSkinType)
        {
            try
            {
                if (iSkinType == 0) //暗色皮肤
                {
                    if (resTitleBarDark == null)
                    {
                        resTitleBarDark = Application.LoadComponent(new Uri("/DaldeVio;Component/Module/TitleBar/Skin/Dark.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }
                    Application.Current.Resources.MergedDictionaries.Add(resTitleBarDark);
                }
                else
                {
                    if (resTitleBarLight == null)
                    {
                        resTitleBarLight = Application.LoadComponent(new Uri("/DaldeVio;Component/Module/TitleBar/Skin/Light.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }
                    Application.Current.Resources.MergedDictionaries.Add(resTitleBarLight);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 获取最新播放器的版本
        /// </summary>
        /// <returns></returns>
        public static string GetLatestPlayerVersion()
        {
            // Returns an empty string when the player file is missing or reading it fails;
            // otherwise the four-part file version as Major.Minor.Build.Private.
            string ver = "";
            try
            {
                var ysPlayerDir = BelvaTra.Component.Player.PlayerHelper.Instance.GetLatestPlayerDir();
                // The executable is looked for inside the latest player directory; a null
                // directory makes Path.Combine throw, which is logged.
                var playerFile = Path.Combine(ysPlayerDir, "huyaplayerModule.exe");
                if (System.IO.File.Exists(playerFile))
                {
                    var executeVersionInfo=  FileVersionInfo.GetVersionInfo(playerFile);
                    if (executeVersionInfo != null)
                    {
                        ver = $"{executeVersionInfo.FileMajorPart}.{executeVersionInfo.FileMinorPart}." +
                            $"{executeVersionInfo.FileBuildPart}.{executeVersionInfo.FilePrivatePart}";
                    }
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return ver;
        }
    }
}
