using BelvaTra.MsgBus;
using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Person.Module.Personal;
using Zenterix.Person.Module.Subscribe;
using Zenterix.Person.Module.Title;

namespace Zenterix.Person
{
    /// <summary>
    /// 个人模块插件：标题栏按 cfg 的键取它的控件（TitleCtrl、SubscribeTitleCtrl、HistoryCtrl），无键时给个人页。
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        internal static IMsgBus m_busIml;

        public PluginImpl()
        {
            try
            {
                if (m_busIml == null)
                {
                    m_busIml = new PersonMsgBus();
                    m_busIml.RegiserMsg();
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
                if (cfg != null && cfg.ContainsKey("TitleCtrl"))
                {
                    ele = new TitleCtrl();
                }
                else if (cfg != null && cfg.ContainsKey("SubscribeTitleCtrl"))
                {
                    ele = new SubscribeTitleCtrl();
                }
                else if (cfg != null && cfg.ContainsKey("HistoryCtrl"))
                {
                    ele = new HistoryCtrl();
                }
                else
                {
                    ele = new PersonalView();
                }
                parent?.Add(ele);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return ele;
        }

        public override string GetModuleName()
        {
            return "Zenterix.Person";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
        }
    }
}
