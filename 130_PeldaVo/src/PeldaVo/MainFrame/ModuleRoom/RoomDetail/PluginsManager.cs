using PeldaVo.Base;
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RoomType = PeldaVo.MainFrame.Module.Lobby.LobbyLayoutVM.RoomType;

namespace PeldaVo.MainFrame.ModuleRoom.RoomDetail
{
    /// <summary>
    /// The pane of the room's type: a PeldaVo.Base.IPlugin, added to PluginServer (which hands it the
    /// room's pushes), started on entering the room and stopped on leaving it. Each pane is its own
    /// assembly beside this program and builds on it, so it is found by name, not referenced.
    /// </summary>
    public class PluginsManager
    {
        /// <summary>
        /// Room type (the lobby's lists, LobbyLayoutVM.RoomType) to the pane's assembly and IPlugin type,
        /// which holds its one instance in a static Instance. The anchor and team-play rooms name no pane.
        /// </summary>
        internal static readonly Dictionary<int, (string sAssembly, string sType)> vPlugins = new Dictionary<int, (string sAssembly, string sType)>
        {
            { (int)RoomType.KAIHEI_ROOM, ("NORVETOR.KaiheiComponent", "NORVETOR.KaiheiComponent.KaiheiPlugin") },
            { (int)RoomType.WATCH_WITH_CHATTING_ROOM, ("NORVETOR.WatchWithChattingComponent", "NORVETOR.WatchWithChattingComponent.WatchWithChattingPlugin") },
            { (int)RoomType.CLOUD_GAME_RROM, ("Zenterix.CloudGame", "Zenterix.CloudGame.CloudGamePlugin") },
        };

        private IPlugin plugin_;

        /// <summary>
        /// Stops the pane of the room before, then gives the started pane of this type, or null when the
        /// type names none or it does not load.
        /// </summary>
        public IPlugin LoadPlugins(int iRoomType)
        {
            ClosePlugins();
            try
            {
                if (vPlugins.TryGetValue(iRoomType, out var name))
                {
                    var type = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name.sAssembly + ".dll")).GetType(name.sType, true);
                    var plugin = (IPlugin)type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static).GetValue(null);
                    // PluginServer keeps the first plug-in added under a name: the same instance on every entry.
                    PluginServer.Instance.Add(plugin);
                    plugin.Start();
                    plugin_ = plugin;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("MainFrame", "PluginsManager: LoadPlugins failed, iRoomType=" + iRoomType + ", " + ex.Message);
            }
            return plugin_;
        }

        public void ClosePlugins()
        {
            plugin_?.Stop();
            plugin_ = null;
        }
    }
}
