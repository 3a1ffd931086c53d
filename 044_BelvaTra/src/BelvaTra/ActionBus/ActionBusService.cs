using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using BelvaTra.Log;
using BelvaTra.MsgBus;

namespace BelvaTra.ActionBus
{
    /// <summary>
    /// Telmeto links the main window does not know: the action goes to the bus modules whose
    /// ActionRegisters() names it (their DispatchAction(url, source) handles it); an action no
    /// module takes is opened in the browser when the link is a web address.
    /// </summary>
    public static class ActionBusService
    {
        private const string LogTag = "ActionBus";

        public static void HandleAction(string url, string source)
        {
            if (string.IsNullOrEmpty(url))
                return;
            string action = Regex.Match(url, @"telmeto=([^&]*)").Groups[1].Value.ToLower();
            bool bHandled = false;
            if (!string.IsNullOrEmpty(action))
            {
                foreach (var bus in MsgService.Buses())
                {
                    try
                    {
                        var actions = bus.GetType().GetMethod("ActionRegisters", Type.EmptyTypes)?.Invoke(bus, null) as List<string>;
                        var dispatch = bus.GetType().GetMethod("DispatchAction", new[] { typeof(string), typeof(string) });
                        if (actions == null || dispatch == null || !actions.Exists(a => string.Equals(a, action, StringComparison.OrdinalIgnoreCase)))
                            continue;
                        dispatch.Invoke(bus, new object[] { url, source });
                        bHandled = true;
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error(LogTag, "action " + action + " error: " + ex);
                    }
                }
            }
            if (bHandled)
                return;
            LogUtils.Log(LogTag, string.Format("no module for telmeto:{0}, url:{1}, source:{2}", action, url, source));
            if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                Task.Run(() =>
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error(LogTag, "open " + url + " error: " + ex.Message);
                    }
                });
            }
        }
    }
}
