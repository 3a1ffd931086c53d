/*
 * Plugin entry point for the advertise proxy module; it creates no UI, takes its name from its
 * assembly, and routes bus data. The key InitAdvProxyModule carries a pipe name and opens the
 * pipe. Every other dictionary goes to AdvertiseManager, whose outgoing messages are dropped
 * unless the pipe was opened first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Zenterix.AdvRoomProxy.ViewModel;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using System.Windows;
using BelvaTra.Log;
using PriviZa;
using PriviZa.Config;
using PriviZa.Req;
using VelreNex.WelriVo;

namespace Zenterix.AdvRoomProxy
{
	public class PluginImpl : IModulePlugin
	{
		public override FrameworkElement CreateElement(UIElementCollection parent = null,
			Dictionary<string, object> cfg = null)
		{
			return null;
		}

		public override string GetModuleName()
		{
			return typeof(Zenterix.AdvRoomProxy.ViewModel.AdvertiseManager).Assembly.GetName().Name;
		}

		public override void SetBusData(Dictionary<string, object> cfg)
		{
			try
			{
				if (cfg.ContainsKey("InitAdvProxyModule"))
				{
					var pipeName = cfg["InitAdvProxyModule"].ToString();
					AdvertiseProxy.Instance.InitPipeClient(pipeName);
				}
				else
				{
					AdvertiseManager.Instance?.SetBusData(cfg);
				}

			}
			catch (Exception e)
			{
				LogHelper.LogError(e.Message);
			}
		}
	}
}
