/*
 * Plugin entry for the update module. On construction it resets the view model's config-request
 * flag, then on the UI thread applies the current skin and subscribes to later skin changes.
 * Switching skins loads the dark or light resource dictionary once, caches it, records the choice
 * in SkinHelper and merges it into the application resources. Each step logs exceptions instead of
 * throwing.
 */
using VelreNex.Applet;
using BelvaTra.Log;
using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Update.ViewModel;

namespace Zenterix.Update
{
    /// <summary>
    /// 配置插件
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        public PluginImpl()
        {
            // This runs synchronously, before the queued UI work below, so the flag is already
            // false when construction returns.
            UpdateVM.Instance.bHasReqCfg = false;

            // Skin work touches Application resources, so it is queued onto the UI thread rather
            // than run inside the constructor.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    UpdateSkin(BelvaTra.FXService.Instance.iSkinType);

                    // The handler is subscribed only after the first UpdateSkin call, and every
                    // later event goes through the same method; nothing here removes it.
                    BelvaTra.FXService.Instance.OnEventSkin += (s, e) =>
                    {
                        try
                        {
                            UpdateSkin(e);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    };
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }
        private ResourceDictionary DictThemeLight, DictThemeDark;
        /// <summary>
        /// Type 0 selects the dark dictionary and type 1 the light one. Any other value changes
        /// nothing and leaves SkinHelper.bDarkSkin as it was.
        /// </summary>
        private void UpdateSkin(int iType)
        {
            try
            {
                if (iType == 0)
                {
                    // The dictionary is loaded lazily and kept in a field, so switching back and
                    // forth reuses the same ResourceDictionary instead of parsing the XAML again.
                    if (DictThemeDark == null)
                    {
                        Uri uri = new Uri("/Zenterix.Update;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeDark = Application.LoadComponent(uri) as ResourceDictionary;
                    }

                    SkinHelper.bDarkSkin = true;

                    // The dictionary is appended to MergedDictionaries. In WPF resource lookup,
                    // later merged dictionaries take precedence, so the most recent add decides
                    // which theme values win.
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);
                }
                else if (iType == 1)
                {
                    if (DictThemeLight == null)
                    {
                        Uri uri = new Uri("/Zenterix.Update;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeLight = Application.LoadComponent(uri) as ResourceDictionary;
                    }

                    SkinHelper.bDarkSkin = false;

                    Application.Current.Resources.MergedDictionaries.Add(DictThemeLight);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement ele = null;
            try
            {
                if (cfg == null)
                {
                    return ele;
                }
            }
            catch
            {
            }

            return ele;
        }

        /// <summary>
        /// Returns a fixed name that matches the assembly name in the theme pack URIs above.
        /// </summary>
        public override string GetModuleName()
        {
            return "Zenterix.Update";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
        }
    }
}
