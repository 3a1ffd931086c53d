/*
 * Drives the room's PK features inside the WatchVM partial class. Team PK data comes from mfui
 * requests for privilege, info, start and stop, and their callbacks feed HandlePKInfo.
 * HandlePKInfo keeps the session id and the last state in ePKSatae, starts and stops the
 * countdown, result and animation timers, and clears everything through ResetPKData when a PK
 * ends. Cross-room PK data arrives either from a revenueui request or from
 * TYPE_MULTI_PK_INFO_NOTICE pushes, and both paths go through doMultiPKPanelInfo. Live-begin
 * notices and media-module callbacks decide when to re-handle the notice, re-request live info or
 * refresh the CDN token. HandlePKInfo and the cross-room callbacks drop data unless lPid, which
 * InitMeetingModule sets when its reply arrives, names the current presenter.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.Jiaoyou.MediaModule;
using Zenterix.JiaoYou.Module.Model;
using Zenterix.MsgBus;
using Zenterix.MsgBus.JiaoyouMedia;
using Zenterix.PlayerModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using Wup;
using Wup.Jce;
using Application = System.Windows.Application;
using Timer = System.Timers.Timer;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = Zenterix.MsgBus.TafReq;
    public partial class WatchVM : ViewModelBase
    {


        /// <summary>
        /// Which side of a cross-room PK this room's presenter is on; None when there is no PK or
        /// the presenter is not the first member of either team.
        /// </summary>
        public enum TeamMode
        {
            None = 0,
            Left = 1,
            Right = 2
        }

        public enum OrderState
        {
            Empty = 0,
            ToSeatWaitForOrder = 1,  //预约状态
            SeatInOrdering = 2,      //排单状态
            Ordering = 3,            //排麦状态
        }
        public enum ApplyWndCheckBtnSelectItem
        {
            Master = 0, //舵主役
            Boss = 1, //老板位
        }

        /// <summary>
        /// NONE_LINE_TYPE and NO_DEFINE share the value 0, so they compare equal, and ToString of 0
        /// may return either name.
        /// </summary>
        public enum PLAY_LINE_TYPE
        {
            NO_DEFINE = 0,
            NO_PLAY_URL = 1,
            NEED_UPDATE_LIVING = 2,
            LINE_4 = 3,
            LINE_CDN = 4,
            // No line chosen: the earlier WatchVM compares the same result with NO_DEFINE.
            NONE_LINE_TYPE = NO_DEFINE,
            // The JiaoYouRoom generation's names: its start value before any check, and the taf CDN line numbered on.
            UNKONW = -1,
            LINE_TAF_CDN = 5,
        }

		/// <summary>
		/// Asks mfui whether the current user may run a team PK. The request is asynchronous, so
		/// bHasPKPrivilege is only up to date after the callback runs. A non-zero code or a null
		/// reply leaves the flag as it was.
		/// </summary>
		private void FetchPKPrivilege()
		{
			try
			{
				GetMakeFriendsPKPrivilegeReq pkPrivilegeReq = new GetMakeFriendsPKPrivilegeReq();
				pkPrivilegeReq.tId = CenterInfo.Instance.UserId();
				pkPrivilegeReq.lPid = lPid;

				NetImpl.Req(new TafReq
				{
					Pack = WupHelper.MakeupPacket(pkPrivilegeReq, "mfui", "getMakeFriendsPKPrivilege"),
					ActOnCall = (pack, id, iRetCode, tempobj) =>
					{

						try
						{
							if (iRetCode != 0)
							{
								return;

							}

							var rsp = WupHelper.PacketToResp<GetMakeFriendsPKPrivilegeRsp>(pack);

							if (rsp == null)
							{
								return;
							}
							// Only the value 1 grants the privilege; any other value, for example
							// 2, clears it.
							bHasPKPrivilege = rsp.iPrivilege == 1;

							string sDebugLog = "FetchPKPrivilege finish bHasPKPrivilege: " + bHasPKPrivilege;
							Logging.Impl.Info(sDebugLog);


						}
						catch (Exception e)
						{
							Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));

						}
					}
				});
			}
			catch
			{

			}
		}







		/// <summary>
		/// Pulls the current PK snapshot and passes bMayShowStartAnim as false, so joining during a
		/// PK shows the final animation frame instead of starting the animation timer.
		/// </summary>
		private void FetchPKInfo()
		{
			try
			{
				GetMakeFriendsPKInfoReq pkInfoReq = new GetMakeFriendsPKInfoReq();
				pkInfoReq.tId = CenterInfo.Instance.UserId();
				pkInfoReq.lPid = lPid;

				NetImpl.Req(new TafReq
				{
					Pack = WupHelper.MakeupPacket(pkInfoReq, "mfui", "getMakeFriendsPKInfo"),
					ActOnCall = (pack, id, iRetCode, tempobj) =>
					{


						if (iRetCode != 0)
						{

							return;

						}

						var rsp = WupHelper.PacketToResp<GetMakeFriendsPKInfoRsp>(pack);

						if (rsp == null)
						{

							return;
						}
						HandlePKInfo(rsp.tPKInfo, false, PKLogType.kGetInfo);


					}
				});
			}
			catch
			{

			}

		}


		/// <summary>
		/// Sends the stop request at once, with no confirmation; StopPKCmd asks first when a PK is
		/// running. On success it shows a fixed toast and clears PK state locally, without waiting
		/// for a push.
		/// </summary>
		private void DoStopPK()
		{

			try
			{
				Logging.Impl.Info("req stop pk");
				StopMakeFriendsPKReq stopPKReq = new StopMakeFriendsPKReq();
				stopPKReq.tId = CenterInfo.Instance.UserId();
				stopPKReq.lPid = lPid;

				NetImpl.Req(new TafReq
				{
					Pack = WupHelper.MakeupPacket(stopPKReq, "mfui", "stopMakeFriendsPK"),
					ActOnCall = (pack, id, iRetCode, tempobj) =>
					{
						try
						{
							string r = "receive stop pk rsp  return code: " + iRetCode;
							Logging.Impl.Info(r);

							// The reply is decoded before the code is checked, so a null reply
							// skips both the error toast and the local reset, even when the code
							// is 0.
							var rsp = WupHelper.PacketToResp<StopMakeFriendsPKRsp>(pack);

							if (rsp == null)
							{

								return;



							}
							// The server's text is shown only for a failure; a success uses the
							// fixed text below.
							if (rsp.sMessage.Length > 0 && iRetCode != 0)
							{
								ShowMessageToast(rsp.sMessage);
							}
							if (iRetCode == 0)
							{

								ShowMessageToast("团战已关闭，回到正常直播");

								ResetPKData();

							}



						}
						catch (Exception e)
						{
							Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));

						}
					}
				});
			}
			catch
			{

			}


		}

		/// <summary>
		/// 处理pk信息
		/// </summary>
		/// <param name="pkInfo"></param>
		/// <param name="bMayShowStartAnim"></param>
		private void HandlePKInfo(MakeFriendsPKInfo pkInfo, bool bMayShowStartAnim, PKLogType pkLogType)
		{
			try
			{
				// Drops snapshots that have no session, arrive while no presenter is set, or
				// belong to another presenter, so a late reply after a room switch cannot change
				// this room's PK view.
				if (pkInfo == null || pkInfo.lPKSessionId <= 0 || lPid <= 0 || pkInfo.lPid != lPid)
				{

					return;
				}

				//以sessionid为准，判断是否为同一次pk
				if (lPKSessionId != pkInfo.lPKSessionId)
				{
					// A new session id means a new PK. Old data is reset only if a session already
					// existed: 0 to 1234 keeps the data, while 1234 to 1240 resets first.
					if (lPKSessionId > 0)
					{
						ResetPKData();

					}
					this.lPKSessionId = pkInfo.lPKSessionId;
				}

				JiaoYouPKState ePKState = ConvertPKState(pkInfo.iStatus);

				// ConvertPKState maps any unlisted status to kNone, so the start button also shows
				// for an unknown status.
				bStartPKBtnVisbily = (ePKState == JiaoYouPKState.kNone);


				// Pushes are logged only when the state changes, while pulls and command replies
				// are always logged, which keeps repeated score pushes out of the log.
				if (ePKState != ePKSatae || pkLogType != PKLogType.kPush)
				{
					WritePKInfoLog(pkInfo, pkLogType);

				}

				// Each end state shows a toast only when it follows the matching earlier state: a
				// forced end during kPKing, or a normal end after the result screen when
				// bHasMgrAction is set. After the reset, ePKSatae is still set to the end state
				// further down.
				if (ePKState == JiaoYouPKState.kForceEnd || ePKState == JiaoYouPKState.kNormalEnd)
				{
					if (ePKState == JiaoYouPKState.kForceEnd)
					{
						if (ePKSatae == JiaoYouPKState.kPKing)
						{
							ShowMessageToast("团战已关闭，回到正常直播");

						}

					}
					else
					{
						if (bHasMgrAction && ePKSatae == JiaoYouPKState.kShowPKResult)
						{
							ShowMessageToast("团战已结束，回到正常直播");

						}

					}
					ResetPKData();
				}
				else
				{


					// Entry work runs only on a state change, so repeated pushes in the same state
					// do not restart timers or reset the start time.
					if (ePKSatae != ePKState)
					{

						switch (ePKState)
						{
							case JiaoYouPKState.kNone:
								{

									break;
								}

							case JiaoYouPKState.kPKing:
								{

									// StartPKCmd passes true and starts pkStartAnimTimer;
									// FetchPKInfo passes false and gets the final frame image set
									// directly.
									if (bMayShowStartAnim)
									{
										if (!this.pkStartAnimTimer.Enabled)
										{
											this.pkStartAnimTimer.Start();

										}

									}
									else
									{
										this.sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/20.png";

									}


									// The server's remaining seconds are paired with the local
									// time of receipt, so elapsed local time can later be
									// subtracted: for example, 300 remaining and 40 s elapsed
									// leaves 260.
									this.dtStartPKTime = System.DateTime.Now;
									this.lPKTotalSecond = pkInfo.lRemainingSecond;
									if (!this.pkingCountdownTimer.Enabled)
									{

										this.pkingCountdownTimer.Start();

									}

									break;
								}
							case JiaoYouPKState.kShowPKResult:
								{

									this.sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk_anim/20.png";
									this.dtShowPKResultStartTime = System.DateTime.Now;
									this.lShowPKResultTotalSecond = pkInfo.lRemainingSecond;
									if (pkInfo.tTeam1 != null)
									{
										this.lTeamAScore = pkInfo.tTeam1.lScore;

									}

									if (pkInfo.tTeam2 != null)
									{
										this.lTeamBScore = pkInfo.tTeam2.lScore;

									}
									//停计时器
									if (this.pkingCountdownTimer.Enabled)
									{
										this.pkingCountdownTimer.Stop();

									}

									//开结算定时器
									if (!this.pkShowResultTimer.Enabled)
									{
										this.pkShowResultTimer.Start();
									}
									this.sPKProcessText = "已结束";
									this.bShowFireIcon = false;
									// Equal scores give a draw for both teams. Otherwise exactly
									// one team wins: 120 against 80 makes team A kWin and team B
									// kLose.
									if (this.lTeamAScore != this.lTeamBScore)
									{
										this.eTeamAPKResult = (lTeamAScore > lTeamBScore) ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kLose;
										this.eTeamBPKResult = (lTeamAScore < lTeamBScore) ? JiaoYouPKReuslt.kWin : JiaoYouPKReuslt.kLose;
									}
									else
									{
										this.eTeamAPKResult = JiaoYouPKReuslt.kDraw;
										this.eTeamBPKResult = JiaoYouPKReuslt.kDraw;
									}
								}

								break;
						}
						// Seat margins depend on the PK state, so they are recomputed only on a
						// state change.
						UpdateMeetingSeatItemMarginByPKState();

					}
					//pk中更新pk数值
					if (ePKState == JiaoYouPKState.kPKing)
					{
						// Scores refresh on every kPKing snapshot, whether or not the state
						// changed, so pushes keep the live totals current.
						if (pkInfo.tTeam1 != null)
						{
							this.lTeamAScore = pkInfo.tTeam1.lScore;
						}
						if (pkInfo.tTeam2 != null)
						{
							this.lTeamBScore = pkInfo.tTeam2.lScore;
						}

					}

				}




				// Set last, so every comparison above sees the previous state.
				ePKSatae = ePKState;

				// The anchor window is refreshed after every accepted snapshot, including ended
				// ones.
				WatchVM.Instance.watchRoomLayout.UpdateAhchorWnd();

			}
			catch
			{

			}
		}
		//记录日志
		private void WritePKInfoLog(MakeFriendsPKInfo pkInfo, PKLogType type)
		{
			try
			{
				// Uses the same filter as HandlePKInfo, so only snapshots for the current
				// presenter are logged.
				if (pkInfo == null || pkInfo.lPKSessionId <= 0 || lPid <= 0 || pkInfo.lPid != lPid)
				{

					return;
				}
				// A value of -1 in the log marks a missing team, which keeps it apart from a real
				// score of 0.
				long t1Score = -1;
				long t2Score = -1;
				if (pkInfo.tTeam1 != null)
				{
					t1Score = pkInfo.tTeam1.lScore;

				}

				if (pkInfo.tTeam2 != null)
				{
					t2Score = pkInfo.tTeam2.lScore;
				}

				string s = String.Format("PKInfo: Pid:{0}, pkSessionId:{1}, pkState:{2}, remainSecond:{3}," +
				                         " team1Score:{4}, team2Score:{5}, logType:{6}",
					lPid, pkInfo.lPKSessionId, pkInfo.iStatus, pkInfo.lRemainingSecond,
					t1Score, t2Score, type.ToString());
				Logging.Impl.Info(s);

			}
			catch
			{

			}
		}

		/// <summary>
		/// Maps the server's PK status to the local state; any status not listed here returns
		/// kNone.
		/// </summary>
		private JiaoYouPKState ConvertPKState(int iStatus)
		{
			try
			{
				switch (iStatus)
				{
					case (int)MakeFriendsXBaoZaoPKStatus.E_MAKE_FRIENDS_PK_STATUS_PKING:
						return JiaoYouPKState.kPKing;

					case (int)MakeFriendsXBaoZaoPKStatus.E_MAKE_FRIENDS_PK_STATUS_NORMAL_END:
						return JiaoYouPKState.kNormalEnd;

					case (int)MakeFriendsXBaoZaoPKStatus.E_MAKE_FRIENDS_PK_STATUS_FORCE_END:
						return JiaoYouPKState.kForceEnd;

					case (int)MakeFriendsXBaoZaoPKStatus.E_MAKE_FRIENDS_PK_STATUS_SHOW_RESULT:
						return JiaoYouPKState.kShowPKResult;

				}


			}
			catch (Exception e)
			{
				Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));

			}

			return JiaoYouPKState.kNone;
		}


		/// <summary>
		/// A new command is built on every get, so a binding that reads it once keeps that
		/// instance. The reply is handled in order: a null reply stops; code 907 shows a box with
		/// the server text or the built-in default and stops; any other non-empty message becomes a
		/// toast; and only code 0 applies the returned PK info with the start animation enabled.
		/// </summary>
		public DelegateCommand StartPKCmd
		{
			get
			{
				return new DelegateCommand((obj) =>
				{
					try
					{
						StartMakeFriendsPKReq startPKReq = new StartMakeFriendsPKReq();
						startPKReq.tId = CenterInfo.Instance.UserId();
						startPKReq.lPid = lPid;

						NetImpl.Req(new TafReq
						{
							Pack = WupHelper.MakeupPacket(startPKReq, "mfui", "startMakeFriendsPK"),
							ActOnCall = (pack, id, iRetCode, tempobj) =>
							{
								try
								{
									string r = "start pk rsp  return code: " + iRetCode;
									Logging.Impl.Info(r);

									var rsp = WupHelper.PacketToResp<StartMakeFriendsPKRsp>(pack);

									if (rsp == null)
									{

										return;



									}
									if (iRetCode == 907)
									{
										var option = new BelvaTra.MsgBox.Option.MessageBoxOption();

										if (rsp.sMessage.Length > 0)
										{
											option.MsgText = rsp.sMessage;

										}
										else
										{
											option.MsgText = "你今日的团战次数已经用完了，明天再团战吧~";

										}

										option.OkContent = "我知道了";
										option.CancelVisible = false;
										BelvaTra.MsgBox.Impl.ShowAsync(option);

										return;

									}

									if (rsp.sMessage.Length > 0)
									{
										ShowMessageToast(rsp.sMessage);
									}
									if (iRetCode == 0)
									{


										HandlePKInfo(rsp.tPKInfo, true, PKLogType.kCmdStarPK);


									}



								}
								catch (Exception e)
								{
									Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));

								}
							}
						});



					}
					catch (Exception e)
					{

						Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
					}
				});
			}
		}

		/// <summary>
		/// While ePKSatae is kPKing, DoStopPK runs only after the user confirms in an asynchronous
		/// message box. In any other state, including the result screen, the stop request goes out
		/// at once.
		/// </summary>
		public DelegateCommand StopPKCmd
		{
			get
			{
				return new DelegateCommand((obj) =>
				{

					try
					{
						if (ePKSatae == JiaoYouPKState.kPKing)
						{
							var option = new BelvaTra.MsgBox.Option.MessageBoxOption();
							option.MsgText = "退出将中断团战，并不进行胜负结算，是否现在退出?";
							option.OkContent = "确定";
							option.CancelContent = "取消";

							option.act += new Action<bool>((bool bRet) =>
							{

								try
								{
									if (!bRet)
									{

										return;
									}

									DoStopPK();

								}
								catch (Exception e)
								{
									Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));

								}
							});

							BelvaTra.MsgBox.Impl.ShowAsync(option);


						}
						else
						{
							DoStopPK();
						}

					}
					catch (Exception e)
					{
						Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));

					}

				});
			}
		}

		public TeamMode iTeamMode
		{
			get { return _iTeamMode; }
			set
			{
				// The name passed to Set must match the property name, or bindings to iTeamMode
				// are not notified.
				this.Set("iTeamMode", ref _iTeamMode, value);
			}
		}

		public bool bIsStrideAcrossRoomPkIng
		{
			get { return _bIsStrideAcrossRoomPkIng; }
			set
			{
				this.Set("bIsStrideAcrossRoomPkIng", ref _bIsStrideAcrossRoomPkIng, value);
			}
		}

		#region 跨房PK添加
		/// <summary>
		/// Created once, when the class is first used, as 32 hex digits without dashes ("N"
		/// format).
		/// </summary>
		public static string sDeviceGuid = Guid.NewGuid().ToString("N");

		/// <summary>
		/// Builds a WatchVM on the first Value access; Lazy's default mode lets only one thread run
		/// the factory.
		/// </summary>
		static private Lazy<WatchVM> lazy = new Lazy<WatchVM>(() =>
		{
			return new WatchVM();
		});

		/// <summary>
		/// Returns the cross-room view to idle, with empty user objects rather than null, so code
		/// that reads their fields does not hit null.
		/// </summary>
		private void resetStrideAcrossRoomPkVm()
		{
			iTeamMode = TeamMode.None;
			bIsStrideAcrossRoomPkIng = false;
			pkRightUser = new PKUserInfo();
			pkLeftUser = new PKUserInfo();
		}

		private void initStrideAcrossRoomPkAction()
		{
			// Each call adds another handler, so calling it twice on one instance would handle
			// every push twice.
			EventArgsPush += new EventHandler<object>((s, e) =>
			{
				try
				{
					if (lPid <= 0)
					{
						return;
					}

					// Cross-room pushes are handled only when the room source type is 10.
					if (CenterInfo.Instance.iRoomSourceType != 10)
					{
						return;
					}

					if ((int)s == (int)PushType.TYPE_MULTI_PK_INFO_NOTICE)
					{
						// The payload must be a List<byte>; any other type throws inside the try,
						// and the push is dropped without a log entry.
						MultiPKPanelInfo tInfo = WupHelper.ByteToResp<MultiPKPanelInfo>((e as List<byte>).ToArray());
						doMultiPKPanelInfo(tInfo);
					}
				}
				catch { }
			});
		}

		/// <summary>
		/// Pulls the panel once. Success goes through the same doMultiPKPanelInfo as pushes, a
		/// failure code resets to idle, and a null reply leaves the current state untouched.
		/// </summary>
		private void getStrideAcrossRoomPKState()
		{
			GetMultiPKPanelInfoReq req = new GetMultiPKPanelInfoReq()
			{
				tId = CenterInfo.Instance.UserId(),
				lPid = lPid,
			};

			NetImpl.Req(new TafReq
			{
				Pack = WupHelper.MakeupPacket(req, "revenueui", "getMultiPKPanelInfo"),
				ActOnCall = (obj, id, iRetCode, context) =>
				{
					if (lPid <= 0) return;

					var resp = WupHelper.PacketToResp<GetMultiPKPanelInfoRsp>(obj);

					if (resp == null)
					{
						Logging.Impl.Error(string.Format(" 获取PK状态为空", iRetCode));
						return;
					}

					if (iRetCode == 0)
					{
						doMultiPKPanelInfo(resp.tInfo);
					}
					else
					{
						resetStrideAcrossRoomPkVm();
					}
				}
			});
		}

		/// <summary>
		/// A null panel changes nothing, and any status other than STATUS_END counts as being in a
		/// PK. Only the first member of each team is used. The side is the team whose first member
		/// is this presenter; if both teams match, Right wins because it is checked last, and if
		/// neither matches, the mode stays None.
		/// </summary>
		private void doMultiPKPanelInfo(MultiPKPanelInfo tInfo)
		{
			if (tInfo != null)
			{
				if (tInfo.iPKStatus == (Int32)(Zenterix.PlayerModel.PKStatus.STATUS_END))
				{
					resetStrideAcrossRoomPkVm();
				}
				else
				{
					bIsStrideAcrossRoomPkIng = true;

					TeamMode iMode = TeamMode.None;

					if (tInfo.tLeftTeam.vMemberInfo.Count > 0)
					{
						pkLeftUser = tInfo.tLeftTeam.vMemberInfo[0];
						if (tInfo.tLeftTeam.vMemberInfo[0].lPid == lPid)
						{
							iMode = TeamMode.Left;
						}
					}
					else
					{
						pkLeftUser = new PKUserInfo();
					}

					if (tInfo.tRightTeam.vMemberInfo.Count > 0)
					{
						pkRightUser = tInfo.tRightTeam.vMemberInfo[0];
						if (tInfo.tRightTeam.vMemberInfo[0].lPid == lPid)
						{
							iMode = TeamMode.Right;
						}
					}
					else
					{
						pkRightUser = new PKUserInfo();
					}

					iTeamMode = iMode;
				}
			}
		}
		#endregion

		#region 直播间组件处理

		static int kMaxRequestLivingInfoTryCount = 3;

		static object _reqLivingInfoLockObj = new object();

		/// <summary>
		/// Guards the notice-version reset together with lPid and lRoomId, so code holding the same
		/// lock sees the three change together.
		/// </summary>
		static object lockNoticeObj = new object();

		private void OnLivingChanged(object lUri, object obj)
		{
			try
			{
				// Only NOTICE_LIVE_BEGIN_NEW is handled; every other notice type is ignored.
				if (ZENTERIX.SecPackType.NOTICE_LIVE_BEGIN_NEW == (ZENTERIX.SecPackType)lUri)
				{
					var Datas = obj as List<byte>;
					if (null == Datas) return;

					JceInputStream stream = new JceInputStream(Datas.ToArray());
					ZENTERIX.BeginLiveNotice notice = new ZENTERIX.BeginLiveNotice();
					notice.ReadFrom(stream);
					bool bStreamNameChanged = false;
					if (notice != null && notice.vStreamInfo.Count > 0)
					{
						// The stored name is updated before the check below, so a repeated notice
						// for the same presenter and stream is not handled again.
						if (notice.vStreamInfo[0].sStreamName != this.sPresenterLiveStreamName)
						{
							this.sPresenterLiveStreamName = notice.vStreamInfo[0].sStreamName;
							bStreamNameChanged = true;
						}
					}
					// The notice is handled when no presenter is set yet, when the presenter
					// differs, or when the first stream's name changed.
					if (lPid == 0 || this.lPid != notice.lPresenterUid || bStreamNameChanged)
					{
						_handleLivingNotice(notice);
					}
				}
			}
			catch (Exception ex)
			{
				Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
			}
		}

		/// <summary>
		/// Asks ML for the seat, mic and video state of the notice's presenter. lPid and lRoomId
		/// change only when the reply arrives, so a null reply or stat keeps the previous presenter
		/// in place.
		/// </summary>
		private void InitMeetingModule(BeginLiveNotice tNotice)
		{
			GetMeetingStatByUidReq req = new GetMeetingStatByUidReq()
			{
				iModuleKey = 2,
				lHostUid = tNotice.lPresenterUid,
				tId = CenterInfo.Instance.UserId(),
				vType = new List<Int32>() {
				   (int)E_MEETING_STAT_TYPE.E_SEAT,
				   (int)E_MEETING_STAT_TYPE.E_SEAT_WIN,
				   (int)E_MEETING_STAT_TYPE.E_MIC,
				   (int)E_MEETING_STAT_TYPE.E_SEAT_SOCIALITY,
				   (int)E_MEETING_STAT_TYPE.E_VIDEO, }
			};

			NetImpl.Req(new TafReq()
			{
				Pack = WupHelper.MakeupPacket(req, "ML", "getMeetingStatByUid"),
				ActOnCall = (packet, id, iResult, obj) =>
				{
					GetMeetingStatByUidRsp meetingStateRsp = WupHelper.PacketToResp<ZENTERIX.GetMeetingStatByUidRsp>(packet);
					if (meetingStateRsp == null || meetingStateRsp.tStat == null)
						return;

					//立刻重置Mic序列id
					lock (lockNoticeObj)
					{
						this._iLastSyncNoticeVersion = 0;

						lPid = tNotice.lPresenterUid;
						lRoomId = tNotice.iRoomId;
					}
					// Runs after the lock is released and after the version is reset to 0, so this
					// state is applied on top of the new presenter's ids.
					HandleMeetingSyncNotice(meetingStateRsp.tStat);
				}
			});
		}

		/// <summary>
		/// Ignored outside a room and for other module types. A load-status message refreshes the
		/// audio settings. An audio- or video-received message re-requests live info when stream or
		/// CDN data is missing; otherwise it first tries a CDN token refresh and re-requests only
		/// if that returns false.
		/// </summary>
		private void OnMediaModuleSDK2Client(object obj)
		{
			if (!bEnterRoom)
			{
				return;
			}
			try
			{
				ModuleSDK2Client sdk2Client = obj as ModuleSDK2Client;
				if (sdk2Client == null || sdk2Client.iType != _iJiaoYouMediaModuleType)
				{
					return;
				}
				if ((int)sdk2Client.lUri == (int)RalsaVel.Comnnad2Client.kComnnad2ClientPlayerLoadStatus)
				{ // 播放器进度消息
					UpdateAudioSetting();
				}
				else if (sdk2Client.lUri == (long)RalsaVel.Comnnad2Client.kComnnad2ClientAudioReceived
						  || sdk2Client.lUri == (long)RalsaVel.Comnnad2Client.kComnnad2ClientVideoReceived)
				{
					if (this._beginLiveNotice == null
					  || this._beginLiveNotice.vStreamInfo == null
					  || this._beginLiveNotice.vStreamInfo.Count == 0
					  || this._beginLiveNotice.vCdnList.Count == 0)
					{
						// 播放器无播放流信息推送，需要请求response
						Logging.Impl.Warning(string.Format("Video Wanning.!!! 播放器无播放流通知，重新请求开播信息。lUri={0},lPid={1},lRoomId={2}.", (RalsaVel.Comnnad2Client)sdk2Client.lUri, this.lPid, this.lRoomId));
						this._tryReqLivingInfo();
					}
					else
					{
						// 播放器无播放流信息推送，stream信息可使用，需要使用新token
						Logging.Impl.Warning(string.Format("Video Wanning.!!! 播放器无播放流通知，重刷Token。lTid/lSdid={0}/{1},lPid={2}", this.lTid, this.lSid, this.lPid));
						if (getPlayingCdnUri(true) == false)
						{
							this._tryReqLivingInfo();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logging.Impl.Error(string.Format("Exception : {0}", ex.ToString()));
			}
		}
		#endregion
	}
}
