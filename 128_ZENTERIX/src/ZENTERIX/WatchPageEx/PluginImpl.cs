/*
 * Module plugin entry for the watch page: it names the module, builds the watch container on
 * request, hands bus data to the watch view model singleton, and keeps the application theme in
 * step with the skin service. Skin work is queued onto the UI thread at construction. It applies
 * the current skin first and then follows later skin events.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using Zenterix.WatchPageEx.ViewModel;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;

namespace Zenterix.WatchPageEx
{
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Each theme dictionary is cached after its first successful load and reused on later skin
        /// changes.
        /// </summary>
        private ResourceDictionary _dictThemeLight = null;
        private ResourceDictionary _dictThemeDark = null;

        public PluginImpl()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    UpdateSkin(FXService.Instance.iSkinType);
                    FXService.Instance.OnEventSkin += (s, e) =>
                    {
                        UpdateSkin(e);
                    };
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        private void UpdateSkin(int iType)
        {
            try
            {
                // 0 selects dark, 1 selects light, and any other value changes nothing. The chosen
                // dictionary is appended to the merged dictionaries, and later merged dictionaries
                // win resource lookups, so the most recently applied theme takes effect.
                if (iType == 0)
                {
                    if (_dictThemeDark == null)
                    {
                        Uri uri = new Uri("/Zenterix.WatchPageEx;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute);
                        _dictThemeDark = Application.LoadComponent(uri) as ResourceDictionary;
                    }
                    Application.Current.Resources.MergedDictionaries.Add(_dictThemeDark);
                }
                else if (iType == 1)
                {
                    if (_dictThemeLight == null)
                    {
                        Uri uri = new Uri("/Zenterix.WatchPageEx;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute);
                        _dictThemeLight = Application.LoadComponent(uri) as ResourceDictionary;
                    }
                    Application.Current.Resources.MergedDictionaries.Add(_dictThemeLight);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement ele = null;
            try
            {
                // An element is built only when cfg is null; any non-null cfg returns null. If
                // parent.Add throws, the error is logged and the element already built is still
                // returned.
                if (cfg == null)
                {
                    ele = new WatchContainer();

                    if (parent != null)
                        parent.Add(ele);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return ele;
        }

        public override string GetModuleName()
        {
            // Matches the assembly name used in the theme resource URIs above.
            return "Zenterix.WatchPageEx";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            WatchVM.Instance.SetBusData(cfg);
        }
    }
}
