using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Windows.Media.Imaging;
using ZENTERIX;
using Zenterix.Converter.Utility;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using MsgBus;
using Wup;

namespace Zenterix.JiaoYouRoom.ViewModel
{
	public partial class WatchVM : ViewModelBase
	{



		/// <summary>
		/// Refreshes the stream address on each tick. Without video the timer is stopped, but this
		/// tick still fetches the address once.
		/// </summary>
		private void AntiCodeTimer_Elapsed(object e, ElapsedEventArgs s)
		{
			bool bHasVideo = this.bHasVideo;
			if (!bHasVideo)
			{
				this.stopTimeToUpdateAntiCode();
			}
			this.getPlayingCdnUri(false);
		}

		/// <summary>
		/// Applies a transfer sync notice for the host, the invited user and other viewers.
		/// Everything below lock(this) runs one notice at a time.
		/// </summary>
		private void HandleAnchorTransfer(LiveMeetingSyncNotice pack)
		{
			// Captured for the log lines, to show which thread delivered each notice.
			int managedThreadId = Thread.CurrentThread.ManagedThreadId;
			object obj = this.lockObj2;
			lock (obj)
			{
				// A notice whose transfer object is the very same instance as the last one handled
				// is a duplicate and is dropped; the check is by reference, so an equal but newly
				// built object is handled again.
				bool flag2 = this.transState != null && pack != null && pack.tStat != null && ReferenceEquals(this.transState, pack.tStat.tTransferRoom);
				if (flag2)
				{
					return;
				}
			}
			this.transState = (pack != null && pack.tStat != null) ? pack.tStat.tTransferRoom : null;
			object obj2 = this;
			lock (obj2)
			{
				try
				{
					bool flag3 = pack == null || pack.tStat == null || pack.tStat.tTransferRoom == null;
					if (flag3)
					{
						this.iTranRoomAcceptState = 0;
					}
					else
					{
						this.iTranRoomAcceptResult = pack.tStat.tTransferRoom.iResult;
						this.iTranRoomAcceptState = pack.tStat.tTransferRoom.iState;
						// State 1 is an open invitation. Any other state closes the pending one
						// recorded in lNeedAcceptTransMeetingUid.
						bool flag4 = pack.tStat.tTransferRoom.iState != 1;
						if (flag4)
						{
							bool flag5 = this.lNeedAcceptTransMeetingUid != 0L;
							if (flag5)
							{
								// Copied before the field is cleared below, so the reports and the
								// invitee check still use the uid of the invitation being closed.
								long lNeedAcceptTransMeetingUid = this.lNeedAcceptTransMeetingUid;
								bool flag6 = this.lNeedAcceptTransMeetingUid != 0L;
								if (flag6)
								{
									CommImpl.Impl.PostMessage(new TafLog(string.Format("Channge room：To=>uid[{0}], myuid=[{1}],is to self [{2}].接档完成状态", pack.tStat.tTransferRoom.lTargetUid, CenterInfo.Instance().UserId(false).lUid, CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid), false));
								}
								this.lNeedAcceptTransMeetingUid = 0L;
								CommImpl.Impl.PostMessage(new TafLog(string.Format("Channge room：To=>uid[{0}], myuid=[{1}],is to self [{2}].接档完成状态 2", pack.tStat.tTransferRoom.lTargetUid, CenterInfo.Instance().UserId(false).lUid, CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid), false));
								bool flag7 = this.lPid == CenterInfo.Instance().UserId(false).lUid;
								if (flag7)
								{
									// A uid of 0 tells listeners that no user is pending any more.
									TransRoomUser item = new TransRoomUser
									{
										lUid = 0L
									};
									CommImpl.Impl.PostMessage(item);
									// State 2 carries the final result. iResult 1 is accepted, 2
									// not accepted, 3 refused and 4 cancelled. Accepted sends no
									// report.
									bool flag8 = pack.tStat.tTransferRoom.iState == 2;
									if (flag8)
									{
										// Undoes the start made in ToTransferLiveMeetingRoomReq
										// once a final result arrives.
										this._toTransRoomActionTimer.Stop();
										this.bIsTransRoomNow = false;
										MessageBoxReqTimeOut messageBoxReqTimeOut = new MessageBoxReqTimeOut();
										messageBoxReqTimeOut.iTimeOut = 5000;
										messageBoxReqTimeOut.bShowNewWnd = true;
										bool flag9 = pack.tStat.tTransferRoom.iResult == 1;
										if (flag9)
										{
											messageBoxReqTimeOut.MsgText = string.Format("{0} 接受了你的房间转让邀请。请稍后。", this.sNeedAcceptTransMeetingNick);
										}
										else
										{
											bool flag10 = pack.tStat.tTransferRoom.iResult == 2;
											if (flag10)
											{
												ReportVM.TransRoomtRepor(1, this.lPid, lNeedAcceptTransMeetingUid, 0);
												messageBoxReqTimeOut.MsgText = string.Format("{0} 未接受你的房间转让邀请，请重新选择。", this.sNeedAcceptTransMeetingNick);
											}
											else
											{
												bool flag11 = pack.tStat.tTransferRoom.iResult == 3;
												if (flag11)
												{
													ReportVM.TransRoomtRepor(3, this.lPid, lNeedAcceptTransMeetingUid, 0);
													messageBoxReqTimeOut.MsgText = string.Format("{0} 拒绝了你的转让邀请。", this.sNeedAcceptTransMeetingNick);
												}
												else
												{
													bool flag12 = pack.tStat.tTransferRoom.iResult == 4;
													if (flag12)
													{
														ReportVM.TransRoomtRepor(4, this.lPid, lNeedAcceptTransMeetingUid, 0);
														messageBoxReqTimeOut.MsgText = string.Format("已取消 {0} 转让邀请。", this.sNeedAcceptTransMeetingNick);
													}
												}
											}
										}
										messageBoxReqTimeOut.CancelVisible = false;
										// The box is posted only if one of the results above set a
										// text.
										bool flag13 = messageBoxReqTimeOut.MsgText.Length > 0;
										if (flag13)
										{
											CommImpl.Impl.PostMessage(messageBoxReqTimeOut);
										}
									}
								}
								else
								{
									// Invitee side, only when this client was the target of the
									// closed invitation. The last report argument is 1 here and 0
									// on the host side.
									bool flag14 = lNeedAcceptTransMeetingUid == CenterInfo.Instance().UserId(false).lUid && pack.tStat.tTransferRoom.iState == 2;
									if (flag14)
									{
										MessageBoxReqTimeOut messageBoxReqTimeOut2 = new MessageBoxReqTimeOut();
										messageBoxReqTimeOut2.iTimeOut = 5000;
										messageBoxReqTimeOut2.bShowNewWnd = true;
										bool flag15 = pack.tStat.tTransferRoom.iResult == 2;
										if (flag15)
										{
											ReportVM.TransRoomtRepor(1, this.lPid, lNeedAcceptTransMeetingUid, 1);
											messageBoxReqTimeOut2.MsgText = string.Format("接受转让超时。主播将重新进行选择", new object[0]);
										}
										else
										{
											bool flag16 = pack.tStat.tTransferRoom.iResult == 4;
											if (flag16)
											{
												ReportVM.TransRoomtRepor(4, this.lPid, lNeedAcceptTransMeetingUid, 1);
												messageBoxReqTimeOut2.MsgText = string.Format("{0}已经取消了房间转让，现在无法接受转让哦~。", this.sShowMsgPresenterNick);
											}
										}
										messageBoxReqTimeOut2.CancelVisible = false;
										bool flag17 = messageBoxReqTimeOut2.MsgText.Length > 0;
										if (flag17)
										{
											CommImpl.Impl.PostMessage(new TafLog(messageBoxReqTimeOut2.MsgText, false));
											CommImpl.Impl.PostMessage(messageBoxReqTimeOut2);
										}
									}
								}
							}
							// Any closed invitation ends the wait for a response.
							this._reqRspTimerOut.Stop();
						}
						else
						{
							// A repeated invitation to the target already pending is ignored.
							bool flag18 = pack.tStat.tTransferRoom.iState == 1 && this.lNeedAcceptTransMeetingUid != pack.tStat.tTransferRoom.lTargetUid;
							if (flag18)
							{
								bool flag19 = lNeedAcceptTransMeetingUid != pack.tStat.tTransferRoom.lTargetUid;
								if (flag19)
								{
									CommImpl.Impl.PostMessage(new TafLog(string.Format("Channge room：******************收到接档通知**************** To=>uid[{0}], myuid=[{1}],is to self [{2}] <=======lNeedAcceptTransMeetingUid={3},iThreadid={4}", new object[]
									{
										pack.tStat.tTransferRoom.lTargetUid,
										CenterInfo.Instance().UserId(false).lUid,
										CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid,
										this.lNeedAcceptTransMeetingUid,
										managedThreadId
									}), false));
								}
								else
								{
									return;
								}
								// Recorded before the host announces it, so later close notices
								// can match it.
								this.lNeedAcceptTransMeetingUid = pack.tStat.tTransferRoom.lTargetUid;
								bool flag20 = this.lPid == CenterInfo.Instance().UserId(false).lUid;
								if (flag20)
								{
									TransRoomUser transRoomUser = new TransRoomUser();
									transRoomUser.lUid = this.lNeedAcceptTransMeetingUid;
									CommImpl.Impl.PostMessage(transRoomUser);
								}
								TafLog tafLog = new TafLog(string.Format("Channge room：To=>uid[{0}], myuid=[{1}],is to self [{2}],iThreadid={3}", new object[]
								{
									pack.tStat.tTransferRoom.lTargetUid,
									CenterInfo.Instance().UserId(false).lUid,
									CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid,
									managedThreadId
								}), false);
								CommImpl.Impl.PostMessage(tafLog);
								// The invitation is for someone else, so viewers only get a toast
								// and this client's transfer session state is cleared.
								bool flag21 = pack.tStat.tTransferRoom.lTargetUid != CenterInfo.Instance().UserId(false).lUid;
								if (flag21)
								{
									try
									{
										string text = "";
										// The name comes from the seat list. If the target is not
										// seated, no toast is shown.
										foreach (MeetingSeatInfo meetingSeatInfo in this.getSeatUserInfo())
										{
											bool flag23 = meetingSeatInfo.lUid == pack.tStat.tTransferRoom.lTargetUid;
											if (flag23)
											{
												text = meetingSeatInfo.sName;
												break;
											}
										}
										bool flag24 = text.Length > 0 && CenterInfo.Instance().UserId(false).lUid != this.lPid;
										if (flag24)
										{
											this.ShowMessageToast(string.Format("{0} 即将把房间转让给 {1},转让成功后您将进入到 {2} 的房间", pack.tStat.sPresenterNick, text, text));
										}
									}
									catch (Exception ex)
									{
										CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
										Console.WriteLine(ex.Message);
									}
									this._reqRspTimerOut.Stop();
									this.tTransferLive = null;
									this.lCurrentSessionId = 0L;
								}
								else
								{
									bool flag25 = pack.tStat.tTransferRoom.lTargetUid != CenterInfo.Instance().UserId(false).lUid && this.lPid == CenterInfo.Instance().UserId(false).lUid;
									if (flag25)
									{
										ReportVM.TransRoomtRepor(5, pack.tStat.lPresenterUid, CenterInfo.Instance().UserId(false).lUid, 1);
										new TafLog(string.Format("Channge room：Warning !!! To=>uid[{0}], myuid=[{1}],is to self [{2}],self is living.", pack.tStat.tTransferRoom.lTargetUid, CenterInfo.Instance().UserId(false).lUid, CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid), false);
										CommImpl.Impl.PostMessage(tafLog);
										this.tTransferLive = null;
										this.lCurrentSessionId = 0L;
									}
									else
									{
										// The interval is in milliseconds, taken from the notice.
										// System.Timers.Timer throws ArgumentException for an
										// interval of zero or less, which the outer catch logs.
										this._reqRspTimerOut.Interval = (double)pack.tStat.tTransferRoom.iInviteTime;
										this._reqRspTimerOut.Stop();
										// When this flag is set, the client cannot accept. The
										// session id is stored first because
										// TakeOverLiveMeetingRoom sends
										// lShowMsgAcceptTransRoomSessionId, and the decline is
										// sent when the box closes.
										bool flag26 = this.bIsYYRunning;
										if (flag26)
										{
											this.lCurrentSessionId = pack.tStat.lSessionId;
											this.lShowMsgAcceptTransRoomSessionId = this.lCurrentSessionId;
											MessageBoxReqTimeOut messageBoxReqTimeOut3 = new MessageBoxReqTimeOut();
											messageBoxReqTimeOut3.MsgText = string.Format("当前版本不支持房间转让，请使用星河直播PC端或app接受房间转让~", new object[0]);
											CommImpl.Impl.PostMessage(new TafLog(string.Format("自己 uid = {0} 收到 {1} 的接档邀请,当前版本不支持房间转让，请使用星河直播PC端或app接受房间转让~", CenterInfo.Instance().UserId(false).lUid, this.sShowMsgPresenterNick), false));
											messageBoxReqTimeOut3.iTimeOut = 5000;
											messageBoxReqTimeOut3.CancelVisible = false;
											MessageBoxReqTimeOut messageBoxReqTimeOut4 = messageBoxReqTimeOut3;
											messageBoxReqTimeOut4.act = (Action<object>)Delegate.Combine(messageBoxReqTimeOut4.act, new Action<object>(delegate(object objCallback)
											{
												this.TakeOverLiveMeetingRoom(false);
											}));
											CommImpl.Impl.PostMessage(messageBoxReqTimeOut3);
										}
										else
										{
											// Started before the prompt is shown, so an unanswered
											// invitation is timed out even while the box is open.
											this._reqRspTimerOut.Start();
											tafLog = new TafLog(string.Format(" bUserHasAcceptTransOp={0},lCurrentSessionId={1},pack.tStat.lSessionId={2},iThreadid={3}", new object[]
											{
												this.bUserHasAcceptTransOp,
												lCurrentSessionId,
												pack.tStat.lSessionId,
												managedThreadId
											}), false);
											CommImpl.Impl.PostMessage(tafLog);
											obj = this.lockObj2;
											lock (obj)
											{
												// A new session id re-arms the prompt. While a
												// prompt for this session is open the flag stays
												// false, so repeated notices for that session do not
												// stack a second box; the answer callback sets it
												// back to true.
												bool flag27 = this.lCurrentSessionId != pack.tStat.lSessionId;
												if (flag27)
												{
													this.bUserHasAcceptTransOp = true;
												}
												this.lCurrentSessionId = pack.tStat.lSessionId;
												bool flag28 = this.bUserHasAcceptTransOp;
												if (flag28)
												{
													this.bUserHasAcceptTransOp = false;
													this.lShowMsgAcceptTransRoomSessionId = this.lCurrentSessionId;
													this.sShowMsgPresenterNick = pack.tStat.sPresenterNick;
													MessageBoxReqTimeOut msgBoxReq = new MessageBoxReqTimeOut
													{
														MsgText = string.Format("确认接受{0}的房间转让？", this.sShowMsgPresenterNick),
														CancelVisible = true
													};
													CommImpl.Impl.PostMessage(new TafLog(string.Format("自己 uid = {0} 收到 {1} 的接档邀请,iThreadid={2}", CenterInfo.Instance().UserId(false).lUid, this.sShowMsgPresenterNick, managedThreadId), false));
													msgBoxReq.bShowNewWnd = true;
													// The prompt closes one second before the invite
													// expires, clamped at zero. For example,
													// iInviteExpire 30 gives 29000 ms, and 1 or less
													// gives 0.
													int num = pack.tStat.tTransferRoom.iInviteExpire - 1;
													num = ((num > 0) ? num : 0);
													msgBoxReq.iTimeOut = num * 1000;
													var baseReq = msgBoxReq;
													baseReq.act = (Action<object>)Delegate.Combine(baseReq.act, new Action<object>(delegate(object objCallback)
													{
														this.bUserHasAcceptTransOp = true;
														bool flag29 = objCallback == null;
														if (flag29)
														{
															CommImpl.Impl.PostMessage(new TafLog("HandleAnchorTransfer objCallback = null!", true));
														}
														else
														{
															// The value is 0 for decline, 1 for accept and -1
															// for timed out.
															int num2 = System.Convert.ToInt32(objCallback.ToString());
															bool flag30 = num2 == 0;
															if (flag30)
															{
																CommImpl.Impl.PostMessage(new ReportEvent
																{
																	sEventKey = "click/jiaoyou/pc/transroom/destination/reject"
																});
																CommImpl.Impl.PostMessage(new TafLog(string.Format("自己 uid = {0} 拒绝接档", CenterInfo.Instance().UserId(false).lUid), false));
																ReportVM.TransRoomtRepor(4, pack.tStat.lPresenterUid, CenterInfo.Instance().UserId(false).lUid, 1);
																// This reads the field when the user answers, not
																// when the prompt was shown. A decline goes to the
																// server only if this client is still the pending
																// target; otherwise the host has already cancelled.
																bool flag31 = lNeedAcceptTransMeetingUid == CenterInfo.Instance().UserId(false).lUid;
																if (flag31)
																{
																	this.TakeOverLiveMeetingRoom(false);
																}
																else
																{
																	MessageBoxReqTimeOut messageBoxReqTimeOut5 = new MessageBoxReqTimeOut();
																	messageBoxReqTimeOut5.MsgText = this.sShowMsgPresenterNick + "已经取消了转让房间，现在无法接受转让哦~";
																	messageBoxReqTimeOut5.CancelVisible = false;
																	messageBoxReqTimeOut5.iTimeOut = 5000;
																	messageBoxReqTimeOut5.bShowNewWnd = true;
																	CommImpl.Impl.PostMessage(new TafLog(messageBoxReqTimeOut5.MsgText, false));
																	CommImpl.Impl.PostMessage(messageBoxReqTimeOut5);
																}
																this._reqRspTimerOut.Stop();
																this.tTransferLive = null;
																this.lCurrentSessionId = 0L;
															}
															else
															{
																bool flag32 = num2 == 1;
																if (flag32)
																{
																	CommImpl.Impl.PostMessage(new ReportEvent
																	{
																		sEventKey = "click/jiaoyou/pc/transroom/destination/accept"
																	});
																	CommImpl.Impl.PostMessage(new TafLog(msgBoxReq.MsgText + "  YES", false));
																	// The accepted notice is kept in tTransferLive for
																	// the steps that follow acceptance.
																	this.tTransferLive = pack;
																	this._toTranslate();
																}
																else
																{
																	bool flag33 = num2 == -1;
																	if (flag33)
																	{
																		CommImpl.Impl.PostMessage(new TafLog(msgBoxReq.MsgText + "  超时未接受", false));
																	}
																}
															}
														}
													}));
													CommImpl.Impl.PostMessage(msgBoxReq);
												}
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex2)
				{
					CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex2.Message), true));
					Console.WriteLine(ex2.Message);
				}
			}
		}




		/// <summary>
		/// Asks the host to confirm before starting (bAccept true) or cancelling (false) a transfer
		/// to lUid. A cross-room PK blocks starting. An active TV game, or ePKSatae equal to Def,
		/// adds a warning box before the confirmation.
		/// </summary>
		public void ToTransferLiveMeetingRoom(long lUid, string sNick, bool bAccept)
		{
			try
			{
				bool flag = bAccept && this.bIsStrideAcrossRoomPkIng;
				if (flag)
				{
					this.ShowMessageToast("正在PK中，PK结束后再试试吧~");
				}
				else
				{
					MessageBoxReq msgBoxReq = new MessageBoxReq();
					msgBoxReq.CancelVisible = true;
					bool flag2 = bAccept;
					if (flag2)
					{
						bool flag3 = AnchorVM.Instance().iOnTvGameState != 0 || this.ePKSatae == WatchVM.JiaoYouPKState.Def;
						if (flag3)
						{
							bool flag4 = AnchorVM.Instance().iOnTvGameState != 0;
							if (flag4)
							{
								msgBoxReq.MsgText = string.Format("当前正在进行上电视活动，转让房间将会中断。是否继续？", new object[0]);
							}
							else
							{
								bool flag5 = this.ePKSatae == WatchVM.JiaoYouPKState.Def;
								if (flag5)
								{
									msgBoxReq.MsgText = string.Format("当前正在进行团战，转让房间将会中断团战。是否继续？", new object[0]);
								}
							}
							MessageBoxReq msgBoxReq2 = msgBoxReq;
							msgBoxReq2.act = (Action<object>)Delegate.Combine(msgBoxReq2.act, new Action<object>(delegate(object objCallback)
							{
								try
								{
									bool flag6 = objCallback == null;
									if (!flag6)
									{
										// Only a true answer proceeds. Null or false closes the
										// flow without a request.
										bool flag7 = System.Convert.ToBoolean(objCallback.ToString());
										if (flag7)
										{
											try
											{
												MessageBoxReq messageBoxReq2 = new MessageBoxReq();
												messageBoxReq2.CancelVisible = true;
												messageBoxReq2.MsgText = string.Format("确认将房间转让给{0}？", sNick);
												MessageBoxReq confirmReq = messageBoxReq2;
												confirmReq.act = (Action<object>)Delegate.Combine(confirmReq.act, new Action<object>(delegate(object objCallback2)
												{
													bool flag8 = objCallback2 == null;
													if (!flag8)
													{
														bool flag9 = System.Convert.ToBoolean(objCallback2.ToString());
														if (flag9)
														{
															CommImpl.Impl.PostMessage(new TafLog(msgBoxReq.MsgText + "  YES", false));
															this.ToTransferLiveMeetingRoomReq(lUid, sNick, bAccept);
														}
													}
												}));
												CommImpl.Impl.PostMessage(messageBoxReq2);
											}
											catch
											{
											}
										}
									}
								}
								catch (Exception ex)
								{
									CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
									Console.WriteLine(ex.Message);
								}
							}));
							CommImpl.Impl.PostMessage(msgBoxReq);
						}
						else
						{
							msgBoxReq.MsgText = string.Format("确认将房间转让给{0}？", sNick);
							MessageBoxReq msgBoxReq3 = msgBoxReq;
							msgBoxReq3.act = (Action<object>)Delegate.Combine(msgBoxReq3.act, new Action<object>(delegate(object objCallback)
							{
								bool flag6 = objCallback == null;
								if (!flag6)
								{
									bool flag7 = System.Convert.ToBoolean(objCallback.ToString());
									if (flag7)
									{
										CommImpl.Impl.PostMessage(new TafLog(msgBoxReq.MsgText + "  YES", false));
										this.ToTransferLiveMeetingRoomReq(lUid, sNick, bAccept);
									}
								}
							}));
							CommImpl.Impl.PostMessage(msgBoxReq);
						}
					}
					else
					{
						msgBoxReq.MsgText = string.Format("确认取消将房间转让给{0}？", sNick);
						MessageBoxReq msgBoxReq4 = msgBoxReq;
						msgBoxReq4.act = (Action<object>)Delegate.Combine(msgBoxReq4.act, new Action<object>(delegate(object objCallback)
						{
							bool flag6 = objCallback == null;
							if (!flag6)
							{
								bool flag7 = System.Convert.ToBoolean(objCallback.ToString());
								if (flag7)
								{
									CommImpl.Impl.PostMessage(new TafLog(msgBoxReq.MsgText + "  YES", false));
									this.ToTransferLiveMeetingRoomReq(lUid, sNick, bAccept);
								}
							}
						}));
						CommImpl.Impl.PostMessage(msgBoxReq);
					}
				}
			}
			catch (Exception ex)
			{
				CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
				Console.WriteLine(ex.Message);
			}
		}







	}
}
