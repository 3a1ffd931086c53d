/*
 * Serves as the module's plugin entry point. The host asks it for search UI elements by config key
 * and pushes bus data into it, which starts a search on the shared SearchVM. It also keeps a dark
 * or light theme dictionary merged into the application resources and follows the host's skin
 * setting. The constructor applies the current skin once on the UI thread and then reapplies it on
 * each skin-change event. Every public step logs and swallows its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.SearchPage.ViewModel;
using BelvaTra;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using Wup;
using Wup.Jce;

namespace Zenterix.SearchPage
{
    public class PluginImpl : IModulePlugin
    {
        public PluginImpl()
        {
            // Loading XAML resource dictionaries and editing Application.Current.Resources must
            // run on the UI thread, so skin setup is deferred there.
            Helper.InvokeOnUIAsync(() => 
            {
                try
                {
                    UpdateSkin(FXService.Instance.iSkinType);
                    // The handler captures this instance, so the plugin lives as long as FXService
                    // keeps the subscription.
                    FXService.Instance.OnEventSkin += (s, e) => { UpdateSkin(e); };
                }
                catch (Exception ex)
                {
                    BelvaTra.LogHelper.LogError(ex.Message);
                }
            });
        }
        private void UpdateSkin(int iType)
        {
            try
            {
                // Skin type 0 selects the dark theme and 1 the light theme; any other value
                // changes nothing.
                if (iType == 0)
                {
                    // Each theme dictionary is loaded from the assembly only the first time it is
                    // needed and then reused from the field.
                    if (this.DictThemeDark == null)
                    {
                        Uri uri = new Uri("/Zenterix.SearchPage;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute);
                        this.DictThemeDark = Application.LoadComponent(uri) as ResourceDictionary;
                    }
                    BelvaTra.UI.SkinHelper.bDarkSkin = true;
                    // In WPF, a merged dictionary added later wins resource lookups over earlier
                    // ones, so the newest skin takes effect. Each call adds one more entry to
                    // MergedDictionaries.
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);
                }
                else if (iType == 1)
                {
                    if (DictThemeLight == null)
                    {
                        Uri urix = new Uri("/Zenterix.SearchPage;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute);
                        this.DictThemeLight = Application.LoadComponent(urix) as ResourceDictionary;
                    }
                    BelvaTra.UI.SkinHelper.bDarkSkin = false;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeLight);
                }
            }
            catch (Exception ex)
            {
                BelvaTra.LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Cached theme dictionaries; they stay null until UpdateSkin first selects that theme.
        /// </summary>
        private ResourceDictionary DictThemeLight = null;
        private ResourceDictionary DictThemeDark = null;
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            // A null config yields no element.
            if (cfg == null)
                return null;
            FrameworkElement kRet = null;
            try
            {
                // "TitleCtrl" is checked first, so a config holding both keys gets a SearchCtrl. A
                // config holding neither key returns null.
                if(cfg.ContainsKey("TitleCtrl"))
                {
                    kRet = new SearchCtrl();
                    // The element is added to the parent only when one is given; it is returned
                    // either way.
                    if (parent != null)
                        parent.Add(kRet);
                }
                else if (cfg.ContainsKey("SearchView"))
                {
                    kRet = new Zenterix.SearchPage.SearchView();
                    if (parent != null)
                        parent.Add(kRet);
                }

            }
            catch (Exception e)
            {
                BelvaTra.LogHelper.LogError(e.Message);
            }

            return kRet;
        }

        public override string GetModuleName()
        {
            return "Zenterix.SearchPage";
        }
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // The bus payload is keyed by the full type name of EnterSearch and must be a
                // JceStruct. The payload is decoded into EnterSearch, and its sSearchKey starts a
                // search on the shared view model. A null cfg throws inside the try and is only
                // logged.
                if (cfg.ContainsKey(typeof(VelreNex.SolvoVo.EnterSearch).ToString()))
                {
                    JceStruct data2 = cfg[typeof(VelreNex.SolvoVo.EnterSearch).ToString()] as JceStruct;
                    if (data2 != null)
                    {
                        var myEnterSearch = WupHelper.JceToResp<VelreNex.SolvoVo.EnterSearch>(data2);
                        SearchVM.Instance.DoSearch(myEnterSearch.sSearchKey);
                    }
                }
            }
            catch (Exception e)
            {
                BelvaTra.LogHelper.LogError(e.Message);
            }

        }
       
   
    }
}
