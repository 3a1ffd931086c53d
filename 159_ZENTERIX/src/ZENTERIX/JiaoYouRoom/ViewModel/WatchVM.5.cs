/*
 * Part of the room-watching view model: one command dispatches the user's mic-seat action
 * according to the current seat state, and a helper sends a request to clear charm values for the
 * current session and shows any message in the reply. Both log exceptions to the message bus and
 * the console instead of rethrowing them.
 */
using Zenterix.Converter;
using Zenterix.JiaoYou.RoomModule.Viwer;
using Zenterix.MessageBus.CMD.CmdJiaoYou;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdRoomMgr;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using ZENTERIX;
using Wup;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;

namespace Zenterix.JiaoYouRoom.ViewModel
{
	public partial class WatchVM : ViewModelBase
	{



		/// <summary>
		/// Single toggle command whose action depends on eSeatState: applying cancels the
		/// application, not seated applies, seated leaves, and seated from another device only
		/// shows a toast. Any other state does nothing, and a null target command is skipped.
		/// </summary>
		public RelayCommand UserMaixuCmd
		{
			get
			{
				// Created on first access and cached, so every later get returns the same
				// instance.
				return _UserMaixuCmd ?? (_UserMaixuCmd = new RelayCommand(new Action(() =>
				{
					try
					{
						switch (eSeatState)
						{
						case MeetingSeatState.kApplying:
							CancelApplyMeetingSeatCmd?.Execute(null);
							break;
						case MeetingSeatState.kNotInSeat:
							ApplyUserMeetingSeatCmd?.Execute(null);
							break;
						case MeetingSeatState.kInSeat:
							LeaveMeetingSeatCmd?.Execute(null);
							break;
						case MeetingSeatState.kInOtherDevice:
							ShowMessageToast("你帐号已通过其他端上麦，请确认。");
							break;
						}
					}
					catch (Exception ex)
					{
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
						Console.WriteLine(ex.Message);
					}
				})));
			}
		}








		/// <summary>
		/// Builds the request from the current user id and lSessionId, then sends it in direct
		/// request mode with a callback that handles the reply.
		/// </summary>
		private void DoClearAllCharmValue()
		{
			try
			{
				ClearMFCharmReq clearMFCharmReq = new ClearMFCharmReq();
				clearMFCharmReq.tId = global::MsgBus.CenterInfo.Instance().UserId();
				clearMFCharmReq.lSessionId = lSessionId;
				TafReq req = new TafReq
				{
					eReqMode = TafReq.ReqModeTag.Request_Direct_Mode,
					Pack = WupHelper.MakeupPacket(clearMFCharmReq, "mfui", "clearMFCharm"),
					act3 = delegate(Wup.UniPacket obj, object objCallBack, int iRetCode)
					{
						// The reply is handled only while lPid is positive when it arrives;
						// otherwise it is dropped.
						if (lPid > 0)
						{
							ZENTERIX.ClearMFCharmRsp clearMFCharmRsp = WupHelper.PacketToResp<ZENTERIX.ClearMFCharmRsp>(obj);
							// A null result means the packet did not unpack into a response, so
							// the return code is logged; a non-empty sMessage is shown as a toast,
							// and an empty one shows nothing.
							if (clearMFCharmRsp == null)
							{
								Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog($"清除心动值失败:iCode={iRetCode}", true));
							}
							else if (clearMFCharmRsp.sMessage.Length > 0)
							{
								ShowMessageToast(clearMFCharmRsp.sMessage);
							}
						}
					}
				};
				Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
			}
			catch (Exception ex)
			{
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
				Console.WriteLine(ex.Message);
			}
		}


	}
}
