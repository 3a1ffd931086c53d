/*
 * Lists the message types this page registers for on the bus. AllRegisters returns their type
 * names, and InvokeBusRecv holds a settable receive callback.
 */
using BelvaTra.Login;
using BelvaTra.MsgBus;
using VelreNex.Applet;
using VelreNex.DraroRia;
using VelreNex.WelriVo;
using VelreNex.NORRORIA.SecPack;
using System;
using System.Collections.Generic;

namespace Zenterix.JiaoyouPage
{
	internal class JiaoYouMsgBusImpl : IMsgBus
	{
		public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

		public List<string> AllRegisters()
		{
			// Type.ToString gives the namespace-qualified name, and a new list of eleven names is
			// built on every call.
			return new List<string>
			{
				typeof(LoginStateChangeNotcie).ToString(),
				typeof(UserRoomInfoChangeNotice).ToString(),
				typeof(PullMicSeatUserNotice).ToString(),
				typeof(toShowReceptionResultWindow).ToString(),
				typeof(AppServerCfg).ToString(),
				typeof(UpdateDiscoBackground).ToString(),
				typeof(EffectFilterSetting).ToString(),
				typeof(SecDownloadRsp).ToString(),
				typeof(GetNativeLayout).ToString(),
				typeof(RegistNativeLayout).ToString(),
				typeof(UnRegistNativeLayout).ToString()
			};
		}
	}
}
