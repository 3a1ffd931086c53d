/*
 * Exposes its public register list as the bus registrations and passes each received structure to
 * the base receive callback, swallowing any exception.
 */
using BelvaTra.MsgBus;
using System.Collections.Generic;
using Wup.Jce;

namespace NORVETOR.WatchWithChattingComponent
{
	public class MsgBusImpl : IMsgBus
	{
		public List<string> vRegisters = new List<string>();

		public override List<string> AllRegisters()
		{
			return vRegisters;
		}

		public override void BusRecv(JceStruct jce, IMsgBus sender)
		{
			try
			{
				base.InvokeBusRecv?.Invoke(jce, sender);
			}
			catch
			{
			}
		}
	}
}
