/*
 * Holds one game-center plugin loaded from a DLL and passes it element-creation and bus-data
 * requests. InitGameCenter must run first: it loads the plugin once and queues an init message on
 * the scheduler. Until the plugin is set, the other methods return null or false.
 */
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Helpers
{
    public class GameManager
    {
        #region Instance
        private static readonly Lazy<GameManager> Lazy = new Lazy<GameManager>(() => new GameManager());

        public static GameManager Instance => Lazy.Value;

        #endregion

        /// <summary>
        /// Null until InitGameCenter loads the plugin.
        /// </summary>
        private IModulePlugin _gameCenterPlugin;

        /// <summary>
        /// 初始化游戏中心模块
        /// </summary>
        public void InitGameCenter()
        {
            try
            {
                if (_gameCenterPlugin == null)
                {
                    _gameCenterPlugin = PluginService.Instance.LoadPlugin("Zenterix.GameCenter.dll");
                }

                if (_gameCenterPlugin != null)
                {
                    // Sent through TaskService.Current's scheduler, so InitGameCenter returns
                    // before the plugin receives the init message.
                    Task.Factory.StartNew(() =>
                    {
                        Dictionary<string, object> obj = new Dictionary<string, object> { { "InitGameCenter", null } };
                        _gameCenterPlugin?.SetBusData(obj);
                    }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
                }
            }
            catch (Exception ex) { LogHelper.LogError(ex.Message); }
        }

        /// <summary>
        /// 创建游戏中心模块
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="cfg"></param>
        /// <returns></returns>
        public FrameworkElement CreateGameCenterElement(Grid gr, Dictionary<string, object> cfg)
        {
            if (gr == null)
            {
                return null;
            }
            else
            {
                // Null when the plugin is not loaded, as well as when gr is null.
                return _gameCenterPlugin?.CreateElement(gr.Children, cfg);
            }
        }

        /// <summary>
        /// 设置游戏中心数据
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        public bool SetGameCenterBusData(Dictionary<string, object> cfg)
        {
            if (_gameCenterPlugin == null)
            {
                return false;
            }

            // True means only that the data was handed over to the plugin.
            _gameCenterPlugin.SetBusData(cfg);
            return true;
        }
    }
}
