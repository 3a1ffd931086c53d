using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin.Interface;
using Zenterix.PlayerModel;
using Zenterix.VideoPlayer.ViewModel;

namespace Zenterix.VideoPlayer
{
    /// <summary>
    /// Entry of Zenterix.VideoPlayer.dll, loaded by name by the watch pages (183's and 137's PlayerVM).
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// With no key: the player (168's video control, with the barrage layer and its hint over it). The keys
        /// name the player's pieces the page places itself; those that stand in no file give null.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            try
            {
                FrameworkElement view = null;
                if (cfg == null || cfg.Count == 0 || cfg.ContainsKey("VideoControl"))
                {
                    var gr = new Grid();
                    VideoImpl.CreateVideoView(gr);
                    if (cfg == null || cfg.Count == 0)
                    {
                        gr.Children.Add(new BarrageView());
                        gr.Children.Add(new BarrageEffectHint());
                    }
                    view = gr;
                }
                else if (cfg.ContainsKey("ReplayControl"))
                {
                    var replay = new ReplayControl();
                    replay.CreateReplayBar();
                    view = replay;
                }
                else if (cfg.ContainsKey("VodBar"))
                {
                    view = new VodToolBar();
                }
                else if (cfg.ContainsKey("LineChange"))
                {
                    var gr = new Grid();
                    VideoImpl.CreateLinestreamChangeView(gr);
                    view = gr;
                }
                if (view != null)
                {
                    parent?.Add(view);
                }
                return view;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        public override string GetModuleName()
        {
            return "Zenterix.VideoPlayer";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            PlayerVM.Instance.SetBusData(cfg);
        }
    }
}
