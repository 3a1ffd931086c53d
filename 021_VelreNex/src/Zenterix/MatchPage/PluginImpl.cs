/*
 * Plugs a match page into the host by building its root element, answering its module name and
 * refreshing the competition view model when bus data asks. The constructor publishes the object
 * through the static Instance. It then queues work on the UI thread that applies the host's
 * current skin and subscribes to later skin changes. Skin changes merge a cached dark or light
 * theme dictionary into the application resources and record the choice in SkinHelper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using Zenterix.MatchPage.ViewModel;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using Zenterix.MatchPage;

namespace Zenterix.MatchPage
{
    public class PluginImpl : IModulePlugin
    {
        public static PluginImpl Instance;
        ResourceDictionary DictThemeLight;
        ResourceDictionary DictThemeDark;

        /// <summary>
        /// Skin work is deferred to the UI thread because it changes Application.Current resources.
        /// </summary>
        public PluginImpl()
        {
            try
            {
                Instance = this;

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        UpdateSkin(BelvaTra.FXService.Instance.iSkinType);
                        BelvaTra.FXService.Instance.OnEventSkin += (s, e) => { try { UpdateSkin(e); } catch { } };
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            catch { }
        }

        private void UpdateSkin(int iType)
        {
            try
            {
                // Type 0 means dark and 1 means light; any other value changes nothing. Each
                // dictionary is loaded once and cached, but every call appends it again, so the
                // last one added wins for shared keys.
                if (iType == 0)
                {
                    if (DictThemeDark == null) { DictThemeDark = Application.LoadComponent(new Uri("/Zenterix.MatchPage;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary; }
                    SkinHelper.bDarkSkin = true;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);
                }
                else if (iType == 1)
                {
                    if (DictThemeLight == null) { DictThemeLight = Application.LoadComponent(new Uri("/Zenterix.MatchPage;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary; }
                    SkinHelper.bDarkSkin = false;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeLight);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns a new EntryLayout, added to parent when one is given, or null if construction
        /// throws.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement fe = null;
            try
            {
                EntryLayout _EntryLayout = new EntryLayout();
                fe = _EntryLayout;
                if (parent != null)
                {
                    parent.Add(_EntryLayout);
                }
            }
            catch { }
            return fe;
        }

        public override string GetModuleName()
        {
            return "Zenterix.MatchPage";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // Refresh defaults to true when the key is absent. An unparsable value such as
                // "yes" makes TryParse set it to false, which skips the refresh. A null cfg throws
                // and is caught, so nothing happens.
                bool bRefresh = true;
                if (cfg.ContainsKey("Refresh")) { bool.TryParse(cfg["Refresh"].ToString(), out bRefresh); }
                if (bRefresh) { CompetitionViewModel.Instance().DoRefresh(); }
            }
            catch { }
        }
    }

}
