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
		public RelayCommand ClearCharmCmd
		{
			get
			{
				return _ClearCharmCmd ?? (_ClearCharmCmd = new RelayCommand(new Action(() =>
				{
					try
					{
						// The confirmation is shown to viewers, and to the anchor only while live.
						// An anchor who is not live gets nothing.
						if (!anchorVM.bIsAnchor || anchorVM.bLivingState)
						{
							MessageBoxReq req = new MessageBoxReq();
							req.MsgText = "确定要清空所有麦上嘉宾的心动值？";
							req.OkContent = "确定";
							req.CancelContent = "取消";
							req.act = (Action<object>)Delegate.Combine(req.act, (Action<object>)delegate(object objCallback)
							{
								// Clearing runs only when the dialog returns a value whose text
								// parses as true; a null result, such as cancel, does nothing.
								if (objCallback != null && Convert.ToBoolean(objCallback.ToString()))
								{
									DoClearAllCharmValue();
								}
							});
							Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
						}
					}
					catch (Exception ex)
					{
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), bTest: true));
						Console.WriteLine(ex.Message);
					}
				})));
			}
		}

		public RelayCommand ToAllMasterLeaveSeatCmd
		{
			get
			{
				return _ToAllMasterLeaveSeatCmd ?? (_ToAllMasterLeaveSeatCmd = new RelayCommand(new Action(() =>
				{
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 点击所有的大神下麦"), bTest: false));
					MeetingActionReq meetingActionReq = new MeetingActionReq();
					meetingActionReq.lUid = 0L;
					meetingActionReq.iAction = 31;
					SendMeetingActionReq(meetingActionReq);
				})));
			}
		}

		public RelayCommand UserMaixuCmd
		{
			get
			{
				return _UserMaixuCmd ?? (_UserMaixuCmd = new RelayCommand(new Action(() =>
				{
					try
					{
						// Each click toggles by seat state: cancel while applying, apply when off
						// the seat, leave when seated. Other states do nothing.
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
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), bTest: true));
						Console.WriteLine(ex.Message);
					}
				})));
			}
		}

		public RadioToPayGuradWnd RadioToPayGuradWnd
		{
			get
			{
				// Created once and reused. It is owned by the main window, and its first use is
				// inside a UI-dispatched delegate, so it is built on the UI thread.
				return _RadioToPayGuradWnd ?? (_RadioToPayGuradWnd = new RadioToPayGuradWnd
				{
					Owner = Application.Current.MainWindow
				});
			}
		}

		public RelayCommand<MFApplySeatType> ApplyUserMeetingSeatCmd
		{
			get
			{
				return _ApplyUserMeetingSeatCmd ?? (_ApplyUserMeetingSeatCmd = new RelayCommand<MFApplySeatType>(new Action<MFApplySeatType>(delegate(MFApplySeatType type)
				{
					// An anonymous user is sent to the login window and no seat request is made.
					if (!MsgBus.CenterInfo.Instance().bLogined)
					{
						ReqLoginWnd impl = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(impl);
					}
					else if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
					{
						// Covers only the guard seat types that the current guard state does not
						// allow. Every guard seat also needs someone on the host seat.
						if ((type == MFApplySeatType.MFApplySeat_GUARD && iGuardStateInRadio == EGuardStateType.E_NO_GUARD) || (type == MFApplySeatType.MFApplySeat_HIGHGUARD && iGuardStateInRadio != EGuardStateType.E_HIGH_GUARD_PRIVILEGE))
						{
							if ((type == MFApplySeatType.MFApplySeat_HIGHGUARD || type == MFApplySeatType.MFApplySeat_GUARD) && (ReceptionSeat == null || !ReceptionSeat.bHasUser))
							{
								ShowMessageToast("当前没有主持，暂时无法上麦");
							}
							else
							{
								// When the stored guard state says the user lacks the privilege,
								// the state is fetched again before applying. _applyMeetingSeat
								// checks it once more and opens the pay window if it is still
								// missing.
								getGuardStateInRadioRoom(delegate
								{
									_applyMeetingSeat(type);
								});
							}
						}
						else if (type == MFApplySeatType.MFApplySeat_BOSS && iJukeBoxApplySeatPrivilege == 0)
						{
							ShowMessageToast("非签约公会,不能申请上主持麦");
						}
						else
						{
							_applyMeetingSeat(type);
						}
					}
					else if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jukebox_Room)
					{
						if (type == MFApplySeatType.MFApplySeat_BOSS && iJukeBoxApplySeatPrivilege == 0)
						{
							ShowMessageToast("非签约公会,不能申请上歌手或主持麦");
						}
						else
						{
							_applyMeetingSeat(type);
						}
					}
					else if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
					{
						if (type == MFApplySeatType.MFApplySeat_BOSS && !bIsSupportTestVoice)
						{
							ShowMessageToast("非签约公会或非大神、主持身份,不能申请上大神或主持麦");
						}
						else
						{
							_applyMeetingSeat(type);
						}
					}
					else
					{
						_applyMeetingSeat(type);
					}
				})));
			}
		}

		private void EntryOrLeaveRoomAction()
		{
			Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CMD.CmdJiaoYou.LeaveLivingRoom), delegate(object obj)
			{
				bEntryRoom = false;
				ResetData();
				anchorVM.Reset();
				// hasDataEvent is set last, after the room state and the anchor view-model are
				// reset.
				hasDataEvent.Set();
			});
			Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CMD.CmdJiaoYou.EntryLivingRoom), delegate(object obj)
			{
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent
				{
					sEventKey = "click/jiaoyou/pc/user"
				});
				try
				{
					Zenterix.MessageBus.CMD.CmdJiaoYou.EntryLivingRoom entryLivingRoom = obj as Zenterix.MessageBus.CMD.CmdJiaoYou.EntryLivingRoom;
					if (entryLivingRoom == null)
					{
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog("MessageBus.CMD.CmdJiaoYou.BeginLiveRspToJiaoYou ====>  cmd is NULL"));
					}
					else
					{
						bEntryRoom = true;
						ZENTERIX.GetLivingInfoRsp getLivingInfoRsp = null;
						// The param tells whether this client is the anchor, and it decides how
						// vData is read. A viewer gets a GetLivingInfoRsp. The anchor gets a
						// PresenterIDInfo, which is rebuilt into a GetLivingInfoRsp so both take
						// the same path below.
						if (entryLivingRoom.param != null && entryLivingRoom.param is bool)
						{
							anchorVM.bIsAnchor = (bool)entryLivingRoom.param;
							if (!anchorVM.bIsAnchor)
							{
								getLivingInfoRsp = WupHelper.ByteToResp<ZENTERIX.GetLivingInfoRsp>(entryLivingRoom.vData.ToArray());
								// A viewer keeps its state when re-entering the same presenter's
								// room; it resets only on a different presenter.
								if (getLivingInfoRsp.tNotice.lPresenterUid != lPid)
								{
									ResetData();
								}
							}
							else
							{
								// The anchor side always resets, whichever presenter it was on
								// before.
								ResetData();
								Zenterix.Jiaoyou.MediaModule.ModuleInterface.PresenterIDInfo presenterIDInfo = null;
								presenterIDInfo = WupHelper.ByteToResp<Zenterix.Jiaoyou.MediaModule.ModuleInterface.PresenterIDInfo>(entryLivingRoom.vData.ToArray());
								getLivingInfoRsp = new ZENTERIX.GetLivingInfoRsp
								{
									tNotice = new ZENTERIX.BeginLiveNotice
									{
										lChannelId = presenterIDInfo.lTid,
										lPresenterUid = presenterIDInfo.lUid,
										lSubChannelId = presenterIDInfo.lSid,
										iSourceType = 10
									},
									bIsLiving = (presenterIDInfo.bIsLiving ? 1 : 0)
								};
								if (!presenterIDInfo.bIsLiving)
								{
									anchorVM.Reset(Living: true);
								}
								anchorVM?.toJiaoyouPage(presenterIDInfo.lUid, presenterIDInfo.lTid, presenterIDInfo.lSid, presenterIDInfo.lRoomId, presenterIDInfo.lYYIM, 10L, 0L, presenterIDInfo.bHasVideo, presenterIDInfo.bIsLiving);
							}
						}
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog($" LiveInfoNotice bIsAnchor={anchorVM.bIsAnchor},isLiving={getLivingInfoRsp.bIsLiving},iSourceType={getLivingInfoRsp.tNotice.iSourceType},lPid={getLivingInfoRsp.tNotice.lPresenterUid},lTid={getLivingInfoRsp.tNotice.lChannelId},lSid={getLivingInfoRsp.tNotice.lSubChannelId}"));
						// This runs before the early return below, so the presenter's level info
						// is requested even for notices that stop there.
						if (getLivingInfoRsp.tNotice.lPresenterUid == MsgBus.CenterInfo.Instance().UserId().lUid)
						{
							RequestPresenterLevelInfo(getLivingInfoRsp.tNotice.lPresenterUid, isPresenter: true);
						}
						// Stops unless there is a presenter and iSourceType is 10. The anchor
						// branch always builds its notice with iSourceType 10, so it passes
						// whenever its uid is nonzero.
						if (getLivingInfoRsp.tNotice.lPresenterUid == 0L || getLivingInfoRsp.tNotice.iSourceType != 10)
						{
							return;
						}
						try
						{
							iRenQiCount = getLivingInfoRsp.tNotice.lAttendeeCount;
							sRoomId = $"{getLivingInfoRsp.tNotice.iRoomId}";
							// The four room ids are written together under lockNoticeObj so code
							// that takes the same lock never sees a mix of old and new values.
							lock (lockNoticeObj)
							{
								lPid = getLivingInfoRsp.tNotice.lPresenterUid;
								lTid = getLivingInfoRsp.tNotice.lChannelId;
								lSid = getLivingInfoRsp.tNotice.lSubChannelId;
								lGameid = getLivingInfoRsp.tNotice.iGameId;
							}
							// Anonymous viewers are identified by their anonymous login uid.
							if (MsgBus.CenterInfo.Instance().bLogined)
							{
								lCurrentUserId = MsgBus.CenterInfo.Instance().UserId().lUid;
							}
							else
							{
								lCurrentUserId = MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
							}
							HandleLiveInfoNotice(getLivingInfoRsp);
							HandleUserRoleChangeNotice();
							_reqIsSupportTestVoice(getLivingInfoRsp.tNotice.lPresenterUid);
							getStrideAcrossRoomPKState();
							// Profile, announcement and counts are loaded only when the current
							// user is the presenter.
							if (lPid == MsgBus.CenterInfo.Instance().UserId().lUid)
							{
								// The login nick is shown until the profile response replaces it;
								// a null response keeps it.
								sPresenterNick = MsgBus.CenterInfo.Instance().sLoginUserNick;
								GetUserProfileReq getUserProfileReq = new GetUserProfileReq();
								getUserProfileReq.tId = MsgBus.CenterInfo.Instance().UserId();
								getUserProfileReq.lUid = lPid;
								TafReq req = new TafReq
								{
									Pack = WupHelper.MakeupPacket(getUserProfileReq, "huyauserui", "getUserProfile"),
									act = delegate(Wup.UniPacket obj2)
									{
										ZENTERIX.GetUserProfileRsp getUserProfileRsp = WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(obj2);
										if (getUserProfileRsp != null)
										{
											sPresenterNick = getUserProfileRsp.tUserProfile.tUserBase.sNickName;
											sPresenterAvatar = getUserProfileRsp.tUserProfile.tUserBase.sAvatarUrl;
											iAddedSubscribeCount = getUserProfileRsp.tUserProfile.tUserBase.iSubscribedCount;
										}
									}
								};
								Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
								FetchLiveAnnouncement();
								getSubscribeCount();
								getWatcherViewerCount();
							}
							// The speaking timer starts only when the whole entry path succeeds,
							// not on an early return.
							speakingAnimTimer.Start();
						}
						catch (Exception ex3)
						{
							Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex3.Message), bTest: true));
							Console.WriteLine(ex3.Message);
						}
					}
				}
				catch (Exception ex2)
				{
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex2.Message), bTest: true));
					Console.WriteLine(ex2.Message);
				}
			});
		}

		/// <summary>
		/// Call once per instance. Each call adds another OnMeetingSyncPush handler to
		/// EventArgsPush and registers the bus handlers again.
		/// </summary>
		private void RegistAction()
		{
			inAudioAction();
			initAudienceVideoAction();
			try
			{
				Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdRoomMgr.UserRoleChangeNotice), new Action<object>(OnUserRoleChangeNotice));
				Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserListReq), new Action<object>(OnSendGiftUserListReq));
				Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdWatchView.IsInMeetingSeatReq), new Action<object>(OnIsInMeetingSeatReq));
				JiaoYouImpl.instance().EventArgsPush += new EventHandler<PushArgs>(OnMeetingSyncPush);
				Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CMD.CmdJiaoYou.reqSeatUser), new Action<object>(OnReqSeatUser));
				Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdVideo.PresenterToJiaoYouViwer), new Action<object>(OnPresenterToJiaoYouViwer));
				initReceptionVm();
			}
			catch (Exception ex)
			{
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), bTest: true));
				Console.WriteLine(ex.Message);
			}
		}

		public void ShowAccompanyOrderCtrlAtJiaoyouRoom(long lPid, long lGameId)
		{
			ACGetUserMasterProfileReq req = new ACGetUserMasterProfileReq();
			req.tId = new ZENTERIX.UserId();
			req.tId.lUid = lPid;
			TafReq req2 = new TafReq
			{
				Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetUserMasterProfile"),
				act = delegate(Wup.UniPacket pack)
				{
					try
					{
						// Only the profile response matters from here: a null response leaves no
						// order control and is logged.
						if (lPid != req.tId.lUid)
						{
							return;
						}
						ACGetUserMasterProfileRsp rsp = WupHelper.PacketToResp<ACGetUserMasterProfileRsp>(pack);
						if (rsp == null)
						{
							Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 陪玩下单：获取主播技能列表异常，返回为空"), bTest: true));
							return;
						}
						// The order control is created only when the presenter has at least one
						// skill. The second request then looks up the skill for the given game.
						bPresenterHasSkill = rsp.data.vSkill.Count > 0;
						try
						{
							if (bPresenterHasSkill)
							{
								ACGetMasterSkillIdByGameIdReq acr = new ACGetMasterSkillIdByGameIdReq();
								acr.tId = MsgBus.CenterInfo.Instance().UserId();
								acr.iGid = (int)lGameId;
								acr.lPid = lPid;
								TafReq skillReq = new TafReq
								{
									Pack = WupHelper.MakeupPacket(acr, "accompanyui", "acGetMasterSkillIdByGameId"),
									act3 = delegate(Wup.UniPacket pack2, object ext, int icode)
									{
										ZENTERIX.ACGetMasterSkillIdByGameIdRsp aCGetMasterSkillIdByGameIdRsp = WupHelper.PacketToResp<ZENTERIX.ACGetMasterSkillIdByGameIdRsp>(pack2);
										// A missing skill-id response leaves the skill id at 0,
										// and the control is still created with it.
										long num = 0L;
										if (pack2 != null && aCGetMasterSkillIdByGameIdRsp != null)
										{
											num = aCGetMasterSkillIdByGameIdRsp.lSkid;
										}
										else
										{
											Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 创建陪玩下单控件异常：获取当前直播间技能回包为空"), bTest: true));
										}
										PlacingOrder placingOrder = new PlacingOrder();
										placingOrder.lMTUid = lPid;
										placingOrder.iSrcType = 0;
										placingOrder.iSkillId = num;
										// Each skill detail is serialized to a byte list so the
										// whole order can travel in the control's Tag.
										if (rsp.data != null && rsp.data.vSkill != null && rsp.data.vSkill.Count > 0)
										{
											placingOrder.vAccompanyMasterSkillDetail = new List<List<byte>>();
											foreach (ZENTERIX.AccompanyMasterSkillDetail item in rsp.data.vSkill)
											{
												placingOrder.vAccompanyMasterSkillDetail.Add(WupHelper.RespToBytes(item).ToList());
											}
										}
										// The control is a FrameworkElement, so it is created and
										// tagged on the UI thread.
										DispatcherHelper.CheckBeginInvokeOnUI(delegate
										{
											FrameworkElement frameworkElement = JiaoYouImpl.createAccompanyOrderCtrl();
											if (frameworkElement != null)
											{
												frameworkElement.Tag = placingOrder;
											}
											else
											{
												Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 创建陪玩下单控件失败"), bTest: true));
											}
										});
									}
								};
								Zenterix.MessageBus.NetImpl.Impl.NetRequest(skillReq);
							}
							else
							{
								Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 获取主播技能，服务器返回 [0],不显示下单控件"), bTest: false));
							}
						}
						catch (Exception ex)
						{
							Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 创建陪玩下单控件异常：{0}", ex.Message), bTest: true));
						}
					}
					catch (Exception ex2)
					{
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 请求大神身份异常：{0}", ex2.Message), bTest: true));
						Console.WriteLine(ex2.Message);
					}
				}
			};
			Zenterix.MessageBus.NetImpl.Impl.NetRequest(req2);
		}

		private void DoMeetingSeatingPush(ZENTERIX.LiveMeetingSyncNotice pack)
		{
			// Exceptions are logged here so that none escapes from a push callback.
			try
			{
				doHandleMeetingSyncNotice(pack);
			}
			catch (Exception ex)
			{
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), bTest: true));
				Console.WriteLine(ex.Message);
			}
		}

		private void HandleUserRoleChangeNotice()
		{
			try
			{
				// With no presenter, rights are left as they are, so the apply list window is not
				// closed here either.
				if (lPid <= 0)
				{
					return;
				}
				// Anonymous users never get manager rights and skip the privilege fetches.
				if (!MsgBus.CenterInfo.Instance().bLogined)
				{
					bHasMgrAction = false;
				}
				else
				{
					bool bIsRoomMgr = false;
					Zenterix.MessageBus.CmdRoomMgr.IsRoomMgrReq isRoomMgrReq = new Zenterix.MessageBus.CmdRoomMgr.IsRoomMgrReq();
					isRoomMgrReq.act = (Action<bool>)Delegate.Combine(isRoomMgrReq.act, (Action<bool>)delegate(bool objRsp)
					{
						try
						{
							bIsRoomMgr = objRsp;
						}
						catch (Exception ex)
						{
							Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("异常：{0}", ex.Message), bTest: true));
						}
					});
					Zenterix.MessageBus.CommImpl.Impl.SendMessage(isRoomMgrReq);
					// bIsRoomMgr is only set inside the callback, so this line sees the manager
					// answer only if SendMessage runs that callback before it returns; otherwise
					// only the presenter check counts.
					bHasMgrAction = ((lPid == MsgBus.CenterInfo.Instance().UserId().lUid) || bIsRoomMgr);
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format($"是否是管理员权限，bHasMgrAction={bHasMgrAction}，是否是主播 ={lPid == MsgBus.CenterInfo.Instance().UserId().lUid},是否是房管 ={bIsRoomMgr}")));
					getPresentAccPrivilege();
					getRoomMgrPrivilege();
					FetchPKPrivilege();
				}
				// Losing rights closes any open apply list window.
				if (!bHasMgrAction)
				{
					CloseApplyListWndAction?.Invoke();
				}
			}
			catch (Exception ex)
			{
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), bTest: true));
				Console.WriteLine(ex.Message);
			}
		}

		private void DoClearAllCharmValue()
		{
			try
			{
				ClearMFCharmReq clearMFCharmReq = new ClearMFCharmReq();
				clearMFCharmReq.tId = MsgBus.CenterInfo.Instance().UserId();
				clearMFCharmReq.lSessionId = lSessionId;
				TafReq req = new TafReq
				{
					eReqMode = TafReq.ReqModeTag.Request_Direct_Mode,
					Pack = WupHelper.MakeupPacket(clearMFCharmReq, "mfui", "clearMFCharm"),
					act3 = delegate(Wup.UniPacket obj, object objCallBack, int iRetCode)
					{
						// A response that arrives when lPid is not positive is dropped, so no
						// toast shows outside a presenter's room.
						if (lPid > 0)
						{
							ZENTERIX.ClearMFCharmRsp clearMFCharmRsp = WupHelper.PacketToResp<ZENTERIX.ClearMFCharmRsp>(obj);
							if (clearMFCharmRsp == null)
							{
								Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog($"清除心动值失败:iCode={iRetCode}", bTest: true));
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
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), bTest: true));
				Console.WriteLine(ex.Message);
			}
		}

		public void OneKeyToAgreeBossApply()
		{
			try
			{
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("请求一键上麦"), bTest: false));
				MeetingActionReq meetingActionReq = new MeetingActionReq();
				meetingActionReq.lUid = 0L;
				meetingActionReq.iAction = 32;
				SendMeetingActionReq(meetingActionReq);
			}
			catch
			{
			}
		}

		private void _applyMeetingSeat(MFApplySeatType type)
		{
			try
			{
				// The anchor never applies for a seat; for the anchor this method does nothing.
				if (!AnchorVM.Instance().bIsAnchor)
				{
					MeetingActionReq meetingActionReq = new MeetingActionReq();
					meetingActionReq.lUid = MsgBus.CenterInfo.Instance().UserId().lUid;
					if (type == MFApplySeatType.MFApplySeat_BOSS)
					{
						meetingActionReq.iAction = 15;
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent
						{
							sEventKey = "Click/Makefriends/peiwan_boss/Upperwheat&device=PCcustomer"
						});
					}
					else if (type == MFApplySeatType.MFApplySeat_GUARD)
					{
						// These checks repeat the caller's guard checks because this method is
						// also reached after the guard state is fetched again.
						if (!ReceptionSeat.bHasUser)
						{
							ShowMessageToast("主持未上麦，不能申请上守护位。");
							return;
						}
						if (iGuardStateInRadio == EGuardStateType.E_NO_GUARD)
						{
							Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("上麦操作,但是没有守护权限，弹开通守护窗口，sGuid={0},type={1}", sDeviceGuid, type)));
							// The pay window is opened instead of sending a request, and it must
							// be shown on the UI thread.
							DispatcherHelper.CheckBeginInvokeOnUI(delegate
							{
								RadioToPayGuradWnd?.ShowWnd();
							});
							return;
						}
						meetingActionReq.iAction = 16;
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent
						{
							sEventKey = "Click/Makefriends/peiwan_boss/Upperwheat&device=PCcustomerGUARD"
						});
					}
					else if (type == MFApplySeatType.MFApplySeat_HIGHGUARD)
					{
						if (!ReceptionSeat.bHasUser)
						{
							ShowMessageToast("主持未上麦，不能申请上高级守护位。");
							return;
						}
						if (iGuardStateInRadio != EGuardStateType.E_HIGH_GUARD_PRIVILEGE)
						{
							Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("上麦操作,但是没有高级守护权限，弹开高级通守护窗口，sGuid={0},type={1}", sDeviceGuid, type)));
							DispatcherHelper.CheckBeginInvokeOnUI(delegate
							{
								RadioToPayGuradWnd?.ShowWnd(isHighGuard: true);
							});
							return;
						}
						meetingActionReq.iAction = 17;
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent
						{
							sEventKey = "Click/Makefriends/peiwan_boss/Upperwheat&device=HIGHGUARD_SEAT"
						});
					}
					else
					{
						meetingActionReq.iAction = 3;
						Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent
						{
							sEventKey = "Click/Makefriends/peiwan_boss/Upperwheat&device=APPLY_SEAT"
						});
					}
					// Every apply request carries this device's guid under "guidpc".
					meetingActionReq.mpContext = new Dictionary<string, string>();
					meetingActionReq.mpContext["guidpc"] = sDeviceGuid;
					SendMeetingActionReq(meetingActionReq);
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("上麦操作，sGuid={0},type={1}", sDeviceGuid, type)));
					Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent
					{
						sEventKey = "click/jiaoyou/pc/onmai/apply"
					});
				}
			}
			catch (Exception ex)
			{
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), bTest: true));
				Console.WriteLine(ex.Message);
			}
		}
	}
}
