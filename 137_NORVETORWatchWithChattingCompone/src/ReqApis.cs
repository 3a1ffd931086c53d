/*
 * Wraps four remote calls that all take the same path: pack the request with a service and method
 * name through WupHelper, send it through the shared NetService instance, resend once if the reply
 * is missing or unsuccessful, then decode the reply packet. Failures are logged and every
 * exception is swallowed, so callers get null rather than an error. EditRoom differs by decoding
 * the reply before checking status.
 */
using BelvaTra.Log;
using BelvaTra.Net;
using System.Threading.Tasks;
using Wup;

namespace NORVETOR.WatchWithChattingComponent
{
	internal class ReqApis
	{
		public static async Task<ZENTERIX.GetCreateHYAudioChatRoomInfoRsp> GetKaiHeiRoomGameList(ZENTERIX.GetCreateHYAudioChatRoomInfoReq req)
		{
			ZENTERIX.GetCreateHYAudioChatRoomInfoRsp rsp = null;
			try
			{
				TafReq reqCmd = new TafReq();
				reqCmd.reqPack = WupHelper.MakeupPacket(req, "maui", "getCreateHYAudioChatRoomInfo");
				TafRsp o = await NetService.Instance.ReqAsync(reqCmd);
				// A null reply or a nonzero iSuccess triggers exactly one more attempt with a
				// freshly built packet, and the second result is used whatever it is.
				if (o == null || o.iSuccess != 0)
				{
					reqCmd.reqPack = WupHelper.MakeupPacket(req, "maui", "getCreateHYAudioChatRoomInfo");
					o = await NetService.Instance.ReqAsync(reqCmd);
				}
				if (o == null)
				{
					// Logging does not return here, so with a null reply the next field read
					// throws and the empty catch leaves rsp null.
					LogUtils.Error("MainFrame", $"ReqApis:GetKaiHeiRoomGameList failed, tafRsp == null", 2);
				}
				if (o.iSuccess != 0 || o.retCode != 0)
				{
					LogUtils.Error("MainFrame", $"ReqApis:GetKaiHeiRoomGameList failed, retCode={o.retCode}", 2);
				}
				else
				{
					// The reply is decoded only when both iSuccess and retCode are zero.
					rsp = WupHelper.PacketToResp<ZENTERIX.GetCreateHYAudioChatRoomInfoRsp>(o.rspPack);
				}
			}
			catch
			{
			}
			// A null result covers every failure path: missing reply, bad status or a thrown
			// exception.
			return rsp;
		}
		public static async Task<CYLANIA.EditChatRoomRsp> EditRoom(CYLANIA.EditChatRoomReq req)
		{
			CYLANIA.EditChatRoomRsp rsp = null;
			try
			{
				TafReq reqCmd = new TafReq();
				reqCmd.reqPack = WupHelper.MakeupPacket(req, "wupui", "editChatRoom");
				TafRsp o = await NetService.Instance.ReqAsync(reqCmd);
				if (o == null || o.iSuccess != 0)
				{
					reqCmd.reqPack = WupHelper.MakeupPacket(req, "wupui", "editChatRoom");
					o = await NetService.Instance.ReqAsync(reqCmd);
				}
				if (o == null)
				{
					LogUtils.Error("MainFrame", $"ReqApis:EditRoom failed, tafRsp == null", 2);
				}
				string s = "";
				// The reply is decoded before any status check, so a response with a nonzero
				// retCode is still returned to the caller.
				rsp = WupHelper.PacketToResp<CYLANIA.EditChatRoomRsp>(o.rspPack);
				if (rsp != null)
				{
					s = rsp.sMessage;
				}
				// A non-empty sMessage counts as a failure only for logging, and rsp is returned
				// either way. If rsp is null, reading sMessage throws and the method returns null.
				if (o.iSuccess != 0 || o.retCode != 0 || rsp.sMessage != "")
				{
					LogUtils.Error("MainFrame", $"ReqApis:EditRoom failed, retCode={o.retCode}, errMsg={s}", 2);
				}
			}
			catch
			{
			}
			return rsp;
		}

		public static async Task<ZENTERIX.GetHYAudioChatRoomInfoRsp> GetRoomInfo(ZENTERIX.GetHYAudioChatRoomInfoReq req)
		{
			ZENTERIX.GetHYAudioChatRoomInfoRsp rsp = null;
			try
			{
				TafReq reqCmd = new TafReq();
				reqCmd.reqPack = WupHelper.MakeupPacket(req, "maui", "getHYAudioChatRoomInfo");
				TafRsp o = await NetService.Instance.ReqAsync(reqCmd);
				if (o == null || o.iSuccess != 0)
				{
					reqCmd.reqPack = WupHelper.MakeupPacket(req, "maui", "getHYAudioChatRoomInfo");
					o = await NetService.Instance.ReqAsync(reqCmd);
				}
				if (o == null)
				{
					LogUtils.Error("MainFrame", $"ReqApis:GetRoomInfo failed, tafRsp == null", 2);
				}
				if (o.iSuccess != 0 || o.retCode != 0)
				{
					LogUtils.Error("MainFrame", $"ReqApis:GetRoomInfo failed, retCode={o.retCode}", 2);
				}
				else
				{
					rsp = WupHelper.PacketToResp<ZENTERIX.GetHYAudioChatRoomInfoRsp>(o.rspPack);
				}
			}
			catch
			{
			}
			return rsp;
		}
		/// <summary>
		/// Uses the same retry and status checks as GetRoomInfo against the public message method.
		/// </summary>
		public static async Task<SendHYAudioChatRoomPublicMessageRsp> SendContent(SendHYAudioChatRoomPublicMessageReq req)
		{
			SendHYAudioChatRoomPublicMessageRsp rsp = null;
			try
			{
				TafReq reqCmd = new TafReq();
				reqCmd.reqPack = WupHelper.MakeupPacket(req, "maui", "sendHYAudioChatRoomPublicMessage");
				TafRsp o = await NetService.Instance.ReqAsync(reqCmd);
				if (o == null || o.iSuccess != 0)
				{
					reqCmd.reqPack = WupHelper.MakeupPacket(req, "maui", "sendHYAudioChatRoomPublicMessage");
					o = await NetService.Instance.ReqAsync(reqCmd);
				}
				if (o == null)
				{
					LogUtils.Error("MainFrame", $"ReqApis:SendContent failed, tafRsp == null", 2);
				}
				if (o.iSuccess != 0 || o.retCode != 0)
				{
					LogUtils.Error("MainFrame", $"ReqApis:SendContent failed, retCode={o.retCode}", 2);
				}
				else
				{
					rsp = WupHelper.PacketToResp<SendHYAudioChatRoomPublicMessageRsp>(o.rspPack);
				}
			}
			catch
			{
			}
			return rsp;
		}
	}
}
