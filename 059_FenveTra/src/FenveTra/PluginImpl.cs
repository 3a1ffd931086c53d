/*
 * Implements the module plugin that the host loads. The constructor initialises the plugin bus,
 * applies the host's current skin, and re-applies the skin on every skin-change event.
 * CreateElement adds the welfare entrance control to the host's element collection when the config
 * asks for it. SetBusData hands a welfare proxy plugin to the shared WelfareVm singleton. Each
 * entry point catches its own exceptions and logs them through LogHelper, so a failure returns
 * null or does nothing instead of reaching the host.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.Plugin.Interface;
using FenveTra.ViewModel;

namespace FenveTra
{
    /// <summary>
    /// Every message goes to both Trace and the host log, tagged "FenveTra". The trailing 2 is
    /// passed through to the host logger unchanged.
    /// </summary>
    class LogHelper
    {
        public static void LogInfo(string log)
        {
            Trace.WriteLine($"[FenveTra]{log}");
            BelvaTra.Log.LogUtils.Log("FenveTra", log, 2);
        }

        public static void LogError(string log)
        {
            Trace.WriteLine($"[FenveTra]{log}");
            BelvaTra.Log.LogUtils.Error("FenveTra", log, 2);
        }
    }

    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Each theme dictionary is loaded at most once and then reused on every later switch to
        /// that skin.
        /// </summary>
        private ResourceDictionary _dictThemeLight;
        private ResourceDictionary _dictThemeDark;
        
        public PluginImpl()
        {
            try
            {
                PluginBus.Init();
                // The bus is initialised first, so a skin failure cannot stop it. A bus failure,
                // though, skips both the first skin and the event subscription.
                UpdateSkin(FXService.Instance.iSkinType);
                FXService.Instance.OnEventSkin += (s, e) =>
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
                // 0 selects the dark theme and 1 the light theme. Any other value changes nothing.
                if (0 == iType)//夜间
                {
                    if (null == _dictThemeDark)
                    {
                        // The pack URI is built from GetModuleName, so the theme XAML must live in
                        // an assembly named "FenveTra".
                        Uri uri = new Uri($"/{GetModuleName()};Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute);
                        _dictThemeDark = Application.LoadComponent(uri) as ResourceDictionary;
                    }
                    // Nothing is removed before adding. WPF looks keys up in the most recently
                    // added merged dictionary first, so the theme added last takes effect.
                    Application.Current.Resources.MergedDictionaries.Add(_dictThemeDark);
                }
                else if (1 == iType)//日间
                {
                    if (null == _dictThemeLight)
                    {
                        Uri uri = new Uri($"/{GetModuleName()};Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute);
                        _dictThemeLight = Application.LoadComponent(uri) as ResourceDictionary;
                    }
                    Application.Current.Resources.MergedDictionaries.Add(_dictThemeLight);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            try
            {
                // Both a parent collection and a config are required. Without either of them, no
                // element is created.
                if (null == parent || null == cfg)
                {
                    return null;
                }

                FrameworkElement element = null;

                // This key is the only one that produces an element. Any other config returns null
                // without adding anything to the parent.
                if (cfg.ContainsKey("HYWelfarePopupEntrance"))
                {
                    element = new TaskEntrance();
                    parent.Add(element);
                    // The login state is checked once the entrance is in the tree, so the bound
                    // view model can update what it shows.
                    WelfareVm.Instance.CheckLoginState();
                    LogHelper.LogInfo($"加载Popup入口 HYWelfarePopupEntrance");
                }

                return element;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        public override string GetModuleName()
        {
            return "FenveTra";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // A null cfg throws NullReferenceException here, and it is only logged. If the
                // value is not an IModulePlugin, the `as` cast passes null on to the view model.
                if (cfg.ContainsKey("WelfareProxy"))
                {
                    var welfareProxy = cfg["WelfareProxy"] as IModulePlugin;
                    WelfareVm.Instance.SetWelfareProxyPlugin(welfareProxy);
                    LogHelper.LogInfo("recv welfareProxy msg.");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
