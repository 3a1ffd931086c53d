/*
 * Plugin entry point for the home page module. It names the module, builds the EntryLayout view on
 * request and forwards bus configuration to the HomePageVM singleton. On construction it queues a
 * UI-thread merge of its Style.xaml theme into the application resources.
 */
using BelvaTra.Log;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using Zenterix.HomePageEx2.View;
using Zenterix.HomePageEx2.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.HomePageEx2
{
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Assigned in the constructor, so it points at the most recently constructed instance.
        /// </summary>
        public static PluginImpl Instance;
        ResourceDictionary DictThemeDark;

        // 从 IModulePlugin 派生的实现至少要重载此方法
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            // Stays null and is returned as null if building the view throws, because the
            // exception is caught below.
            FrameworkElement frame = null;
            try
            {
                EntryLayout ul = new EntryLayout();
                frame = ul;
                if (parent != null)
                    parent.Add(ul);
            }
            catch (Exception err)
            {
            }
            return frame;
        }

        // 模块名称作为模块的唯一标识
        public override string GetModuleName()
        {
            return "Zenterix.HomePage";
        }

        //1.由msgbus 使用cfg工厂代理进行调用设置该插件的功能数据
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            HomePageVM.Instance.SetBusData(cfg);
        }

        public PluginImpl()
        {
            try
            {
                Instance = this;

                // Queued asynchronously onto the UI thread, where application resources are
                // merged. The dictionary is loaded once and cached, but every run of this lambda
                // adds it to MergedDictionaries again.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    //根据其他模块启动的时序，HomePage应被加载后，才能访问HomePage的资源文件路径
                    if (DictThemeDark == null)
                    {
                        var dictUri = new Uri("/Zenterix.HomePageEx2;Component/Theme/Style.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeDark = Application.LoadComponent(dictUri) as ResourceDictionary;
                    }
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);
                });
            }
            catch (Exception e)
            {

            }
        }
    }

}
