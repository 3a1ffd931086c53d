/*
 * Loads the game-center plugin once and forwards element creation and bus data to it, in the same
 * way as the advertise manager. After loading, a task on TaskService.Current sends the plugin an
 * InitGameCenter message and then reposts MainVM's appServerConfig on the local message bus. Calls
 * made before a successful InitGameCenter get null from CreateGameCenterElement and false from
 * SetGameCenterBusData.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;

namespace DaldeVio.Helpers
{
    public class GameManager
    {
        private static readonly Lazy<GameManager> Lazy = new Lazy<GameManager>(() => new GameManager());
        public static GameManager Instance => Lazy.Value;

        private IModulePlugin _gameCenterPlugin;

        public void InitGameCenter()
        {
            try
            {
                // A second call reuses the loaded plugin but still queues another init message and
                // another config post.
                _gameCenterPlugin ??= PluginService.Instance.LoadPlugin("Zenterix.GameCenter.dll");
                if (_gameCenterPlugin != null)
                {
                    Task.Factory.StartNew(() =>
                    {
                        var parms1 = new Dictionary<string, object> { { "InitGameCenter", null } };
                        _gameCenterPlugin?.SetBusData(parms1);
                        // The config came before the game center joined the bus: it gets it now.
                        var cfg = DaldeVio.ViewModel.MainVM.Instance.appServerConfig;
                        // The config is posted only if it has already arrived; while it is still
                        // null, nothing is posted here.
                        if (cfg != null)
                        {
                            MsgService.PostMsg(cfg, MsgBusCrossMode.Local);
                        }
                    }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public FrameworkElement CreateGameCenterElement(Grid gr, Dictionary<string, object> cfg)
        {
            if (gr == null)
            {
                return null;
            }

            return _gameCenterPlugin?.CreateElement(gr.Children, cfg);
        }

        /// <summary>
        /// 设置游戏中心的数据
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        public bool SetGameCenterBusData(Dictionary<string, object> cfg)
        {
            if (_gameCenterPlugin == null)
            {
                return false;
            }
            // Returns true once the plugin exists, whatever the plugin does with cfg.
            _gameCenterPlugin.SetBusData(cfg);
            return true;
        }
    }
}
