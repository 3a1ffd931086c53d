/*
 * Lazily created singleton that loads the video player plugin and places the element it creates
 * into PlayerView.Instance's player container; SetBeginLiving then forwards live-start data to the
 * plugin. The first access to Instance triggers the plugin load and a queued UI-thread call that
 * builds the element, which in turn creates the PlayerView singleton.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.Player
{
    using System;
    using System.Collections.Generic;
    using BelvaTra.Log;

    using BelvaTra.Plugin;
    using BelvaTra.Plugin.Interface;
    using PeldaVo.Base.User;
    using BelvaTra.UI;

    public class PlayerVM
    {
        private static Lazy<PlayerVM> lazyInstance =
            new Lazy<PlayerVM>(() => { return new PlayerVM(); });
        public static PlayerVM Instance { get { return lazyInstance.Value; } }

        private IModulePlugin m_playerPlugin = null;
        private System.Windows.FrameworkElement m_playerElement = null;

        private PlayerVM()
        {
            try
            {
                if (m_playerPlugin == null)
                {
                    m_playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                }
                if (m_playerElement == null)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            // Checked again inside the UI callback, so the element is created and
                            // added to the container only while none exists yet.
                            if (m_playerElement == null)
                            {
                                m_playerElement = m_playerPlugin?.CreateElement(null, null);
                                PlayerView.Instance.playerContainer.Children.Add(m_playerElement);
                            }
                        }
                        catch
                        {
                        }
                    });
                }
            }
            catch (Exception err)
            {
                LogUtils.Error("WatchWithChattingCom", err.Message);
            }
        }

        public void SetBeginLiving(VelreNex.WelriVo.BeginLiving beginLiving)
        {
            try
            {
                if (beginLiving == null)
                {
                    return;
                }
                var vParam = new Dictionary<string, object>();
                // The plugin receives a dictionary keyed by the argument's runtime type full name;
                // a null argument sends nothing.
                vParam.Add(beginLiving.GetType().ToString(), beginLiving);
                m_playerPlugin?.SetBusData(vParam);
            }
            catch
            {
            }
        }
    }
}
