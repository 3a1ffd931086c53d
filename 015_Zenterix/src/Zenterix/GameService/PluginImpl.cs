/*
 * Plugin entry point that the host drives through a string-keyed dictionary. SetBusData routes on
 * which key is present: an "InitWeb2" call builds a GameProxy and hands it the host's response and
 * push callbacks from the same dictionary. It then writes the proxy's command handler back into
 * that dictionary under "Web2CommandAction" for the host to read. CreateElement builds the
 * title-bar entry view and attaches it to the given collection. Failures in these methods are
 * logged and swallowed rather than thrown to the host.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin.Interface;
using Zenterix.GameService.GameService;
using Zenterix.GameService.TitleBarEntry.Views;

namespace Zenterix.GameService
{
    public class PluginImpl : IModulePlugin
    {
        private GameProxy gameProxy = null;

        public override string GetModuleName()
        {
            return @"Zenterix.GameService";
        }

        /// <summary>
        /// 传入的对象，是在宿主中定义的类型
        /// </summary>
        /// <param name="cfg">传入的对象；Key是传入类型对应的基类名称</param>
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // The null-conditional plus == true treats a null dictionary as having neither
                // key; when both keys are present only the InitWeb2 branch runs.
                if (cfg?.ContainsKey("InitWeb2") == true)
                {
                    Init(cfg);
                }
                else if (cfg?.ContainsKey("InitGameServiceVM") == true)
                {
                    // The instance is read and discarded; any effect comes from the Instance
                    // getter itself.
                    var vm = GameServiceVM.Instance;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        ///  告诉宿主需要创建什么Element
        /// </summary>
        /// <param name="cfg">传递配置,比如你可以访问特定的容器</param>
        /// <returns></returns>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            // Both arguments are required; if either is missing, null is returned and no view is
            // created.
            if (cfg == null || parent == null)
            {
                return null;
            }

            try
            {
                // Only the "CreateTitleEntry" key produces a view, and it is added to the parent
                // collection before being returned.
                if (cfg.ContainsKey("CreateTitleEntry"))
                {
                    var entryView = new TitleBarEntryView();
                    parent.Add(entryView);
                    return entryView;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        private void Init(Dictionary<string, object> cfg)
        {
            try
            {
                // Each Init call replaces the previous proxy, and the field keeps the latest one
                // referenced for the handler registered below.
                this.gameProxy = new GameProxy();
                if (cfg == null)
                {
                    return;
                }

                if (cfg.TryGetValue("SetReturnJsonRsp", out var funSetReturnJsonRsp))
                {
                    this.gameProxy?.SetReturnJsonRsp(funSetReturnJsonRsp);
                }
                if (cfg.TryGetValue("SetPushJsonData", out var funSetPushJsonData))
                {
                    this.gameProxy?.SetPushJsonData(funSetPushJsonData);
                }
                if (this.gameProxy != null)
                {
                    // Dictionary.Add throws if "Web2CommandAction" already exists, so a second
                    // Init with the same dictionary ends in the catch and is only logged.
                    cfg.Add("Web2CommandAction", new Action<int, string, string>(this.gameProxy.OnWeb2Command));
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
