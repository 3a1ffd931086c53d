using BelvaTra;
using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Wup;
using Wup.Jce;
using Zenterix.ChatView.Module.Chat;
using Zenterix.ChatView.UI;

namespace Zenterix.ChatView
{
    /// <summary>
    /// Entry the watch pages (128, 183) load as "Zenterix.ChatView.dll": CreateElement with
    /// "NChatView" gives the room chat, SetBusData takes the MessageNotice of the user's own sent
    /// message.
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
                    ChatLayout view = new ChatLayout();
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
                if (cfg != null && cfg.TryGetValue(typeof(ZENTERIX.MessageNotice).ToString(), out object notice))
                {
                    // The pages send their own copy of the struct: it is read again as this one.
                    ChatVM.Instance.AddMessageNotice(WupHelper.JceToResp<ZENTERIX.MessageNotice>(notice as JceStruct));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
