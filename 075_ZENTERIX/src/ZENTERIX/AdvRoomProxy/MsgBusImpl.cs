/*
 * Minimal IMsgBus that holds a settable receive callback and reports no registrations, returning a
 * new empty list on each call.
 */
using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;

namespace Zenterix.AdvRoomProxy
{
	internal class MsgBusImpl : IMsgBus
	{
		public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

		public List<string> AllRegisters()
		{
			return new List<string>();
		}
	}
}
