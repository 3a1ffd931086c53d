/*
 * Gives the plugin host its entry point for the recharge module. The module adds no visual
 * element, and each construction stores the newest instance in the static Instance. SetBusData
 * connects the view model to the bus and then creates the RechargeImpl instance.
 */
using BelvaTra.Plugin.Interface;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ReCharge.ViewModel;

namespace Zenterix.ReCharge
{
	public class PluginImpl : IModulePlugin
	{
		public PluginImpl()
		{
			PluginImpl.Instance = this;
			LogHelper.LogInfo("load ReChargeModule");
		}
		public static PluginImpl Instance;

		public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
		{
			// There is no embedded element; this module's windows open only in response to bus
			// messages.
			return null;
		}

		public override string GetModuleName()
		{
			return "Zenterix.ReCharge";
		}

		public override void SetBusData(Dictionary<string, object> cfg)
		{
			ViewModel.RechargeViewModel.Instance.InitMsgBus();
			// The older windows of Zenterix.Recharge listen on the model bus; nothing else starts them.
			Zenterix.Recharge.RechargeImpl.CreateInstance();
		}
	}
}
