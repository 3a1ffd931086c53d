using System;
using System.Collections.Generic;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;

namespace DaldeVio.Welfare
{
    /// <summary>
    /// The title bar's welfare-centre entrance: the plug-in FenveTra.dll adds it for the key
    /// HYWelfarePopupEntrance.
    /// </summary>
    public class WelfareManager
    {
        private const string WelfarePopupDllName = "FenveTra.dll";
        private static readonly Lazy<WelfareManager> Lazy = new Lazy<WelfareManager>(() => new WelfareManager());
        private IModulePlugin _welfarePlugin;

        public static WelfareManager Instance => Lazy.Value;

        public void LoadWelfarePopupEntrance(Panel container)
        {
            try
            {
                _welfarePlugin ??= PluginService.Instance.LoadPlugin(WelfarePopupDllName);
                if (_welfarePlugin == null) return;
                var cfg = new Dictionary<string, object>
                {
                    { "HYWelfarePopupEntrance", null }
                };
                _welfarePlugin.CreateElement(container.Children, cfg);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message ?? "");
            }
        }
    }
}
