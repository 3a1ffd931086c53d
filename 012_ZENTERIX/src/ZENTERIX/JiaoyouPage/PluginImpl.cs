/*
 * Plugin entry for the page. CreateElement builds one of four controls chosen by a key in cfg and
 * adds it to parent when one is given. GetModuleName returns the fixed module name, and SetBusData
 * forwards bus data to JiaoyouVM.Instance.
 */
using Zenterix.JiaoyouPage.Module;
using Zenterix.JiaoyouPage.ViewModel;
using BelvaTra.Plugin.Interface;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage
{
	public class PluginImpl : IModulePlugin
	{
		public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
		{
			FrameworkElement frameworkElement = null;
			try
			{
				// Keys are checked in the order Audience, Anchor, ToastView, ACIntimacyView, and
				// the first match wins, so a cfg holding both Audience and Anchor yields an
				// AudienceEntry. A null cfg, no match or an early exception returns null. If the
				// control was already created before the failure, that control is returned.
				if (cfg.ContainsKey("Audience"))
				{
					frameworkElement = new AudienceEntry();
					if (parent != null)
					{
						parent.Add(frameworkElement);
					}
				}
				else if (cfg.ContainsKey("Anchor"))
				{
					frameworkElement = new AnchorEntry();
					if (parent != null)
					{
						parent.Add(frameworkElement);
					}
				}
				else if (cfg.ContainsKey("ToastView"))
				{
					frameworkElement = new ToastViewControl();
					if (parent != null)
					{
						parent.Add(frameworkElement);
					}
				}
				else if (cfg.ContainsKey("ACIntimacyView"))
				{
					frameworkElement = new ACIntimacyControl();
					if (parent != null)
					{
						parent.Add(frameworkElement);
					}
				}
			}
			catch
			{
			}
			return frameworkElement;
		}

		public override string GetModuleName()
		{
			return "Zenterix.JiaoyouPage";
		}

		public override void SetBusData(Dictionary<string, object> cfg)
		{
			JiaoyouVM.Instance.SetBusData(cfg);
		}
	}
}
