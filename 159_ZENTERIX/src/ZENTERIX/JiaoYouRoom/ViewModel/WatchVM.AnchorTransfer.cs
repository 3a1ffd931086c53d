/*
 * Drives the live-room transfer flow inside WatchVM. HandleAnchorTransfer takes server sync
 * notices and keeps the shared transfer state: the pending target uid, the session id, the accept
 * state and the prompt flag. It then shows result, notice or confirmation dialogs, depending on
 * whether the local user is the host (own uid equals lPid), the invited user or another viewer.
 * ToTransferLiveMeetingRoom is the host-side entry that asks for one or two confirmations before
 * calling ToTransferLiveMeetingRoomReq. All dialogs, reports and logs go out as messages through
 * CommImpl.Impl, and answers come back later through the act callbacks attached to each request.
 */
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
		/// Timer tick: when bHasVideo is false the anti-code refresh timer is stopped, but
		/// getPlayingCdnUri(false) is still called once on this tick either way.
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
		/// Processes one transfer-state notice in two locked phases: a quick duplicate check under
		/// lockObj2, then the whole state update under lock(this). Any exception in the second
		/// phase is logged with the true flag and printed, not rethrown.
		/// </summary>
		private void HandleAnchorTransfer(LiveMeetingSyncNotice pack)
		{
			// Captured only so the log lines can show which thread delivered the notice.
			int managedThreadId = Thread.CurrentThread.ManagedThreadId;
			object obj = this.lockObj2;
			lock (obj)
			{
				// This is a reference comparison, so only a notice carrying the very same transfer
				// object as the last one is dropped; an equal but distinct object still goes
				// through.
				bool bSameTransfer = this.transState != null && pack != null && pack.tStat != null && ReferenceEquals(this.transState, pack.tStat.tTransferRoom);
				if (bSameTransfer)
				{
					return;
				}
			}
			// Assigned after lockObj2 is released; it becomes the baseline for the next notice's
			// duplicate check, and a notice without transfer data resets it to null.
			this.transState = (pack != null && pack.tStat != null) ? pack.tStat.tTransferRoom : null;
			object obj2 = this;
			lock (obj2)
			{
				try
				{
					// No transfer data means no transfer is in progress: only the accept state is
					// reset to 0, while the pending uid and timers are left as they are.
					bool bNoTransfer = pack == null || pack.tStat == null || pack.tStat.tTransferRoom == null;
					if (bNoTransfer)
					{
						this.iTranRoomAcceptState = 0;
					}
					else
					{
						this.iTranRoomAcceptResult = pack.tStat.tTransferRoom.iResult;
						this.iTranRoomAcceptState = pack.tStat.tTransferRoom.iState;
						// State 1 means an invitation is open. Every other state is handled as the
						// invitation having ended, and state 2 additionally carries a final
						// outcome in iResult.
						bool bInvitationClosed = pack.tStat.tTransferRoom.iState != 1;
						if (bInvitationClosed)
						{
							// A closing notice only produces dialogs when an earlier state-1
							// notice recorded a pending target; otherwise only the request timer
							// is stopped further down.
							bool bHasPendingInvite = this.lNeedAcceptTransMeetingUid != 0L;
							if (bHasPendingInvite)
							{
								// Local copy keeps the invited uid for the reports and the invitee
								// check after the field is cleared to 0 just below.
								long lNeedAcceptTransMeetingUid = this.lNeedAcceptTransMeetingUid;
								bool bLogPendingInvite = this.lNeedAcceptTransMeetingUid != 0L;
								if (bLogPendingInvite)
								{
									CommImpl.Impl.PostMessage(new TafLog(string.Format("Channge room：To=>uid[{0}], myuid=[{1}],is to self [{2}].接档完成状态", pack.tStat.tTransferRoom.lTargetUid, CenterInfo.Instance().UserId(false).lUid, CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid), false));
								}
								this.lNeedAcceptTransMeetingUid = 0L;
								CommImpl.Impl.PostMessage(new TafLog(string.Format("Channge room：To=>uid[{0}], myuid=[{1}],is to self [{2}].接档完成状态 2", pack.tStat.tTransferRoom.lTargetUid, CenterInfo.Instance().UserId(false).lUid, CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid), false));
								bool bIsHost = this.lPid == CenterInfo.Instance().UserId(false).lUid;
								if (bIsHost)
								{
									// Posting uid 0 tells listeners that no transfer target is
									// selected any more.
									TransRoomUser item = new TransRoomUser
									{
										lUid = 0L
									};
									CommImpl.Impl.PostMessage(item);
									// Only the final state gives the host a 5-second dialog.
									// Result 1 means accepted, 2 not accepted, 3 refused and 4
									// cancelled; results 2, 3 and 4 also send a report with codes
									// 1, 3 and 4 and a last argument of 0.
									bool bHasFinalResult = pack.tStat.tTransferRoom.iState == 2;
									if (bHasFinalResult)
									{
										this._toTransRoomActionTimer.Stop();
										this.bIsTransRoomNow = false;
										MessageBoxReqTimeOut messageBoxReqTimeOut = new MessageBoxReqTimeOut();
										messageBoxReqTimeOut.iTimeOut = 5000;
										messageBoxReqTimeOut.bShowNewWnd = true;
										bool bAccepted = pack.tStat.tTransferRoom.iResult == 1;
										if (bAccepted)
										{
											messageBoxReqTimeOut.MsgText = string.Format("{0} 接受了你的房间转让邀请。请稍后。", this.sNeedAcceptTransMeetingNick);
										}
										else
										{
											bool bNotAccepted = pack.tStat.tTransferRoom.iResult == 2;
											if (bNotAccepted)
											{
												ReportVM.TransRoomtRepor(1, this.lPid, lNeedAcceptTransMeetingUid, 0);
												messageBoxReqTimeOut.MsgText = string.Format("{0} 未接受你的房间转让邀请，请重新选择。", this.sNeedAcceptTransMeetingNick);
											}
											else
											{
												bool bRefused = pack.tStat.tTransferRoom.iResult == 3;
												if (bRefused)
												{
													ReportVM.TransRoomtRepor(3, this.lPid, lNeedAcceptTransMeetingUid, 0);
													messageBoxReqTimeOut.MsgText = string.Format("{0} 拒绝了你的转让邀请。", this.sNeedAcceptTransMeetingNick);
												}
												else
												{
													bool bCancelled = pack.tStat.tTransferRoom.iResult == 4;
													if (bCancelled)
													{
														ReportVM.TransRoomtRepor(4, this.lPid, lNeedAcceptTransMeetingUid, 0);
														messageBoxReqTimeOut.MsgText = string.Format("已取消 {0} 转让邀请。", this.sNeedAcceptTransMeetingNick);
													}
												}
											}
										}
										messageBoxReqTimeOut.CancelVisible = false;
										// For results outside 1–4 no text is assigned here, and
										// the dialog is posted only when its text is non-empty.
										bool bHasHostText = messageBoxReqTimeOut.MsgText.Length > 0;
										if (bHasHostText)
										{
											CommImpl.Impl.PostMessage(messageBoxReqTimeOut);
										}
									}
								}
								else
								{
									// On the non-host side only the user who was the pending
									// target gets a dialog, and only on state 2. Result 2 means
									// the accept window ran out and 4 means the host cancelled;
									// both reports pass 1 as the last argument.
									bool bWasInvitee = lNeedAcceptTransMeetingUid == CenterInfo.Instance().UserId(false).lUid && pack.tStat.tTransferRoom.iState == 2;
									if (bWasInvitee)
									{
										MessageBoxReqTimeOut messageBoxReqTimeOut2 = new MessageBoxReqTimeOut();
										messageBoxReqTimeOut2.iTimeOut = 5000;
										messageBoxReqTimeOut2.bShowNewWnd = true;
										bool bTimedOut = pack.tStat.tTransferRoom.iResult == 2;
										if (bTimedOut)
										{
											ReportVM.TransRoomtRepor(1, this.lPid, lNeedAcceptTransMeetingUid, 1);
											messageBoxReqTimeOut2.MsgText = string.Format("接受转让超时。主播将重新进行选择", new object[0]);
										}
										else
										{
											bool bHostCancelled = pack.tStat.tTransferRoom.iResult == 4;
											if (bHostCancelled)
											{
												ReportVM.TransRoomtRepor(4, this.lPid, lNeedAcceptTransMeetingUid, 1);
												messageBoxReqTimeOut2.MsgText = string.Format("{0}已经取消了房间转让，现在无法接受转让哦~。", this.sShowMsgPresenterNick);
											}
										}
										messageBoxReqTimeOut2.CancelVisible = false;
										bool bHasInviteeText = messageBoxReqTimeOut2.MsgText.Length > 0;
										if (bHasInviteeText)
										{
											CommImpl.Impl.PostMessage(new TafLog(messageBoxReqTimeOut2.MsgText, false));
											CommImpl.Impl.PostMessage(messageBoxReqTimeOut2);
										}
									}
								}
							}
							// Stopped for every closing notice, ending the invitee's response wait
							// that the state-1 branch started.
							this._reqRspTimerOut.Stop();
						}
						else
						{
							// A state-1 notice counts as new only when its target differs from the
							// recorded pending uid, so repeated notices for the same target do
							// nothing.
							bool bNewInvitation = pack.tStat.tTransferRoom.iState == 1 && this.lNeedAcceptTransMeetingUid != pack.tStat.tTransferRoom.lTargetUid;
							if (bNewInvitation)
							{
								bool bTargetChanged = lNeedAcceptTransMeetingUid != pack.tStat.tTransferRoom.lTargetUid;
								if (bTargetChanged)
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
								// Records the target; a later closing notice uses it to decide who
								// sees the result and which uid is reported.
								this.lNeedAcceptTransMeetingUid = pack.tStat.tTransferRoom.lTargetUid;
								bool bIsHostSide = this.lPid == CenterInfo.Instance().UserId(false).lUid;
								// On the host side, listeners are told which user was chosen as
								// the transfer target.
								if (bIsHostSide)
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
								bool bTargetIsOther = pack.tStat.tTransferRoom.lTargetUid != CenterInfo.Instance().UserId(false).lUid;
								// Someone other than the local user is the target, so this client
								// only informs and never answers this invitation.
								if (bTargetIsOther)
								{
									try
									{
										string sTargetNick = "";
										// Linear scan of the current seats for the target's
										// display name. The toast is skipped if the target is not
										// seated or the local user is the host. Example: target
										// uid 1001 seated as "A" gives a toast naming A as both
										// new owner and destination room. Errors in the scan are
										// only logged.
										foreach (MeetingSeatInfo meetingSeatInfo in this.getSeatUserInfo())
										{
											bool bIsTargetSeat = meetingSeatInfo.lUid == pack.tStat.tTransferRoom.lTargetUid;
											if (bIsTargetSeat)
											{
												sTargetNick = meetingSeatInfo.sName;
												break;
											}
										}
										bool bShowToast = sTargetNick.Length > 0 && CenterInfo.Instance().UserId(false).lUid != this.lPid;
										if (bShowToast)
										{
											this.ShowMessageToast(string.Format("{0} 即将把房间转让给 {1},转让成功后您将进入到 {2} 的房间", pack.tStat.sPresenterNick, sTargetNick, sTargetNick));
										}
									}
									catch (Exception ex)
									{
										CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
										Console.WriteLine(ex.Message);
									}
									// Clears any response wait, accepted notice and session id,
									// because this client will not answer this invitation.
									this._reqRspTimerOut.Stop();
									this.tTransferLive = null;
									this.lCurrentSessionId = 0L;
								}
								else
								{
									bool bHostInvitesOther = pack.tStat.tTransferRoom.lTargetUid != CenterInfo.Instance().UserId(false).lUid && this.lPid == CenterInfo.Instance().UserId(false).lUid;
									if (bHostInvitesOther)
									{
										ReportVM.TransRoomtRepor(5, pack.tStat.lPresenterUid, CenterInfo.Instance().UserId(false).lUid, 1);
										new TafLog(string.Format("Channge room：Warning !!! To=>uid[{0}], myuid=[{1}],is to self [{2}],self is living.", pack.tStat.tTransferRoom.lTargetUid, CenterInfo.Instance().UserId(false).lUid, CenterInfo.Instance().UserId(false).lUid == pack.tStat.tTransferRoom.lTargetUid), false);
										CommImpl.Impl.PostMessage(tafLog);
										this.tTransferLive = null;
										this.lCurrentSessionId = 0L;
									}
									else
									{
										// The local user is the target. The wait timer's interval
										// is taken from iInviteTime without scaling, and the timer
										// is stopped so it restarts from zero below.
										this._reqRspTimerOut.Interval = (double)pack.tStat.tTransferRoom.iInviteTime;
										this._reqRspTimerOut.Stop();
										// In this mode accepting is not offered. A 5-second notice
										// is shown, and its callback calls
										// TakeOverLiveMeetingRoom(false), the same call the
										// decline path below makes.
										bool bRunsInYY = this.bIsYYRunning;
										if (bRunsInYY)
										{
											this.lCurrentSessionId = pack.tStat.lSessionId;
											this.lShowMsgAcceptTransRoomSessionId = this.lCurrentSessionId;
											MessageBoxReqTimeOut messageBoxReqTimeOut3 = new MessageBoxReqTimeOut();
											messageBoxReqTimeOut3.MsgText = string.Format("当前版本不支持房间转让，请使用星河直播PC端或app接受房间转让~", new object[0]);
											CommImpl.Impl.PostMessage(new TafLog(string.Format("自己 uid = {0} 收到 {1} 的接档邀请,当前版本不支持房间转让，请使用星河直播PC端或app接受房间转让~", CenterInfo.Instance().UserId(false).lUid, this.sShowMsgPresenterNick), false));
											messageBoxReqTimeOut3.iTimeOut = 5000;
											messageBoxReqTimeOut3.CancelVisible = false;
											MessageBoxReqTimeOut messageBoxReqTimeOut4 = messageBoxReqTimeOut3;
											// Delegate.Combine appends to whatever act already
											// holds; on a freshly created request that is just
											// this callback.
											messageBoxReqTimeOut4.act = (Action<object>)Delegate.Combine(messageBoxReqTimeOut4.act, new Action<object>(delegate(object objCallback)
											{
												this.TakeOverLiveMeetingRoom(false);
											}));
											CommImpl.Impl.PostMessage(messageBoxReqTimeOut3);
										}
										else
										{
											// Starting the timer bounds how long the local user
											// has to answer.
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
											// This nested lock takes lockObj2 while lock(this) is
											// still held; the duplicate check at the top takes
											// lockObj2 alone.
											lock (obj)
											{
												// bUserHasAcceptTransOp gates the prompt. A new
												// session id re-arms it, and it is cleared as soon
												// as a prompt opens. Example: session 7 arrives, the
												// flag is set, a prompt opens and the flag clears;
												// another session-7 notice then opens nothing until
												// the callback sets the flag again.
												bool bNewSession = this.lCurrentSessionId != pack.tStat.lSessionId;
												if (bNewSession)
												{
													this.bUserHasAcceptTransOp = true;
												}
												this.lCurrentSessionId = pack.tStat.lSessionId;
												bool bMayPrompt = this.bUserHasAcceptTransOp;
												if (bMayPrompt)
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
													// The dialog timeout is one second shorter than the
													// invite expiry and never below 0: iInviteExpire 30
													// gives 29000 ms, while 1 or 0 gives 0.
													int iTimeOutSeconds = pack.tStat.tTransferRoom.iInviteExpire - 1;
													iTimeOutSeconds = ((iTimeOutSeconds > 0) ? iTimeOutSeconds : 0);
													msgBoxReq.iTimeOut = iTimeOutSeconds * 1000;
													var baseReq = msgBoxReq;
													// The answer's string form is parsed as an int: 0
													// declines, 1 accepts and -1 means the dialog timed
													// out. Any non-null answer first re-arms the prompt
													// flag.
													baseReq.act = (Action<object>)Delegate.Combine(baseReq.act, new Action<object>(delegate(object objCallback)
													{
														this.bUserHasAcceptTransOp = true;
														bool bNoAnswer = objCallback == null;
														if (bNoAnswer)
														{
															CommImpl.Impl.PostMessage(new TafLog("HandleAnchorTransfer objCallback = null!", true));
														}
														else
														{
															int iAnswer = System.Convert.ToInt32(objCallback.ToString());
															bool bAnswerDecline = iAnswer == 0;
															if (bAnswerDecline)
															{
																CommImpl.Impl.PostMessage(new ReportEvent
																{
																	sEventKey = "click/jiaoyou/pc/transroom/destination/reject"
																});
																CommImpl.Impl.PostMessage(new TafLog(string.Format("自己 uid = {0} 拒绝接档", CenterInfo.Instance().UserId(false).lUid), false));
																ReportVM.TransRoomtRepor(4, pack.tStat.lPresenterUid, CenterInfo.Instance().UserId(false).lUid, 1);
																// This reads the field when the answer arrives, not
																// when the dialog opened. If a later notice moved
																// the target away from the local user, a notice that
																// the presenter cancelled is shown instead of the
																// take-over call.
																bool bStillTarget = lNeedAcceptTransMeetingUid == CenterInfo.Instance().UserId(false).lUid;
																if (bStillTarget)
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
																// Declining ends the local wait and forgets the
																// session, so the next notice for any session counts
																// as new.
																this._reqRspTimerOut.Stop();
																this.tTransferLive = null;
																this.lCurrentSessionId = 0L;
															}
															else
															{
																bool bAnswerAccept = iAnswer == 1;
																if (bAnswerAccept)
																{
																	CommImpl.Impl.PostMessage(new ReportEvent
																	{
																		sEventKey = "click/jiaoyou/pc/transroom/destination/accept"
																	});
																	CommImpl.Impl.PostMessage(new TafLog(msgBoxReq.MsgText + "  YES", false));
																	// The accepted notice is kept in tTransferLive so
																	// that _toTranslate can act on it.
																	this.tTransferLive = pack;
																	this._toTranslate();
																}
																else
																{
																	bool bAnswerTimedOut = iAnswer == -1;
																	if (bAnswerTimedOut)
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
		/// Host-side entry for starting (bAccept true) or cancelling (false) a transfer to lUid.
		/// Nothing is sent until the user confirms; ToTransferLiveMeetingRoomReq then gets the same
		/// three arguments. Starting is refused with a toast during a cross-room PK, but cancelling
		/// is not.
		/// </summary>
		public void ToTransferLiveMeetingRoom(long lUid, string sNick, bool bAccept)
		{
			try
			{
				bool bPKBlocks = bAccept && this.bIsStrideAcrossRoomPkIng;
				if (bPKBlocks)
				{
					this.ShowMessageToast("正在PK中，PK结束后再试试吧~");
				}
				else
				{
					MessageBoxReq msgBoxReq = new MessageBoxReq();
					msgBoxReq.CancelVisible = true;
					bool bStarting = bAccept;
					if (bStarting)
					{
						// Starting while a TV activity is running or ePKSatae equals Def first
						// asks whether to interrupt it, then asks the normal transfer
						// confirmation, so two "yes" answers are needed; otherwise only one.
						bool bNeedsWarning = AnchorVM.Instance().iOnTvGameState != 0 || this.ePKSatae == WatchVM.JiaoYouPKState.Def;
						if (bNeedsWarning)
						{
							bool bOnTvGame = AnchorVM.Instance().iOnTvGameState != 0;
							if (bOnTvGame)
							{
								msgBoxReq.MsgText = string.Format("当前正在进行上电视活动，转让房间将会中断。是否继续？", new object[0]);
							}
							else
							{
								bool bInTeamPK = this.ePKSatae == WatchVM.JiaoYouPKState.Def;
								if (bInTeamPK)
								{
									msgBoxReq.MsgText = string.Format("当前正在进行团战，转让房间将会中断团战。是否继续？", new object[0]);
								}
							}
							MessageBoxReq msgBoxReq2 = msgBoxReq;
							msgBoxReq2.act = (Action<object>)Delegate.Combine(msgBoxReq2.act, new Action<object>(delegate(object objCallback)
							{
								try
								{
									bool bNoAnswer = objCallback == null;
									if (!bNoAnswer)
									{
										// Answers are parsed with Convert.ToBoolean on their
										// string form, so "True" or "False" is expected; a null
										// answer does nothing.
										bool bConfirmed = System.Convert.ToBoolean(objCallback.ToString());
										if (bConfirmed)
										{
											// Any exception while building or posting the second
											// confirmation is caught by the empty catch below and
											// is not logged.
											try
											{
												MessageBoxReq messageBoxReq2 = new MessageBoxReq();
												messageBoxReq2.CancelVisible = true;
												messageBoxReq2.MsgText = string.Format("确认将房间转让给{0}？", sNick);
												MessageBoxReq confirmReq = messageBoxReq2;
												confirmReq.act = (Action<object>)Delegate.Combine(confirmReq.act, new Action<object>(delegate(object objCallback2)
												{
													bool bNoConfirmAnswer = objCallback2 == null;
													if (!bNoConfirmAnswer)
													{
														bool bTransferConfirmed = System.Convert.ToBoolean(objCallback2.ToString());
														if (bTransferConfirmed)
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
							// Only one confirmation is needed here; a yes sends the start request
							// directly.
							msgBoxReq.MsgText = string.Format("确认将房间转让给{0}？", sNick);
							MessageBoxReq msgBoxReq3 = msgBoxReq;
							msgBoxReq3.act = (Action<object>)Delegate.Combine(msgBoxReq3.act, new Action<object>(delegate(object objCallback)
							{
								bool bNoAnswer = objCallback == null;
								if (!bNoAnswer)
								{
									bool bConfirmed = System.Convert.ToBoolean(objCallback.ToString());
									if (bConfirmed)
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
						// Cancelling takes a single confirmation and passes bAccept false through
						// to the request.
						msgBoxReq.MsgText = string.Format("确认取消将房间转让给{0}？", sNick);
						MessageBoxReq msgBoxReq4 = msgBoxReq;
						msgBoxReq4.act = (Action<object>)Delegate.Combine(msgBoxReq4.act, new Action<object>(delegate(object objCallback)
						{
							bool bNoAnswer = objCallback == null;
							if (!bNoAnswer)
							{
								bool bConfirmed = System.Convert.ToBoolean(objCallback.ToString());
								if (bConfirmed)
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
				// Errors raised while building or posting the first dialog are logged with the
				// flag set to true, as elsewhere for exceptions, and printed to the console.
				CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
				Console.WriteLine(ex.Message);
			}
		}







	}
}
