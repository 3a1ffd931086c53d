/*
 * Applies the app's skin. It settles on a skin type, stores it in a shared service and passes it
 * to the skin implementation. It then merges the matching theme and title bar resource
 * dictionaries into the application resources and lets the service refresh. Each dictionary is
 * loaded once and kept in a static field for reuse. Skin type 0 selects the dark resources, and
 * every other value selects the light ones. The class also reads the file version of the newest
 * player executable.
 */
using BelvaTra;
using BelvaTra.Component.Player;
using BelvaTra.UI;
using BelvaTra.WebViewProxy;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace DaldeVio.Helpers
{
    class UnityHelper
    {
        internal static ResourceDictionary tmpDictThemeLight = null;
        internal static ResourceDictionary tmpDictThemeDark = null;

        /// <summary>
        /// The default -1 means read the saved setting; any other value is applied, saved and
        /// passed to the watch module.
        /// </summary>
        public static void UpdateSkin(int iSkinType = -1)
        {
            if (iSkinType == -1)
            {
                try
                {
                    FXService.Instance.iSkinType = ToolUnity.MainConfigSetting.Instance.iSkinStyleV2;
                }
                catch
                {
                    // If the saved setting can't be read, the skin falls back to 0, which selects
                    // the dark resources.
                    FXService.Instance.iSkinType = 0;
                }
            }
            else
            {
                FXService.Instance.iSkinType = iSkinType;
                ToolUnity.MainConfigSetting.UpdateSkin(iSkinType);
                Module.Watch.WatchProxy.Instance.OnEventSkin(iSkinType);
            }

            BelroNo.SkinImpl.Instance.UpdateSkin(FXService.Instance.iSkinType);

            if (FXService.Instance.iSkinType == 0)
            {
                if (tmpDictThemeDark == null)
                {
                    tmpDictThemeDark = Application.LoadComponent(new Uri("/DaldeVio;Component/Theme/DarkStyle.xaml",
                        UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                }
                Helpers.SkinHelper.bDarkSkin = true;
                // The new theme is added without removing an earlier one; in WPF the dictionary
                // merged last wins when keys are the same, so the latest skin takes effect.
                Application.Current.Resources.MergedDictionaries.Add(tmpDictThemeDark);
            }
            else
            {
                if (tmpDictThemeLight == null)
                {
                    tmpDictThemeLight = Application.LoadComponent(new Uri("/DaldeVio;Component/Theme/LightStyle.xaml",
                        UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                }
                Helpers.SkinHelper.bDarkSkin = false;
                Application.Current.Resources.MergedDictionaries.Add(tmpDictThemeLight);
            }
            // Title bar resources are merged after the theme, so their keys take precedence over
            // theme keys with the same name.
            UpdateTitleBarSkin(FXService.Instance.iSkinType);

            FXService.Instance.UpdateSkin();

        }

        internal static ResourceDictionary resTitleBarLight = null;
        internal static ResourceDictionary resTitleBarDark = null;
        /// <summary>
        /// Follows the same load-once, add-last pattern as UpdateSkin; failures here are only
        /// logged.
        /// </summary>
        private static void UpdateTitleBarSkin(int iSkinType)
        {
            try
            {
                if (iSkinType == 0)
                {
                    if (resTitleBarDark == null)
                    {
                        resTitleBarDark = Application.LoadComponent(new Uri("/DaldeVio;Component/Module/TitleBar/Skin/Dark.xaml",
                            UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }
                    Application.Current.Resources.MergedDictionaries.Add(resTitleBarDark);
                }
                else
                {
                    if (resTitleBarLight == null)
                    {
                        resTitleBarLight = Application.LoadComponent(new Uri("/DaldeVio;Component/Module/TitleBar/Skin/Light.xaml",
                            UriKind.RelativeOrAbsolute)) as ResourceDictionary;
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
        /// Returns an empty string when the executable is missing or cannot be read; otherwise it
        /// returns four dotted parts, for example 1.2.3.4.
        /// </summary>
        public static string GetLatestPlayerVersion()
        {
            string version = "";
            try
            {
                var playPath = Path.Combine(PlayerHelper.Instance.GetLatestPlayerDir(), "huyaplayerModule.exe");

                if (File.Exists(playPath))
                {
                    var info = FileVersionInfo.GetVersionInfo(playPath);
                    if (info != null)
                    {
                        version = $"{info.FileMajorPart}.{info.FileMinorPart}.{info.FileBuildPart}.{info.FilePrivatePart}";
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return version;
        }
    }
}
