/*
 * Fans server notices out to plugins. In Init, PluginServer subscribes to PushService.PluginPush;
 * it then sends each incoming chat-room notice either to every plugin's BusinessPush, after
 * decoding the inner notice, or to every plugin's ServerPush. Plugins join through Add.
 * Registration and both broadcasts are queued as tasks on the one scheduler instance oneWork, so
 * callers return at once and the plugin table is touched only from tasks on that scheduler. Every
 * method catches and ignores its failures.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using PeldaVo.Base.Protocal.Business;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.Scheduler;

namespace PeldaVo.Base
{
    /// <summary>
    /// Contract each plugin implements; GetModuleName supplies the plugin's key in PluginServer's
    /// table.
    /// </summary>
    public abstract class IPlugin
    {
        public abstract string GetModuleName();
        public abstract System.Windows.Controls.UserControl GetUIControl();
        public abstract void Start();
        public abstract void Stop();
        public abstract void ServerPush(CYLANIA.CommChatRoomNotice jce);
        public abstract void BusinessPush(ZENTERIX.ObroNiaClientCommNotice jce);
    }

    public class PluginServer
    {
        public static PluginServer Instance
        {
            get
            {
                return _lazyInstance.Value;
            }
        }

        /// <summary>
        /// Must run before any notice can reach plugins. Calling it twice subscribes OnPluginPush
        /// twice, and every notice is then delivered twice.
        /// </summary>
        public void Init()
        {
            try
            {
                PushService.Instance.PluginPush += OnPluginPush;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a module name already present, and the task swallows that, so
        /// the first plugin with a given name stays and later ones are dropped.
        /// </summary>
        public void Add(IPlugin plugin)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        m_dictPlugins.Add(plugin.GetModuleName(), plugin);
                    }
                    catch
                    {
                        // ignored
                    }
                }, CancellationToken.None, TaskCreationOptions.None, oneWork);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The loop sits inside one try, so a plugin that throws stops delivery of this notice to
        /// every plugin after it.
        /// </summary>
        public void ServerPush(CYLANIA.CommChatRoomNotice jce)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        foreach (var item in m_dictPlugins)
                        {
                            item.Value.ServerPush(jce);
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }, CancellationToken.None, TaskCreationOptions.None, oneWork);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Same delivery as ServerPush, for decoded business notices; the same jce instance is
        /// handed to every plugin.
        /// </summary>
        public void BusinessPush(ZENTERIX.ObroNiaClientCommNotice jce)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        foreach (var item in m_dictPlugins)
                        {
                            item.Value.BusinessPush(jce);
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }, CancellationToken.None, TaskCreationOptions.None, oneWork);
            }
            catch
            {
                // ignored
            }
        }

        private void OnPluginPush(object sender, CYLANIA.CommChatRoomNotice jce)
        {
            try
            {
                // A notice with iUri 1020 carries a ObroNiaClientCommNotice in vData and goes
                // to BusinessPush. Every other notice is passed unchanged to ServerPush.
                if (jce.iUri == 1020)
                {
                    var jceBus = Wup.WupHelper.ByteToResp<ZENTERIX.ObroNiaClientCommNotice>(jce.vData.ToArray());
                    if (jceBus == null)
                    {
                        return;
                    }

                    BusinessPush(jceBus);
                }
                else
                {
                    ServerPush(jce);
                }
            }
            catch
            {
                // ignored
            }
        }

        PluginServer()
        {

        }
        /// <summary>
        /// Keyed by module name; read and written only inside tasks queued on oneWork.
        /// </summary>
        private Dictionary<string, IPlugin> m_dictPlugins = new Dictionary<string, IPlugin>();
        private static Lazy<PluginServer> _lazyInstance = new Lazy<PluginServer>(() => { return new PluginServer(); });
        private TaskScheduler oneWork = TaskService.CreateNewScheduler(1, ThreadPriority.AboveNormal);
    }
}
