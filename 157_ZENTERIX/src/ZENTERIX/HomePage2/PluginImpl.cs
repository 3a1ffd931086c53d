/*
 * Acts as the module's plugin entry point. The constructor stores itself in the static Instance,
 * applies the current skin and subscribes to later skin changes. CreateElement builds the
 * EntryLayout view, and SetBusData forwards host messages to HomePageVM.Instance. Theme
 * dictionaries are loaded lazily and cached per mode.
 */
using BelvaTra;
using BelvaTra.Plugin.Interface;
using Zenterix.HomePage2.ViewModel;
using Zenterix.HomePage2.View;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Zenterix.HomePage2
{
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// 获取当前插件类实例
        /// </summary>
        public static PluginImpl Instance;

        /// <summary>
        /// Cached theme dictionaries. Each one is loaded on the first use of its mode and reused
        /// afterwards.
        /// </summary>
        ResourceDictionary DictThemeLight = null;//浅色模式
        ResourceDictionary DictThemeDark = null;//深色模式
       
        public PluginImpl()
        {
            try
            {
                // Each construction overwrites the static, so Instance refers to the most recently
                // constructed plugin.
                Instance = this;
                UpdateSkin(FXService.Instance.iSkinType);
                // The handler re-runs UpdateSkin with the new type on every skin-change event and
                // swallows its own exceptions.
                FXService.Instance.OnEventSkin += (s, e) =>
                {
                    try
                    {
                        UpdateSkin(e);
                    }
                    catch
                    {
                    }
                };
            }
            catch
            {
            }
        }

        /// <summary>
        /// Type 0 selects the dark dictionary and type 1 the light one; any other value changes
        /// nothing. Each call adds the chosen dictionary to the application's merged dictionaries,
        /// and WPF resolves a key from the most recently added merged dictionary first, so
        /// switching from 0 to 1 makes the light resources take effect.
        /// </summary>
        private void UpdateSkin(int iType)
        {
            try
            {
                if (iType == 0)//夜间模式 深色
                {
                    if (DictThemeDark == null)
                    {
                        Uri lightUri = new Uri("/Zenterix.HomePage2;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeDark = Application.LoadComponent(lightUri) as ResourceDictionary;
                    }
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);
                }
                else if (iType == 1)//浅色
                {
                    if (DictThemeLight == null)
                    {
                        Uri lightUri = new Uri("/Zenterix.HomePage2;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeLight = Application.LoadComponent(lightUri) as ResourceDictionary;
                    }
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeLight);
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// 创建插件控件对象
        /// </summary>
        /// <param name="parent">插件填充父控件</param>
        /// <param name="cfg">参数字典</param>
        /// <returns>插件UI对象</returns>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            // Stays null if EntryLayout construction throws, and the catch then lets null be
            // returned.
            FrameworkElement element = null;
            try
            {
                // A new EntryLayout is created on every call. It is added to parent only when
                // parent is given, and the same element is returned either way.
                EntryLayout entryLayout = new EntryLayout();
                element = entryLayout;
                if (parent != null)
                {
                    parent.Add(entryLayout);
                }
            }
            catch
            {
            }
            return element;
        }

        /// <summary>
        /// 获取模块文件夹名称
        /// </summary>
        public override string GetModuleName()
        {
            // This has to match the module's folder name, and it differs from the assembly name
            // Zenterix.HomePage2.
            return "Zenterix.HomePage";
        }

        /// <summary>
        /// 设置消息通知 - 上层向模块发送消息数据
        /// </summary>
        /// <param name="cfg">消息数据字典对象 - 由上层和模块自动约定</param>
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            // Requires HomePageVM.Instance to be non-null here. Unlike the other members, this
            // call has no try/catch, so exceptions reach the host.
            HomePageVM.Instance.SetBusData(cfg);
        }
    }
}
