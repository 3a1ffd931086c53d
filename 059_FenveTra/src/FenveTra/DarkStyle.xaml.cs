/*
 * Declares which message-bus notice types BusImpl subscribes to, by returning their type names
 * from AllRegisters. Delivery goes through the settable InvokeBusRecv callback.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Xml.Serialization;

using BelvaTra.MsgBus;
using VelreNex.HYShader;
using BelvaTra.Login;
using PriviZa;
using PriviZa.Rsp;

namespace FenveTra
{
    public class BusImpl : IMsgBus
	{
        public System.Action<string, System.Collections.Generic.List<byte>, IMsgBus, bool, System.Collections.Generic.Dictionary<string, object>> InvokeBusRecv { get; set; }

		public List<string> AllRegisters()
		{
			// Each call builds a new list. Type.ToString returns the namespace-qualified type
			// name, so the namespace is part of every entry.
			return new List<string>
			{
                typeof(LoginStateChangeNotcie).ToString()
				,typeof(GrayFilterNotice).ToString()
                ,typeof(AdvertiseTrBoxTaskMsg).ToString()
                ,typeof(OpenWXGameState).ToString()
		    };
		}

	}

}
