using BelvaTra;
using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView
{
    /// <summary>
    /// Entry the watch pages (128, 183) load as "Zenterix.ChatView.dll": CreateElement with
    /// "NChatView" gives the room chat, SetBusData takes the MessageNotice of the user's own sent
    /// message and the player's pre-roll award.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Read before the emoji and pendant downloads; nothing measures the disk, so they run.
        /// </summary>
        public static bool bIsDiskSpaceEnough = true;

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            try
            {
                if (cfg != null && cfg.ContainsKey("NChatView"))
                {
                    ChatEntry view = new ChatEntry();
                    parent?.Add(view);
                    return view;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        public override string GetModuleName()
        {
            return "Zenterix.ChatView";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                ChatViewVM.Instance.SetBusData(cfg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
