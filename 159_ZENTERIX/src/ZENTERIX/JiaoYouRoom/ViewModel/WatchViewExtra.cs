/*
 * Serves the watch view model of a dating room in two ways: it answers message-bus requests by
 * passing replies to each request's callback, and it decodes server pushes into room state. Most
 * handlers log exceptions through TafLog and the console rather than rethrowing them.
 * HandlePresenterIds sets lPid, and OnPushReceived ignores every push until lPid is positive and
 * the live source type is 10. Push branches either overwrite counters, delegate to the seat, PK
 * and level handlers, or make viewers switch rooms through CenterInfo.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenterix.JiaoYouRoom.ViewModel
{
	public partial class WatchVM
	{









		/// <summary>
		/// Bindable record of one seat application: its index, the applying user, and the requested
		/// seat type, which defaults to the normal seat.
		/// </summary>
		public class MeetingSeatApplyInfo : GalaSoft.MvvmLight.ViewModelBase
		{
			public int iIndex
			{
				get; set;
			} = 0;
			public ZENTERIX.ApplyUser applyInfo
			{
				get; set;
			} = null;
			public ZENTERIX.MFApplySeatType iApplySeatType = ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL;
		}

		/// <summary>
		/// Copies the values of _vSendGiftUserList into a new list, in enumeration order. Objects
		/// of any other type are ignored, and a null callback is skipped.
		/// </summary>
		void HandleSendGiftUserListReq(Object obj)
		{
			try
			{
				var req = obj as MessageBus.CmdWatchView.JiaoYouSendGiftUserListReq;
				if (req == null)
					return;

				var rsp = new MessageBus.CmdWatchView.JiaoYouSendGiftUserListReqRsp();
				rsp.vUserList = new List<MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo>();
				foreach(var item in _vSendGiftUserList)
				{
					rsp.vUserList.Add(item.Value);
				}
				req.act?.Invoke(rsp);
			}
			catch (Exception ex)
			{
				CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
				System.Console.WriteLine(ex.Message);
			}
		}

		void HandleIsInMeetingSeatReq(Object obj)
		{
			try
			{
				var req = obj as MessageBus.CmdWatchView.IsInMeetingSeatReq;
				if (req == null)
					return;

				var rsp = new MessageBus.CmdWatchView.IsInMeetingSeatRsp();
				// Only kInSeat counts as seated; every other seat state reports false.
				rsp.bIsInSeat = eSeatState == MeetingSeatState.kInSeat;
				req.act?.Invoke(rsp);
			}
			catch (Exception ex)
			{
				CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
				System.Console.WriteLine(ex.Message);
			}

		}

		void OnPushReceived(object s, PushArgs e)
		{
			try
			{
				// Pushes are dropped until a presenter id is known and the room's source type is
				// 10.
				if ((lPid <= 0) || (this._iLiveSourceType != 10)) //  只接受交友房间的推送
					return;

				// The payload is decoded once into a stream that the matching branch reads from; a
				// URI with no branch creates the stream and does nothing else.
				Wup.Jce.JceInputStream _is = new Wup.Jce.JceInputStream(e.vData.ToArray());
				if (e.lUri == 1025601)  // 麦序更新
				{
					ZENTERIX.LiveMeetingSyncNotice req = new ZENTERIX.LiveMeetingSyncNotice();
					req.ReadFrom(_is);

					DoMeetingSeatingPush(req);
				}
				else if (e.lUri == 1025604)    // Pk状态通知
				{
					ZENTERIX.MakeFriendsPKInfo req = new ZENTERIX.MakeFriendsPKInfo();
					req.ReadFrom(_is);

					HandlePKInfo(req, true, PKLogType.kPush);
				}
				else if (e.lUri == 1000104)
				{
					ZENTERIX.LiveSharedNotify req = new ZENTERIX.LiveSharedNotify();
					req.ReadFrom(_is);

					// Share notices are decoded but only counted, so each push adds exactly one to
					// iAddedSharedCount.
					iAddedSharedCount = iAddedSharedCount + 1;
				}
				else if (e.lUri == 1000108)
				{
					ZENTERIX.FansVideoSharedNotify req = new ZENTERIX.FansVideoSharedNotify();
					req.ReadFrom(_is);
					iAddedSharedCount = iAddedSharedCount + 1;
				}
				else if (e.lUri == 8006)
				{
					ZENTERIX.AttendeeCountNotice req = new ZENTERIX.AttendeeCountNotice();
					req.ReadFrom(_is);
					// Attendee and subscribe notices replace the counters with the server's totals
					// instead of adding to them.
					iRenQiCount = req.iAttendeeCount;
				}
				else if (e.lUri == 3104)
				{
					ZENTERIX.SubscribeInfoNotify req = new ZENTERIX.SubscribeInfoNotify();
					req.ReadFrom(_is);
					iAddedSubscribeCount = req.iToCount;
				}
				else if (e.lUri == 7709) // 等级变化
				{
					ZENTERIX.PresenterLevelNotice req = new ZENTERIX.PresenterLevelNotice();
					req.ReadFrom(_is);
					HandlePresenterLevelNotice(req);
				}
				else if (e.lUri == 6630)
				{
					ZENTERIX.ContributionPresenterRsp req = new ZENTERIX.ContributionPresenterRsp();
					req.ReadFrom(_is);
					iFireCount = req.lScore;
				}
				else if (e.lUri == 8004)
				{
					// Anchors ignore this notice. For a viewer, a change to the presenter of the
					// current room re-enters the same room, using the current tid and sid.
					if(anchorVM.bIsAnchor == false)                //观众，不是自己的话切到对应的交友房间
					{
						LiveInfoChangedNotice req = new LiveInfoChangedNotice();
						req.ReadFrom(_is);

						if (req == null)
							return;

						if (req.lPresenterUid == global::MsgBus.CenterInfo.Instance().lRoomPid)
						{
							global::MsgBus.CenterInfo.Instance().SwitchRoom(global::MsgBus.CenterInfo.Instance().lRoomPid, global::MsgBus.CenterInfo.Instance().lRoomTid, global::MsgBus.CenterInfo.Instance().lRoomSid, "");
						}
					}
				}
				else if (e.lUri == 8001)
				{
					// The URI is logged as its SecPackType name.
					CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" uri={0}.", (ZENTERIX.SecPackType)e.lUri), false));
					if (anchorVM.bIsAnchor == false)
					{
						// For viewers, the end-live notice moves them to the presenter's uid with
						// tid and sid set to zero. If decoding throws, the catch below switches to
						// lPid instead, so the viewer still leaves the ended live.
						try
						{
							ZENTERIX.EndLiveNotice presenterStatusNotice = new ZENTERIX.EndLiveNotice();
							presenterStatusNotice.ReadFrom(_is);
							if (presenterStatusNotice != null)
							{
								CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Presenter {0}, End live notice", presenterStatusNotice.lPresenterUid), false));
								global::MsgBus.CenterInfo.Instance().SwitchRoom(presenterStatusNotice.lPresenterUid, 0, 0, "");
							}
							else
							{
								CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Presenter {0},unpacket fail, End live notice", presenterStatusNotice.lPresenterUid), false));
								global::MsgBus.CenterInfo.Instance().SwitchRoom(lPid, 0, 0, "");
							}
						}
						catch
						{
							global::MsgBus.CenterInfo.Instance().SwitchRoom(lPid, 0, 0, "");
						}

					}

				}
			}
			catch (Exception ex)
			{
				CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
				System.Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Builds a map from seat user uid to a short seat label by deleting every "位" and "号"
		/// character, so "3号位" becomes "3". A uid that appears twice keeps its last label.
		/// Exceptions are not caught here.
		/// </summary>
		private void HandleSeatUserReq(Object obj)
		{
			if (obj == null)
				return;

			if (obj is MessageBus.CMD.CmdJiaoYou.reqSeatUser)
			{
				var rsp = new MessageBus.CMD.CmdJiaoYou.SeatUserRsp();

				var infoList = getSeatUserInfo();
				foreach (var info in infoList)
				{
					string strName = info.sServerSeatName.Replace("位", "");
					strName = strName.Replace("号", "");
					rsp.vUids[info.lUid] = strName;
				}

				(obj as MessageBus.CMD.CmdJiaoYou.reqSeatUser)?.act(rsp);
			}
		}

		/// <summary>
		/// Stores the presenter ids from the video module. Nonzero lPid starts the privilege query,
		/// the level request for anchors only, and an asynchronous profile fetch.
		/// </summary>
		void HandlePresenterIds(Object obj)
		{
			try
			{
				var req = obj as MessageBus.CmdVideo.PresenterToJiaoYouViwer;
				if (req == null)
				{
					return;
				}
				lPid = req.lPid;
				sPresenterNick = global::MsgBus.CenterInfo.Instance().sLoginUserNick;
				sRoomId = req.iRoomId.ToString();
				// A zero tid or sid keeps the value already stored.
				if (req.lTid != 0)
				{
					lTid = req.lTid;
				}

				if (req.lSid != 0)
				{
					lSid = req.lSid;
				}

				if (lPid != 0)
				{
					getRoomMgrPrivilege();
					if (anchorVM.bIsAnchor)
					{
						RequestPresenterLevelInfo(req.lPid, true);
					}

					ZENTERIX.GetUserProfileReq userProfileReq = new ZENTERIX.GetUserProfileReq();
					userProfileReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
					userProfileReq.lUid = lPid;
					TafReq tafReq = new TafReq();
					tafReq.Pack = Wup.WupHelper.MakeupPacket(userProfileReq, "huyauserui", "getUserProfile");
					// The callback runs once the profile arrives. It replaces sRoomId with the
					// profile's room id and sets the subscribe count, and only then requests the
					// fire, subscribe and viewer counts.
					tafReq.act = (packet) =>
					{
						//解包
						var resp = Wup.WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(packet);
						if (resp == null)
							return;

						sRoomId = resp.tUserProfile.tPresenterBase.iRoomId.ToString(); // 房间ID

						iAddedSubscribeCount = resp.tUserProfile.tUserBase.iSubscribedCount;

						getFireCount();
						getSubscribeCount();
						getWatcherViewerCount();
						
					};
					MessageBus.NetImpl.Impl.NetRequest(tafReq);
				}
			}
			catch (Exception ex)
			{
				CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
				System.Console.WriteLine(ex.Message);
			}
		}
	}

	/// <summary>
	/// Plain container for receptionist statistics, with every value starting at zero. It is not a
	/// view model.
	/// </summary>
	public class ReceptionistData
	{
		public int iReceptionCustomerNum
		{
			get; set;
		} = 0;

		public float iReceptionWorth
		{
			get; set;
		} = 0;

		public int iReceptionOrderNum
		{
			get; set;
		} = 0;

		public double dEvaluteScore
		{
			get; set;
		} = 0;

		public int iPurchaseCustomerNum
		{
			get; set;
		} = 0;
	}
}
