/*
 * Plugs the class page into the host: it creates the EntryLayout control, names the module,
 * forwards bus configuration to the view model, and keeps theme resources in step with the host
 * skin. On construction it applies the current skin on the UI thread and subscribes to later skin
 * changes, which run through the same UpdateSkin.
 */
namespace Zenterix.ClassPage
{
    using System.Collections.Concurrent;
    using BelvaTra.Plugin.Interface;
    using System.Windows;
    using System;
    using BelvaTra.MsgBus;
    using BelvaTra;
    using BelvaTra.UI;
    using System.Collections.Generic;
    using System.Windows.Controls;

    public class PluginImpl : BelvaTra.Plugin.Interface.IModulePlugin
    {

        /// <summary>
        /// Each theme dictionary is loaded on first use and then reused.
        /// </summary>
        ResourceDictionary DictThemeLight;
        ResourceDictionary DictThemeDark;

        public PluginImpl()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    this.UpdateSkin(BelvaTra.FXService.Instance.iSkinType);

                    BelvaTra.FXService.Instance.OnEventSkin += (object s, int e) =>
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
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// Skin type 0 selects the dark theme and 1 the light theme; any other value changes
        /// nothing. The chosen dictionary is merged into the application resources, and
        /// SkinHelper.bDarkSkin records which one was applied. Load failures are swallowed.
        /// </summary>
        void UpdateSkin(int iType)
        {
            try
            {
                if (iType == 0)
                {
                    if (DictThemeDark == null)
                    {
                        Uri urid = new Uri("/Zenterix.ClassPage;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeDark = Application.LoadComponent(urid) as ResourceDictionary;
                    }

                    SkinHelper.bDarkSkin = true;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);

                }
                else if (iType == 1)
                {

                    if (DictThemeLight == null)
                    {

                        Uri urid = new Uri("/Zenterix.ClassPage;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeLight = Application.LoadComponent(urid) as ResourceDictionary;
                    }

                    SkinHelper.bDarkSkin = false;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeLight);

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 创建插件界面元素，未传入配置时创建并挂接到父容器
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement element = null;
            try
            {
                // When a configuration is passed, no element is created and null is returned;
                // creation errors also give null.
                if (cfg == null)
                {
                    element = new EntryLayout();
                    if (parent != null)
                    {
                        parent.Add(element);
                    }
                }
            }

            catch
            {
            }

            return element;
        }

        /// <summary>
        /// 插件名称
        /// </summary>
        /// <returns></returns>
        public override string GetModuleName()
        {
            return "Zenterix.ClassPage";
        }


        public override void SetBusData(Dictionary<string, object> cfg)
        {
            // The configuration goes straight to the shared view model singleton.
            Zenterix.ClassPage.ViewModel.ClassVM.Instance.SetData(cfg);
        }

    }
}
