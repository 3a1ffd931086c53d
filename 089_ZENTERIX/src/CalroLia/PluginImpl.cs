/*
 * Connects the module to the host. The constructor applies the current skin and follows later skin
 * events by merging a lazily loaded dark or light resource dictionary into the application.
 * CreateElement adds the treasure-box entrance to a parent panel when the config asks for it, and
 * SetBusData passes bus payloads to the shared WelfareVm instance. Each method catches its own
 * exceptions and only logs their message, so a failure yields null or does nothing.
 */
using BelvaTra.Plugin.Interface;
using CalroLia.ViewModel;
using VelreNex.WelriVo;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Wup;
using FXService = BelvaTra.FXService;

namespace CalroLia
{
    public class PluginImpl : IModulePlugin
    {
        private ResourceDictionary _dictThemeLight;
        private ResourceDictionary _dictThemeDark;

        public PluginImpl()
        {
            try
            {
                // The skin active at construction is applied before subscribing, so the first
                // theme does not wait for a change event.
                UpdateSkin(FXService.Instance.iSkinType);
                FXService.Instance.OnEventSkin += delegate (object s, int e)
                {
                    UpdateSkin(e);
                };
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void UpdateSkin(int iType)
        {
            try
            {
                // Skin type 0 selects the dark theme and 1 the light one; any other value leaves
                // the application resources untouched.
                if (iType == 0)
                {
                    // Each theme dictionary is loaded on first use and kept in its field for later
                    // switches.
                    if (_dictThemeDark == null)
                    {
                        Uri resourceLocater = new Uri("/CalroLia;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute);
                        _dictThemeDark = (Application.LoadComponent(resourceLocater) as ResourceDictionary);
                    }
                    // Nothing is removed first, so each switch appends the cached dictionary
                    // again. WPF resolves lookups from the last merged dictionary, which lets the
                    // newly added theme win.
                    Application.Current.Resources.MergedDictionaries.Add(_dictThemeDark);
                    return;
                }
                else
                {
                    if (iType != 1)
                    {
                        return;
                    }
                    if (_dictThemeLight == null)
                    {
                        Uri resourceLocater2 = new Uri("/CalroLia;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute);
                        _dictThemeLight = (Application.LoadComponent(resourceLocater2) as ResourceDictionary);
                    }
                    Application.Current.Resources.MergedDictionaries.Add(_dictThemeLight);
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public override FrameworkElement CreateElement(
            UIElementCollection parent = null,
            Dictionary<string, object> cfg = null)
        {
            try
            {
                // A null parent or config yields null without creating or adding anything.
                if (parent == null || cfg == null)
                {
                    return null;
                }

                FrameworkElement result = null;
                // Only the presence of this key matters and its value is never read. Without the
                // key no element is created and null is returned.
                if (cfg.ContainsKey("HYWelfareWndEntrance"))
                {
                    result = new TreasureBoxEntrance();
                    parent.Add(result);
                    LogHelper.LogInfo("加载宝箱入口 HYWelfareWndEntrance");
                }
                return result;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        public override string GetModuleName()
        {
            return "CalroLia";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            { 
                // Because this is an else-if, when both keys arrive in one call only the proxy is
                // handled. A null cfg throws here and is logged by the catch.
                if (cfg.ContainsKey("WelfareProxy"))
                {
                    WelfareVm.Instance.SetWelfareProxyPlugin(cfg["WelfareProxy"] as IModulePlugin);
                    LogHelper.LogInfo("recv welfareProxy msg.");
                }
                else if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    // The key is BeginLiving's full type name, as in BusImpl's list. The payload
                    // is converted from its Jce form before OnEnterRoom sees it.
                    var msg = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as global::Wup.Jce.JceStruct);
                    WelfareVm.Instance.OnEnterRoom(msg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
