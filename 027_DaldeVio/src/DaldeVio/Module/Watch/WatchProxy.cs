/*
 * WatchProxy is a lazily created singleton that runs a named-pipe server and launches SolteRen.exe
 * from the executing assembly's folder. It then relays messages both ways between this process and
 * that child. Outgoing traffic wraps a Jce struct or raw bytes in a CrossMessage tagged with an
 * integer uri. Incoming traffic is dispatched by OnPipeReceived on SecPackType to handlers that
 * forward to NetService, MsgService, reporting, login or the main window. lastEnterWatch and
 * lLastPid hold the room to replay when the child reports ready, while crossGroupInfo and
 * dictCacheWelritoKey record what the child registered so OnPipeClosed and ExitWatch can undo it.
 * Init should run first, since it starts listening and sets the window handle that StartWatch
 * falls back to.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using CrossPipe;
using DaldeVio.ToolUnity;
using DaldeVio.ViewModel;
using DaldeVio.Web2;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using BelvaTra.UI;
using VelreNex.WelriVo;
using VelreNex.NORRORIA.SecPack;
using VelreNex.SolvoVo;
using SelmeNia;
using SelmeNia.CrossMsg;
using Wup;
using Wup.Jce;

namespace DaldeVio.Module.Watch
{
	public class WatchProxy
	{
		/// <summary>
		/// Listens under _sPipeName; Init attaches the connect, close and receive handlers.
		/// </summary>
		private readonly CrossPipeServer _serverPipe = new CrossPipeServer();

		/// <summary>
		/// Built in Init from a fixed prefix and the current process id; for example, id 4321 gives
		/// "Watch_Cross_Msg__4321".
		/// </summary>
		private string _sPipeName = "";

		/// <summary>
		/// The launched child. It is null when none has been started or after OnPipeClosed, and
		/// StartWatch clears it once the process has exited.
		/// </summary>
		private Process _watchProcess;

		/// <summary>
		/// Win32 handle of the main window as a long, passed to the child when StartWatch receives
		/// 0.
		/// </summary>
		private long _lWndHandle;

		/// <summary>
		/// Registered with MsgService in Init, with its ActSendCrossMessage pointing at
		/// SendCrossMessage so bus traffic can reach the child.
		/// </summary>
		private ProxyMsgBus _msgBus = new ProxyMsgBus();

		private Window _mainWnd;

		/// <summary>
		/// Set by GoWatch from the bEnter flag of the last room request sent.
		/// </summary>
		private bool _bLiveing;

		/// <summary>
		/// Last room entered through SwitchLive; OnRecvScePackCrossReady resends it when lLastPid
		/// is nonzero and its lPid is positive.
		/// </summary>
		public EnterWatch lastEnterWatch = new EnterWatch();

		/// <summary>
		/// Becomes the owner of the main window's TopWindow when GoWatch enters a room.
		/// </summary>
		public IntPtr LiveTopWndHandle = IntPtr.Zero;

		/// <summary>
		/// Set while StartWatch is launching, so a second request arriving in the meantime is
		/// logged and dropped.
		/// </summary>
		private readonly AtomicBool _isOpeningSolteRen = new AtomicBool(false);

		/// <summary>
		/// Lazy&lt;T&gt; built from a factory defaults to thread-safe creation, so only one
		/// WatchProxy is made.
		/// </summary>
		private static readonly Lazy<WatchProxy> LazyProxy = new Lazy<WatchProxy>(() => new WatchProxy());

		/// <summary>
		/// Heart keys the child has inserted, kept so RemoveAllWelritoHeartKey can withdraw them;
		/// the dictionary is also the lock for that work.
		/// </summary>
		private Dictionary<string, string> dictCacheWelritoKey = new Dictionary<string, string>();

		/// <summary>
		/// Chat pid, global groups and P2P groups the child registered, used by
		/// UnregistAllCrossGroup; the object is also the lock.
		/// </summary>
		private CrossRegGroupInfo crossGroupInfo = new CrossRegGroupInfo();

		public static WatchProxy Instance => LazyProxy.Value;

		/// <summary>
		/// Pid of the room being watched, or 0 after leaving or exiting.
		/// </summary>
		public long lLastPid { get; set; }

		/// <summary>
		/// Receives the child's window handle and top-window handle from its ready message.
		/// </summary>
		public Action<long, long> EventCrossHandle { get; set; }

		public Action<bool> EventPipeConnected { get; set; }

		public bool bLiveing => _bLiveing;

		/// <summary>
		/// Sent to the child as iClientWndState inside each CrossWatch.
		/// </summary>
		public int iMainWndState { get; set; }

		/// <summary>
		/// This is async void, so any failure is caught and logged here. EnsureHandle creates the
		/// Win32 window even if it has not been shown yet, which makes the handle read next valid.
		/// </summary>
		public async void Init(Window wnd)
		{
			try
			{
				_mainWnd = wnd;
				WindowInteropHelper windowInteropHelper = new WindowInteropHelper(wnd);
				windowInteropHelper.EnsureHandle();
				_lWndHandle = windowInteropHelper.Handle.ToInt64();
				wnd.StateChanged += Wnd_StateChanged;
				wnd.IsVisibleChanged += Wnd_VisibleChanged;
				MsgService.RegisterCrossSend(OnRegisterCallCrossMsgBus);
				FXService instance = FXService.Instance;
				// Delegate.Combine appends to any existing ActGuidUpdate handlers instead of
				// replacing them.
				instance.ActGuidUpdate = (Action)Delegate.Combine(instance.ActGuidUpdate, new Action(OnGuidUpdate));
				_msgBus.ActSendCrossMessage = SendCrossMessage;
				MsgService.Register(_msgBus);
				_sPipeName = string.Format(string.Format("{0}{1}", "Watch_Cross_Msg__", Process.GetCurrentProcess().Id));
				_serverPipe.LogInfoAction = LogHelper.LogInfo;
				_serverPipe.LogErrorAction = LogHelper.LogError;
				_serverPipe.StartListen(_sPipeName);
				_serverPipe.ActionConnected = OnPipeConnected;
				_serverPipe.ActionClosed = OnPipeClosed;
				_serverPipe.ActionReceived = OnPipeReceived;
				await Task.Delay(2000).ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void Wnd_StateChanged(object sender, EventArgs e)
		{
			HandleMainWindowChanged();
		}

		private void Wnd_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			HandleMainWindowChanged();
		}

		/// <summary>
		/// Maps the window to 0 when visible and not minimized, 2 when hidden and 1 when minimized.
		/// Minimized is checked last, so a hidden and minimized window reports 1. Failures,
		/// including a failed send, are swallowed.
		/// </summary>
		private void HandleMainWindowChanged()
		{
			try
			{
				int wndState = 0;
				if (!_mainWnd.IsVisible)
				{
					wndState = 2;
				}
				if (_mainWnd.WindowState == WindowState.Minimized)
				{
					wndState = 1;
				}
				UpdateDaldeVioWndState(wndState);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Forwards the current ExeGuid to the child under uri 1004 whenever FXService signals a
		/// change.
		/// </summary>
		private void OnGuidUpdate()
		{
			try
			{
				CrossUpdateGuid jceStruct = new CrossUpdateGuid
				{
					sGuid = FXService.Instance.ExeGuid
				};
				SendCrossMessage(1004, jceStruct);
				LogHelper.LogInfo("recv guid update msg, send new guid:" + jceStruct.sGuid);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Runs on the TaskService.OneTask scheduler. It reuses the child only while that process
		/// is alive and the pipe is connected; otherwise it launches a new one.
		/// </summary>
		public void StartWatch(long wnd)
		{
			Task.Factory.StartNew(delegate
			{
				if (_isOpeningSolteRen.Value)
				{
					LogHelper.LogError("StartWatch Warning: IsAlready OpeningSolteRen");
				}
				else
				{
					_isOpeningSolteRen.Value = true;
					try
					{
						if (_watchProcess != null)
						{
							// Refresh discards cached process data, so HasExited reflects the
							// current state.
							_watchProcess.Refresh();
							if (_watchProcess.HasExited)
							{
								_watchProcess = null;
							}
						}
						// If the process is alive but the pipe is down, a new process is started
						// and replaces the reference held in _watchProcess.
						if (_watchProcess == null || !_serverPipe.IsConnected())
						{
							LogHelper.LogInfo("dbg restart process .... ");
							string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
							string fileName = Path.Combine(directoryName, "SolteRen.exe");
							// The start arguments travel as one Base64 token of the encoded
							// CrossStartArgs; lMainHandle uses wnd when it is nonzero, otherwise
							// the handle saved by Init.
							string arguments = WupHelper.RspToBase64(new CrossStartArgs
							{
								iProcessId = Process.GetCurrentProcess().Id,
								lMainHandle = ((wnd != 0) ? wnd : _lWndHandle),
								bDevEnv = FXService.Instance.bDevEnv,
								sChannel = FXService.Instance.ExeCha,
								sGuid = FXService.Instance.ExeGuid,
								iSkinType = FXService.Instance.iSkinType,
								bUseSoftwareRenderMode = FXService.Instance.bUseSoftwareRenderMode
							});
							ProcessStartInfo processStartInfo = new ProcessStartInfo
							{
								FileName = fileName,
								UseShellExecute = true,
								Arguments = arguments
							};
							_watchProcess = Process.Start(processStartInfo);
							LogHelper.LogInfo($"dbg restart process finish id:{_watchProcess.Id}");
						}
					}
					catch (Exception ex)
					{
						LogHelper.LogError(ex.Message);
					}
					finally
					{
						// Reset in finally, so a failed launch does not block later calls.
						_isOpeningSolteRen.Value = false;
					}
				}
			}, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
		}

		/// <summary>
		/// This overload has no try block. Callers without their own, such as
		/// UpdateSolteRenVisible, let a failing send propagate.
		/// </summary>
		private void SendCrossMessage(int uri, List<byte> data)
		{
			CrossMessage msg = new CrossMessage
			{
				iUri = uri,
				vData = data
			};
			_serverPipe.SendMessage(msg);
		}

		/// <summary>
		/// Encodes with WupHelper.RespToBytes. Like the byte overload, it has no try block, so
		/// callers such as SendCrossAppExitMsg and UpdateDaldeVioWndState see any failure.
		/// </summary>
		private void SendCrossMessage(int uri, JceStruct jce)
		{
			SendCrossMessage(uri, WupHelper.RespToBytes(jce).ToList());
		}

		/// <summary>
		/// Registered through MsgService.RegisterCrossSend. It wraps a bus uri and payload in a
		/// CrossMsgBus, sends it under uri 1000 and silently drops any failure.
		/// </summary>
		private void OnRegisterCallCrossMsgBus(string uri, List<byte> data)
		{
			try
			{
				CrossMsgBus jceStruct = new CrossMsgBus
				{
					sUri = uri,
					vData = data
				};
				SendCrossMessage(1000, jceStruct);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Casts the uri to SecPackType; values without a case are ignored.
		/// </summary>
		private void OnPipeReceived(CrossMessage msg)
		{
			try
			{
				switch ((SecPackType)msg.iUri)
				{
				case SecPackType.kSecPackType_Cross_Ready:
					OnRecvScePackCrossReady(msg.vData);
					break;
				case SecPackType.kSecPackType_Taf_Request:
					OnRecvSecPackTafRequest(msg.vData);
					break;
				case SecPackType.kSecPackType_Cmd_MsgBus:
					OnRecvSecPackCmdMsgBus(msg.vData);
					break;
				case SecPackType.kSecPackType_Report_WelriTo:
					OnRecvSecPackWelrito(msg.vData);
					break;
				case SecPackType.kSecPackType_Report_WelriToHeartKey:
					OnRecvSecPackWelritoHeartKey(msg.vData);
					break;
				case SecPackType.kSecPackType_Report_Metric:
					OnRecvSecPackMetric(msg.vData);
					break;
				case SecPackType.kSecPackType_RegGroup_Request:
					OnRecvSecPackRegGroupReq(msg.vData);
					break;
				case SecPackType.kSecPackType_Cmd_ShowLogin:
					OnRecvSecPackShowLogin(msg.vData);
					break;
				case SecPackType.kSecPackType_Cmd_LiveWatchMode:
					OnRecvSecPackLiveWatchMode(msg.vData);
					break;
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// When the child reports ready, this runs four steps in order: pass its handles to
		/// subscribers, replay the remembered room, send the login token if logged in, then send
		/// the app server config.
		/// </summary>
		private void OnRecvScePackCrossReady(List<byte> vData)
		{
			try
			{
				Trace.WriteLine($"dbg~ Daldevio recv OnRecvScePackCrossReady pid={lLastPid}.... ");
				CrossReady crossReady = WupHelper.ByteToResp<CrossReady>(vData.ToArray());
				if (crossReady != null)
				{
					EventCrossHandle?.Invoke(crossReady.lHandle, crossReady.lTopHandle);
					Trace.WriteLine($"dbg~ Daldevio recv OnRecvScePackCrossReady wndhandle={crossReady.lHandle} topHndle={crossReady.lTopHandle}.... ");
				}
				// This replays a SwitchLive enter that arrived while the pipe was down, since
				// SwitchLive only stores the room in that case.
				if (lLastPid != 0L && lastEnterWatch.lPid > 0)
				{
					GoWatch(lastEnterWatch);
				}
				if (FXService.Instance.bLogined)
				{
					SendLoginInfo();
				}
				if (MainVM.Instance.appServerConfig != null)
				{
					SendAppServerConifg(MainVM.Instance.appServerConfig);
				}
				LogHelper.CrossInfo("recv ready msg");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sends the child's request packet through NetService. The request id is stored as
		/// reqContext and restored onto the response so the child can match it; the reply goes back
		/// under uri 2.
		/// </summary>
		private void OnRecvSecPackTafRequest(List<byte> vData)
		{
			try
			{
				UniPacket req = WupHelper.MakeupPacket(vData.ToArray());
				TafReq tafReq = new TafReq();
				tafReq.reqPack = req;
				tafReq.reqContext = req.RequestId;
				tafReq.OnCallRsp = delegate(TafRsp rsp)
				{
					try
					{
						rsp.rspPack.RequestId = (int)rsp.reqContext;
						List<byte> data = rsp.rspPack.Encode().ToList();
						SendCrossMessage(2, data);
					}
					catch (Exception ex6)
					{
						LogHelper.LogError(ex6.Message);
					}
				};
				NetService.Instance.Req(tafReq);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Injects a bus message from the child into the local MsgService.
		/// </summary>
		private void OnRecvSecPackCmdMsgBus(List<byte> vData)
		{
			try
			{
				CrossMsgBus crossMsgBus = WupHelper.ByteToResp<CrossMsgBus>(vData.ToArray());
				if (crossMsgBus != null)
				{
					MsgService.CrossRecv(crossMsgBus.sUri, crossMsgBus.vData);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void OnRecvSecPackWelrito(List<byte> vData)
		{
			try
			{
				CrossWelrito crossWelrito = WupHelper.ByteToResp<CrossWelrito>(vData.ToArray());
				if (crossWelrito != null)
				{
					WelriTo.ReportString(crossWelrito.sData);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Applies the key to WelriTo first, then mirrors it in the cache. Insert adds the key or
		/// overwrites its value, and removal of an absent key does nothing.
		/// </summary>
		private void OnRecvSecPackWelritoHeartKey(List<byte> vData)
		{
			try
			{
				CrossWelritoHeartKey crossWelritoHeartKey = WupHelper.ByteToResp<CrossWelritoHeartKey>(vData.ToArray());
				if (crossWelritoHeartKey != null)
				{
					lock (dictCacheWelritoKey)
					{
						WelriTo.SetHeartKey(crossWelritoHeartKey.sKey, crossWelritoHeartKey.sValue, crossWelritoHeartKey.bInsert);
						if (crossWelritoHeartKey.bInsert)
						{
							if (dictCacheWelritoKey.ContainsKey(crossWelritoHeartKey.sKey))
							{
								dictCacheWelritoKey[crossWelritoHeartKey.sKey] = crossWelritoHeartKey.sValue;
							}
							else
							{
								dictCacheWelritoKey.Add(crossWelritoHeartKey.sKey, crossWelritoHeartKey.sValue);
							}
						}
						else
						{
							dictCacheWelritoKey.Remove(crossWelritoHeartKey.sKey);
						}
						LogHelper.CrossInfo($"recv welrito key: {crossWelritoHeartKey.sKey}={crossWelritoHeartKey.sValue}, bInsert:{crossWelritoHeartKey.bInsert}");
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.CrossError(ex.Message);
			}
		}

		private void RemoveAllWelritoHeartKey()
		{
			try
			{
				lock (dictCacheWelritoKey)
				{
					// Each cached key is withdrawn from WelriTo with bInsert false. Nothing happens
					// when the cache is empty.
					if (dictCacheWelritoKey.Count <= 0)
					{
						return;
					}
					string logText = "remove welrito key :";
					foreach (KeyValuePair<string, string> item in dictCacheWelritoKey)
					{
						WelriTo.SetHeartKey(item.Key, item.Value, bInsert: false);
						logText = logText + item.Key + "=" + item.Value + ",";
					}
					LogHelper.CrossInfo(logText);
				}
			}
			catch (Exception ex)
			{
				LogHelper.CrossError(ex.Message);
			}
		}

		/// <summary>
		/// Passes the child's metric payload to Metric.Report; failures are swallowed.
		/// </summary>
		private void OnRecvSecPackMetric(List<byte> vData)
		{
			try
			{
				CrossMetric crossMetric = WupHelper.ByteToResp<CrossMetric>(vData.ToArray());
				if (crossMetric != null)
				{
					Metric.Report(crossMetric.vData);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Wraps a pushed message as a PushMessage and sends it to the child under uri 3.
		/// </summary>
		private void OnWebsocketPushMessage(long uri, long msgid, List<byte> data)
		{
			try
			{
				PushMessage jceStruct = new PushMessage
				{
					iUri = uri,
					iMsgId = msgid,
					vData = data
				};
				SendCrossMessage(3, jceStruct);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Decodes the request and hands it to DoCrossRegGroup; a null decode result is ignored.
		/// </summary>
		private void OnRecvSecPackRegGroupReq(List<byte> vData)
		{
			try
			{
				CrossRegGroupReq crossRegGroupReq = WupHelper.ByteToResp<CrossRegGroupReq>(vData.ToArray());
				if (crossRegGroupReq != null)
				{
					DoCrossRegGroup(crossRegGroupReq);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void OnRecvSecPackShowLogin(List<byte> vData)
		{
			try
			{
				CrossShowLogin msg = WupHelper.ByteToResp<CrossShowLogin>(vData.ToArray());
				if (msg != null)
				{
					// LoginCross is run on the UI thread through Helper.InvokeOnUIAsync, with the
					// child's ownerWindow value.
					Helper.InvokeOnUIAsync(delegate
					{
						LoginService.Instance.LoginCross(msg.ownerWindow);
					});
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Stores the new mode, and only on a change from 1 to another mode restores the main
		/// window. Any mode other than 1 then runs LiveRoomWndModeHandle, and every decoded message
		/// is reposted on the local bus. For example, 1 to 0 restores, handles and posts, while 0
		/// to 1 only posts.
		/// </summary>
		private async void OnRecvSecPackLiveWatchMode(List<byte> vData)
		{
			try
			{
				CrossLiveWatchMode msg = WupHelper.ByteToResp<CrossLiveWatchMode>(vData.ToArray());
				if (msg != null)
				{
					int iOldMode = MainVM.Instance.iLiveRoomWndMode;
					MainVM.Instance.iLiveRoomWndMode = msg.iMode;
					if (msg.iMode != 1)
					{
						if (iOldMode == 1)
						{
							// Awaited so that the window is restored before LiveRoomWndModeHandle
							// runs.
							await Helper.InvokeOnUIAsync2(delegate
							{
								try
								{
									if (_mainWnd != null)
									{
										if (_mainWnd.WindowState == WindowState.Minimized)
										{
											_mainWnd.WindowState = WindowState.Normal;
										}
										else if (!_mainWnd.IsVisible)
										{
											// A hidden window is shown directly when iStartModel
											// is 1; otherwise Web2Helper is asked to reposition.
											if (MainConfigSetting.Instance.iStartModel == 1)
											{
												_mainWnd.Show();
											}
											else
											{
												Web2Helper.Instance.NoticeWndPos(0, 0, 1);
											}
										}
									}
								}
								catch
							{
							}
							});
						}
						MainVM.Instance.LiveRoomWndModeHandle();
					}
					MsgService.PostMsg(msg, MsgBusCrossMode.kCrossMode_PostMsg, null, null);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// The monitor is removed before _watchProcess is cleared because DelSolteRenMonitor
		/// needs the process Id and does nothing once the field is null. The viewer's group
		/// subscriptions and heart keys are then undone, since nothing else removes them after it
		/// is gone.
		/// </summary>
		private void OnPipeClosed()
		{
			try
			{
				LogHelper.LogError($"pipe close! iLiveRoomWndMode:{MainVM.Instance.iLiveRoomWndMode}");
				DelSolteRenMonitor();
				_watchProcess = null;
				FXService.Instance.VideoTopWndHanle = IntPtr.Zero;
				UnregistAllCrossGroup();
				RemoveAllWelritoHeartKey();
				MainVM.Instance.iLiveRoomWndMode = 0;
				EventPipeConnected?.Invoke(obj: false);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Only logs and raises EventPipeConnected(true); room replay waits for the child's ready
		/// message.
		/// </summary>
		private void OnPipeConnected()
		{
			try
			{
				LogHelper.LogInfo($"pipe connected! iLiveRoomWndMode:{MainVM.Instance.iLiveRoomWndMode}");
				EventPipeConnected?.Invoke(obj: true);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Sends the whole EnterWatch encoded in vData, with bEnter and lPid copied alongside,
		/// under uri 1001. _bLiveing is set before the send, so it reflects the request even if the
		/// send throws. The owner-window step is queued only after a successful send.
		/// </summary>
		private void GoWatch(EnterWatch watch, bool bExitRoom = false)
		{
			try
			{
				Trace.WriteLine("dbg~ GoWatch SendCrossMessage .... ");
				CrossWatch jceStruct = new CrossWatch
				{
					bEnter = watch.bEnter,
					lPid = watch.lPid,
					vData = WupHelper.RespToBytes(watch).ToList(),
					bEixtRoom = bExitRoom,
					iClientWndState = iMainWndState
				};
				_bLiveing = watch.bEnter;
				SendCrossMessage(1001, jceStruct);
				Helper.InvokeOnUIAsync(delegate
				{
					try
					{
						// On entering, TopWindow is owned by LiveTopWndHandle; on leaving, the
						// owner is cleared with IntPtr.Zero.
						if (jceStruct.bEnter)
						{
							MainVM.Instance.HyClientMainWindow.TopWindow.SetOwnerWindow(LiveTopWndHandle);
						}
						else
						{
							MainVM.Instance.HyClientMainWindow.TopWindow.SetOwnerWindow(IntPtr.Zero);
						}
					}
					catch
					{
					}
				});
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		public void OnEventSkin(int iType)
		{
			try
			{
				CrossEventSkin jceStruct = new CrossEventSkin
				{
					SkinType = iType
				};
				SendCrossMessage(900, jceStruct);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// On an enter request, the room is stored and sent at once only if the pipe is connected.
		/// Otherwise nothing is sent or launched here, and OnRecvScePackCrossReady replays it
		/// later.
		/// </summary>
		public void SwitchLive(JceStruct msg)
		{
			try
			{
				EnterWatch enterWatch = WupHelper.JceToResp<EnterWatch>(msg);
				if (enterWatch != null)
				{
					if (enterWatch.bEnter)
					{
						lLastPid = enterWatch.lPid;
						lastEnterWatch = enterWatch;
						if (_serverPipe.IsConnected())
						{
							GoWatch(lastEnterWatch);
							Trace.WriteLine($"dbg~2 SwitchLive GoWatch={enterWatch.bEnter} pipe={_serverPipe.IsConnected()} .... ");
							LogHelper.LogInfo($"SwitchLive GoWatch  pipe={_serverPipe.IsConnected()} .... ");
						}
						else
						{
							Trace.WriteLine($"dbg~1 SwitchLive StartWatch xxxx pipe={_serverPipe.IsConnected()} .... ");
							LogHelper.LogInfo($"SwitchLive StartWatch xxxx pipe={_serverPipe.IsConnected()} process={_watchProcess != null} .... Bussiness ={enterWatch.BusinessName} ");
						}
					}
					else
					{
						// On leaving, this resets fields on the existing lastEnterWatch instead of
						// replacing it. Nothing is sent to the child.
						lLastPid = 0L;
						lastEnterWatch.lPid = 0L;
						lastEnterWatch.bEnter = false;
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Always sends the uid under uri 1002; the once token is added only when logged in,
		/// otherwise it is left unset.
		/// </summary>
		internal void SendLoginInfo()
		{
			try
			{
				FXService instance = FXService.Instance;
				CrossLoginToken crossLoginToken = new CrossLoginToken();
				crossLoginToken.lUid = instance.lUid;
				if (instance.bLogined)
				{
					crossLoginToken.sOnceToken = LoginService.Instance.GetOnceLoginToken();
				}
				SendCrossMessage(1002, crossLoginToken);
				LogHelper.CrossInfo($"send login info to live process. uid:{FXService.Instance.lUid}");
			}
			catch (Exception ex)
			{
				LogHelper.CrossError(ex.Message);
			}
		}

		private void SendAppServerConifg(AppServerCfg cfg)
		{
			try
			{
				if (cfg == null)
				{
					LogHelper.CrossError("app server config is null!");
					return;
				}
				CrossMsgBus crossMsgBus = new CrossMsgBus();
				// The full type name serves as the bus uri, so the config travels like any other
				// bus message under uri 1000.
				crossMsgBus.sUri = cfg.GetType().ToString();
				crossMsgBus.vData = WupHelper.RespToBytes(cfg).ToList();
				SendCrossMessage(1000, crossMsgBus);
			}
			catch (Exception ex)
			{
				LogHelper.CrossError(ex.Message);
			}
		}

		/// <summary>
		/// Handles three group types, and each replies with a CrossRegGroupRsp under uri 5 that
		/// echoes iReqId. The lock is held across the NetService calls, and any other type gets no
		/// reply. Any exception is logged, and no reply is sent.
		/// </summary>
		private void DoCrossRegGroup(CrossRegGroupReq req)
		{
			try
			{
				RegGroupType iType = (RegGroupType)req.iType;
				string logText = $"recv cross reg group, bReg:{req.bReg}, type:{iType}, reqId:{req.iReqId}";
				lock (crossGroupInfo)
				{
					switch (iType)
					{
					case RegGroupType.kChatAndLive:
						// The chat reply is sent from the server callback: iSuccess comes from the
						// response, or is 1 when the response is null.
						NetService.Instance.RegChatGroup(req.lPid, req.bReg, delegate(JceRsp obj)
						{
							try
							{
								CrossRegGroupRsp chatGroupRsp = new CrossRegGroupRsp
								{
									iReqId = req.iReqId
								};
								if (obj != null)
								{
									chatGroupRsp.iSuccess = obj.iSuccess;
									if (obj.retCmd != null)
									{
										chatGroupRsp.vData = obj.retCmd.vData;
									}
								}
								else
								{
									chatGroupRsp.iSuccess = 1;
								}
								List<byte> chatGroupRspData = WupHelper.RespToBytes(chatGroupRsp).ToList();
								SendCrossMessage(5, chatGroupRspData);
							}
							catch (Exception ex)
							{
								LogHelper.LogError(ex.Message);
							}
						});
						logText += $" pid:{req.lPid}";
						if (req.bReg)
						{
							// Only one chat pid is tracked, so registering replaces it and any
							// unregister sets it to 0.
							crossGroupInfo.lPid = req.lPid;
						}
						else
						{
							crossGroupInfo.lPid = 0L;
						}
						break;
					case RegGroupType.kGlobal:
						{
							// Only the first group is used, so an empty vGroups throws here and no
							// reply is sent.
							string globalGroup = req.vGroups[0];
							NetService.Instance.RegGlobalGroup(globalGroup, req.bReg);
							logText = logText + " global group:" + globalGroup;
							if (req.bReg)
							{
								if (!crossGroupInfo.mapGlobalGroup.Contains(globalGroup))
								{
									crossGroupInfo.mapGlobalGroup.Add(globalGroup);
								}
							}
							else if (crossGroupInfo.mapGlobalGroup.Contains(globalGroup))
							{
								crossGroupInfo.mapGlobalGroup.Remove(globalGroup);
							}
							List<byte> data = WupHelper.RespToBytes(new CrossRegGroupRsp
							{
								iReqId = req.iReqId,
								iSuccess = 0
							}).ToList();
							SendCrossMessage(5, data);
							break;
						}
					// All groups go to NetService in one call, then each is added to or removed
					// from the tracked set; the reply always reports iSuccess 0.
					case RegGroupType.kP2P:
						{
							NetService.Instance.WsRegP2PGroup(req.bReg, req.vGroups);
							string p2pGroups = "";
							string[] vGroups = req.vGroups.ToArray();
							foreach (string p2pGroup in vGroups)
							{
								if (req.bReg)
								{
									if (!crossGroupInfo.mapP2PGroup.Contains(p2pGroup))
									{
										crossGroupInfo.mapP2PGroup.Add(p2pGroup);
									}
								}
								else if (crossGroupInfo.mapP2PGroup.Contains(p2pGroup))
								{
									crossGroupInfo.mapP2PGroup.Remove(p2pGroup);
								}
								p2pGroups = p2pGroups + p2pGroup + " ";
							}
							logText = logText + " p2p group:" + p2pGroups;
							List<byte> data = WupHelper.RespToBytes(new CrossRegGroupRsp
							{
								iReqId = req.iReqId,
								iSuccess = 0
							}).ToList();
							SendCrossMessage(5, data);
							break;
						}
					}
				}
				LogHelper.CrossInfo(logText);
			}
			catch (Exception ex)
			{
				LogHelper.CrossError(ex.Message);
			}
		}

		/// <summary>
		/// Mirrors DoCrossRegGroup in reverse. It leaves the chat pid, then the global groups one
		/// at a time, then all P2P groups in one call, clearing each record. A log entry is written
		/// only if something was removed.
		/// </summary>
		private void UnregistAllCrossGroup()
		{
			try
			{
				string logText = "";
				lock (crossGroupInfo)
				{
					if (crossGroupInfo.lPid > 0)
					{
						NetService.Instance.RegChatGroup(crossGroupInfo.lPid, bReg: false);
						logText = logText + "\r\n" + $"pid:{crossGroupInfo.lPid}, ";
						crossGroupInfo.lPid = 0L;
					}
					if (crossGroupInfo.mapGlobalGroup.Count > 0)
					{
						logText += "\r\nglobal group: ";
						foreach (string globalGroup in crossGroupInfo.mapGlobalGroup)
						{
							NetService.Instance.RegGlobalGroup(globalGroup, bReg: false);
							logText = logText + globalGroup + ", ";
						}
						crossGroupInfo.mapGlobalGroup.Clear();
					}
					if (crossGroupInfo.mapP2PGroup.Count > 0)
					{
						logText += "\r\nP2P group: ";
						// The P2P groups are copied into a List, because WsRegP2PGroup is passed a
						// List as in DoCrossRegGroup.
						List<string> p2pGroupList = new List<string>();
						foreach (string p2pGroup in crossGroupInfo.mapP2PGroup)
						{
							p2pGroupList.Add(p2pGroup);
							logText = logText + p2pGroup + ", ";
						}
						NetService.Instance.WsRegP2PGroup(bReg: false, p2pGroupList);
						crossGroupInfo.mapP2PGroup.Clear();
					}
				}
				if (!string.IsNullOrEmpty(logText))
				{
					LogHelper.CrossInfo("UnregistAllCrossGroup " + logText);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		public void UpdateSolteRenVisible(bool visible)
		{
			CrossWndMsg jceStruct = new CrossWndMsg
			{
				bVisibled = visible
			};
			SendCrossMessage(11001, jceStruct);
		}

		/// <summary>
		/// The state values are the 0, 1 and 2 produced by HandleMainWindowChanged. There is no try
		/// block here, and that caller swallows failures.
		/// </summary>
		public void UpdateDaldeVioWndState(int iState)
		{
			CrossWndState jceStruct = new CrossWndState
			{
				iWndState = iState
			};
			SendCrossMessage(11003, jceStruct);
		}

		/// <summary>
		/// Replaces the remembered room and zeroes lLastPid, so a later ready message will not
		/// replay it. It tells the child to leave with bExitRoom set, then undoes the groups and
		/// heart keys locally while the pipe stays open.
		/// </summary>
		public void ExitWatch()
		{
			lastEnterWatch = new EnterWatch
			{
				bEnter = false
			};
			lLastPid = 0L;
			GoWatch(lastEnterWatch, bExitRoom: true);
			UnregistAllCrossGroup();
			RemoveAllWelritoHeartKey();
			MainVM.Instance.UpdateLiveBtnVisible();
		}

		/// <summary>
		/// Sends an empty payload under uri 11005; only the uri carries meaning.
		/// </summary>
		public void NoticeStopTrayRecoverRefresh()
		{
			try
			{
				SendCrossMessage(11005, new List<byte>());
				LogHelper.LogInfo("向live进程发送停止托盘还原刷新的通知");
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Sends an empty CrossAppExit under uri 6; with no try block, a failed send reaches the
		/// caller.
		/// </summary>
		public void SendCrossAppExitMsg()
		{
			CrossAppExit jceStruct = new CrossAppExit();
			SendCrossMessage(6, jceStruct);
		}

		/// <summary>
		/// Skipped in the dev environment or when no child process is held; otherwise it posts the
		/// child's process id and window handle on the local bus.
		/// </summary>
		public void AddSolteRenMonitor(int windowHandle)
		{
			if (!FXService.Instance.bDevEnv && _watchProcess != null)
			{
				MsgService.PostMsg(new AddPerformanceMonitor
				{
					ProcessId = _watchProcess.Id,
					ProcessName = "SolteRen",
					MainWindowHandle = windowHandle
				}, MsgBusCrossMode.kCrossMode_PostMsg, null, null);
			}
		}

		/// <summary>
		/// Has the same guards as AddSolteRenMonitor and needs _watchProcess to read the process
		/// id.
		/// </summary>
		public void DelSolteRenMonitor()
		{
			if (!FXService.Instance.bDevEnv && _watchProcess != null)
			{
				MsgService.PostMsg(new DelPerformanceMonitor
				{
					ProcessId = _watchProcess.Id
				}, MsgBusCrossMode.kCrossMode_PostMsg, null, null);
			}
		}
	}
}
