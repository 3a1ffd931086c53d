/*
 * Wraps the ELRILIASharp login SDK in a lazily created singleton that the rest of the app uses for
 * login, registration, logout and token access. InitAsync builds the SDK on m_loginTask, hooks its
 * events, registers push handlers and schedules a config fetch. The public login calls store a
 * report key in _sUser and queue SDK calls, mostly on the same scheduler. The SDK answers through
 * events that set _lUid and bLogin and raise OnCallSuccess, OnCallFailed, OnCallLogout or
 * OnCallAnonymous. Packets the SDK wants sent are decoded, sent through NetService, and their
 * replies are returned under the same request id. ActLastLogin keeps the latest login action so it
 * can be replayed after H5 verification passes.
 */
using BelvaTra.Login;
using BelvaTra.Net;
using LibELRILIASharp;
using LibELRILIASharp.EventArgs;
using LibELRILIASharp.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Threading;

namespace BelvaTra.LoginAgent
{
	/// <summary>
	/// 登录模块封装
	/// * 登录模块涉及的听云日志目前由业务层上报
	/// </summary>
	public partial class LoginProxyService
	{
		#region  Enum

		/// <summary>
		/// UDB自动化平台协议
		/// </summary>
		static readonly long kSecPackTypeHYUDBKickBan = 10220052;

		/// <summary>
		/// Push type for the password-change kick. Like the other two push types, it is cast to int
		/// for NetService.RegisterSignal and converted to ulong as the reason passed to KickOff.
		/// </summary>
		static readonly long kSecPackTypeHYUDBKickPasswordChange = 10220053;

		/// <summary>
		/// Push type for the script-platform notice. Its RegPush predicate always returns true,
		/// unlike the two kick types, whose predicates return bLogin.
		/// </summary>
		static readonly long kSecPackTypeHYUDBScriptPlatformNotify = 10220061;

		/// <summary>
		/// 第三方登录类型
		/// </summary>
		public enum ThirdType
		{
			/// <summary>
			/// ThirdType is cast straight to ThirdLoginType and AgentThirdType, and an enum cast
			/// keeps the number. So each value here is read by the SDK as whatever member of those
			/// enums has the same number.
			/// </summary>
			zenterixAccountLogin = -1,
			zenterixThirdLoginGG = 0,
			zenterixThirdLoginFB = 1,
			zenterixThirdLoginTW = 2,
			zenterixThirdLoginWX = 3,
			zenterixThirdLoginQQ = 4,
			zenterixThirdLoginWB = 5,
			/// <summary>
			/// Value 20 breaks the 0 to 5 run. The "Thrid" spelling is the member name used in the
			/// ShowThirdWnd switch.
			/// </summary>
			zenterixThridLoginYY = 20
		};

		#endregion

		#region Instance


		/// <summary>
		/// Lazy&lt;T&gt; with its default thread-safety mode runs this factory once, even if
		/// Instance is first read from several threads at the same time.
		/// </summary>
		static readonly Lazy<LoginProxyService> lazy =
			new Lazy<LoginProxyService>(() => { return new LoginProxyService(); });
		/// <summary>
		/// 单例模式
		/// </summary>
		public static LoginProxyService Instance
		{
			get { return lazy.Value; }
		}

		/// <summary>
		/// Does nothing, so _elriliaSharp stays null until InitAsync runs. Methods that use it
		/// without a null check hit an exception before then, which their own catch blocks handle.
		/// </summary>
		private LoginProxyService()
		{
		}

		/// <summary>
		/// The H5 verification window currently shown. It is created on the UI thread in
		/// ElriliaSharp_JumpUrlEvent and cleared only when that window reports it has closed.
		/// </summary>
		Module.H5Verify.H5VerifyWindow m_urlVerifyInterface = null;

		/// <summary>
		/// Scheduler created with arguments 1 and BelowNormal priority. InitAsync, the account,
		/// anonymous, third-party and credit logins, Register, the SDK LogOut and the verification
		/// replay all queue their work here.
		/// </summary>
		TaskScheduler m_loginTask = BelvaTra.Scheduler.TaskService.CreateNewScheduler(1, System.Threading.ThreadPriority.BelowNormal);

		#endregion

		#region Member
		/// <summary>
		/// SDK instance. It is assigned only in InitAsync; every other member reads it.
		/// </summary>
		private ELRILIASharp _elriliaSharp;
		/// <summary>
		/// Uid of the logged-in user. It is set in OnLoginSuccess and reset to 0 in Logout and
		/// OnLoginFailed, and the token getters pass it to the SDK cast to ulong.
		/// </summary>
		private long _lUid = 0;
		/// <summary>
		/// Guards only bLogin; _lUid is written outside this lock.
		/// </summary>
		object objLockLoginState = new object();
        /// <summary>
        /// Auto-reset event. One Set from ExchangeThirdAuthLoginBufferEvent releases the single
        /// waiter in GetWxLoginBuffer and then returns to unsignalled.
        /// </summary>
        AutoResetEvent _getWxLoginBufferEvent = new AutoResetEvent(false);
        /// <summary>
        /// Serves both as the store for the SDK's reply and as the lock object for reading and
        /// writing it.
        /// </summary>
        private WxLoginAuth _wxLoginAuth = new WxLoginAuth();
        /// <summary>
        /// Key passed to ZenterixReportHelper.loginQuality. It is a prefix for the login kind plus
        /// the identifier used; for example, LoginAsync("u1", ...) gives "account-u1" and
        /// LoginCreditAsync(5, ...) gives "credit-5".
        /// </summary>
        private string _sUser = "";

		/// <summary>
		/// Uid received from the last AnonymousLoginEvent.
		/// </summary>
		public long m_lAnonymousUid { get; set; }

		public Action OnShowNormalLoginWnd { get; set; }

		/// <summary>
		/// Login flag. The token getters read it under objLockLoginState, and the two kick-push
		/// predicates in RegPush return it.
		/// </summary>
		private bool bLogin { get; set; }

		/// <summary>
		/// Raised from OnFetchConfigFinish with left text, right text, download text, download link
		/// and font size, all taken from LoginByAppConfigJson.
		/// </summary>
		public Action<string, string, string, string, double> OnQRLoginConfigFetched;

		/// <summary>
		/// The latest login action. OnEventNext replays it after H5 verification passes; the stored
		/// lambdas ignore authId and pageType and simply repeat their original call.
		/// </summary>
		System.Action<string, string> ActLastLogin = null;

		/// <summary>
		/// Default third-party entry URLs, chosen by ThirdType in ShowThirdWnd. Only the QQ, WX and
		/// WB URLs can be replaced, by a URL-decoded value from the fetched config.
		/// </summary>
		public string QQNavigeUrl { get; set; } = "https://login.live.example/web/v2/signin?type=qq&terminal=app&appid=YOUR_APP_ID";
		public string WXNavigeUrl { get; set; } = "https://login.live.example/web/v2/signin?type=wx&terminal=app&appid=YOUR_APP_ID";
		public string WBNavigeUrl { get; set; } = "https://login.live.example/web/v2/signin?type=wb&terminal=app&appid=YOUR_APP_ID";
		public string YYNavigeUrl { get; set; } = "https://www.live.example/act/thirdLogin/yyLogin/index.html";
		public string FBNavigeUrl { get; set; } = "https://www.live.example/act/thirdLogin/qqLogin/?type=code";
		public string GGNavigeUrl { get; set; } = "https://www.live.example/act/thirdLogin/qqLogin/?type=code";
		public string TWNavigeUrl { get; set; } = "https://www.live.example/act/thirdLogin/qqLogin/?type=code";

		#endregion


		/// <summary>
		/// Both delegates are bound to LoginService's static log methods and are invoked with ?.
		/// throughout.
		/// </summary>
		System.Action<string> LogError = BelvaTra.Login.LoginService.LogError;
		System.Action<string> LogInfo = BelvaTra.Login.LoginService.LogInfo;

		/// <summary>
		/// UDB严格检查改造
		/// 处理服务端打包接口请求
		/// </summary>
		/// <param name="reqId">请求ID</param>
		/// <param name="data">数据</param>
		private void LoginWrapper_OnSendToServer(ulong reqId, string data)
		{
			// Same flow as ElriliaSharp_SendToServerEvent, but it takes the request id and payload
			// directly. It returns early on null or empty data, and the outer catch swallows any
			// failure without logging.
			try
			{
				if (data == null || data.Length == 0)
				{
					return;
				}
				// The payload is Base64 of an encoded UniPacket; decoding from offset 0 rebuilds
				// the request that NetService sends.
				byte[] buf = Convert.FromBase64String(data);
				var sendPack = new Wup.UniPacket();
				sendPack.Decode(buf, 0);

				var req = new TafReq();
				req.reqPack = sendPack;
				req.OnCallRsp = (obj) =>
				{
					try
					{
						// iSuccess of 0 is the only case in which a reply is encoded and handed
						// back. The same reqId is passed so the SDK can pair the reply with its
						// request.
						if (obj.iSuccess == 0)
						{
							var callback = obj.rspPack.Encode();
							// An empty encoded reply is dropped, so the SDK receives nothing for
							// this reqId.
							if (callback == null || callback.Length == 0)
							{
								return;
							}
							var b64CallbackData = Convert.ToBase64String(callback);

							_elriliaSharp.ServerSendToElrilia(reqId, b64CallbackData);
							var log = string.Format("server rsp to wrapper: reqid={0},ret code:{1}", reqId, obj.retCode);
							LogInfo?.Invoke(log);
						}
						else
						{
							LogInfo?.Invoke(string.Format("reqid={0}, iSuccess={1},rspPack is null? {2}", reqId, obj.iSuccess, obj.rspPack == null));
						}
					}
					catch (Exception e)
					{
						LogError?.Invoke(e.Message);
					}
				};

				var service = BelvaTra.Net.NetService.Instance;
				service.Req(req);
				string str = "";
				if (sendPack != null)
				{
					str = string.Format("SendToServer, req id:{0}, func:{1}", reqId, sendPack.FuncName);
				}
				else
				{
					str = $"SendToServer pack is null";
				}

				LogInfo?.Invoke(str);
			}
			catch
			{
			}
		}

		/// <summary>
		/// 初始化验证程序
		/// </summary>
		/// <returns></returns>
		public async void InitAsync(string sVer, string sId, string sKey, bool bHome, bool bDevEnv, Action<bool> intAct)
		{
			// Runs on m_loginTask, so SDK construction finishes before any later login call queued
			// on the same scheduler can touch _elriliaSharp.
			await Task.Factory.StartNew(() =>
			{
				try
				{
					// A new SDK object is created on each InitAsync call, and all event handlers
					// are attached before Build is called.
					_elriliaSharp = new ELRILIASharp();
					_elriliaSharp.AnonymousLoginEvent += ElriliaSharp_AnonymousLoginEvent;
					_elriliaSharp.LogEvent += ElriliaSharp_LogEvent;
					_elriliaSharp.LoginEvent += ElriliaSharp_LoginEvent;
					_elriliaSharp.JumpUrlEvent += ElriliaSharp_JumpUrlEvent;
					_elriliaSharp.RegisterEvent += ElriliaSharp_RegisterEvent;
					_elriliaSharp.SmsFailEvent += ElriliaSharp_SmsFailEvent;
					_elriliaSharp.SendToServerEvent += ElriliaSharp_SendToServerEvent;
					_elriliaSharp.KickOffEvent += ElriliaSharp_KickOffEvent;
					_elriliaSharp.ExchangeThirdAuthLoginBufferEvent += ElriliaSharp_ExchangeThirdAuthLoginBufferEvent;
					// Both device identifiers are read here and passed together through WithQimei.
					var QIMEI32 = Management.QiMei.GetQiMei32();
					var QIMEI36 = Management.QiMei.GetQiMei36();

					_elriliaSharp
						.WithAppId(sId)
						.WithAppKey(sKey)
						.WithHome(bHome)
						.WithVersion(sVer)
						.WithAppNet(true)
						.WithQimei(QIMEI32, QIMEI36)
						.WithDev(bDevEnv)
						.WithDeviceInfo(FXService.Instance.ExeGuid, Management.Utils.GetMachineId())
						.Build();
					// Called with true right after Build returns. If any earlier step throws,
					// intAct is never called; the exception message is only logged.
					intAct?.Invoke(true);

					// Push handlers are registered only after the SDK is built, because each
					// handler forwards its payload to _elriliaSharp.KickOff.
					RegPush();

					// FetchConfig is delayed through DelayTaskHelp by 3 * 1000, so the config
					// request goes out after initialisation rather than inside it.
					BelvaTra.Tools.DelayTaskHelp.Instance.AddTask(3 * 1000, (data) => { FetchConfig(); });
				}
				catch (Exception ex)
				{
					LogError?.Invoke(ex.Message);
				}
			}, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
		}

		/// <summary>
		/// Completes the wait in GetWxLoginBuffer. On success it copies the SDK's error code and
		/// buffer; on failure it stores -1002 and an empty buffer. In both cases the event is set.
		/// </summary>
		private void ElriliaSharp_ExchangeThirdAuthLoginBufferEvent(object sender, ExchangeThirdAuthLoginBufferEventArgs e)
		{
			if (e.Success)
			{
                lock (_wxLoginAuth)
                {
					_wxLoginAuth.ErrorCode = e.ErrorCode;
					_wxLoginAuth.LoginBuffer = e.LoginBuffer;
				}
			}
			else
			{
				lock (_wxLoginAuth)
				{
					_wxLoginAuth.ErrorCode = -1002;
					_wxLoginAuth.LoginBuffer = "";
				}
			}

			// Set only after the lock is released, so the waiter reads both fields as one
			// consistent pair.
			_getWxLoginBufferEvent.Set();
		}

		/// <summary>
		/// 登录授权模式,获取微信登录态
		/// </summary>
		/// <param name="wxAppId"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		public Tuple<int,string> GetWxLoginBuffer(string wxAppId,string code)
		{
			// Return codes: the SDK's own code when it replies, -1002 when the SDK reports
			// failure, -1003 on timeout, and -1001 on an exception, such as _elriliaSharp still
			// being null.
			var ret = new Tuple<int, string>(0,"");
            try
            {
                // 唤醒sdk，通知已获取微信登录态
                _getWxLoginBufferEvent.Reset();
                // Runs on the caller's thread, so the caller is blocked for up to 15 seconds by
                // the wait below.
                _elriliaSharp.GetWxLoginBuffer(wxAppId, code, "");

				// The SDK answers through ExchangeThirdAuthLoginBufferEvent, which fills
				// _wxLoginAuth and then signals this event. Waiting longer than 15 seconds returns
				// -1003 with an empty buffer. The event is reset before each request, so a reply
				// left over from an earlier timeout does not end this call's wait.
				if (_getWxLoginBufferEvent.WaitOne(TimeSpan.FromSeconds(15)))
                {
					// 成功获取字节流
					lock (_wxLoginAuth)
                    {
						// Read under the same lock the event handler writes under.
						ret = new Tuple<int, string>(_wxLoginAuth.ErrorCode, _wxLoginAuth.LoginBuffer);
					}
                }
                else
                {
					// 超时处理
					ret = new Tuple<int, string>(-1003,"");
				}
            }
            catch (Exception e)
			{
				LogError?.Invoke($"GetWxLoginBuffer Exception: {e.Message}");
				ret = new Tuple<int, string>(-1001, "");
			}

			return ret;
        }

        private void ElriliaSharp_KickOffEvent(object sender, KickOffEventArgs e)
		{
			try
			{
				// Logout runs first, so local state is cleared, OnCallLogout is raised and the SDK
				// LogOut is queued before the tip is shown. The message box shows only an OK-style
				// button because CancelVisible is false.
				Logout();
				if (!string.IsNullOrEmpty(e.OffTip))
				{
					BelvaTra.MsgBox.MsgBoxService.ShowAsync(new BelvaTra.MsgBox.MsgBoxOption()
					{
						MsgText = e.OffTip,
						CancelVisible = false
					});
				}

				var log = $"do kick off type:{e.Type}, msg:{e.OffTip}";
				LogInfo?.Invoke(log);
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[ElriliaSharp_KickOffEvent] Exception: " + ex.Message);
			}
		}

		private void ElriliaSharp_SendToServerEvent(object sender, SendToServerEventArgs e)
		{
			try
			{
				// Same Base64 UniPacket format as in LoginWrapper_OnSendToServer.
				byte[] buf = Convert.FromBase64String(e.Base64Data);
				var sendPack = new Wup.UniPacket();
				sendPack.Decode(buf, 0);

				// Captured by the callback below, so the reply is returned under the id of the
				// request that produced it.
				ulong reqId = e.RequestId;

				var req = new TafReq();
				req.reqPack = sendPack;
				req.OnCallRsp = (obj) =>
				{
					try
					{
						if (obj.iSuccess == 0)
						{
							var callback = obj.rspPack.Encode();
							if (callback == null || callback.Length == 0)
							{
								return;
							}
							var b64CallbackData = Convert.ToBase64String(callback);

							_elriliaSharp.ServerSendToElrilia(reqId, b64CallbackData);
							var log = string.Format("server rsp to wrapper: reqid={0},ret code:{1}", reqId, obj.retCode);
							LogInfo?.Invoke(log);
						}
						else
						{
							LogInfo?.Invoke(string.Format("reqid={0}, iSuccess={1},rspPack is null? {2}", reqId, obj.iSuccess, obj.rspPack == null));
						}
					}
					catch (Exception ex)
					{
						LogError?.Invoke(ex.Message);
					}
				};

				var service = BelvaTra.Net.NetService.Instance;
				service.Req(req);
				string str = "";
				if (sendPack != null)
				{
					str = string.Format("SendToServer, req id:{0}, func:{1}", reqId, sendPack.FuncName);
				}
				else
				{
					str = $"SendToServer pack is null";
				}

				LogInfo?.Invoke(str);
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[ElriliaSharp_SmsFailEvent] Exception: " + ex.Message);
			}
		}

		private void ElriliaSharp_SmsFailEvent(object sender, SmsFailEventArgs e)
		{
			try
			{
				// SMS failures reach OnCallFailed under the "UP_Register" tag, the same tag
				// register failures use. The quality report gets the error code with an empty
				// description.
				OnCallFailed?.Invoke("UP_Register", e.Description, e.ErrorCode);

				ZenterixReportHelper.loginQuality(_sUser, e.ErrorCode, "");

			}
			catch (Exception ex)
			{
				LogError?.Invoke("[ElriliaSharp_SmsFailEvent] Exception: " + ex.Message);
			}
		}

		private void ElriliaSharp_RegisterEvent(object sender, RegisterEventArgs e)
		{
			try
			{
				// A failed register is reported as "UP_Register". A successful one is only logged
				// and changes neither _lUid nor bLogin.
				if (!e.Success)
				{
					LogInfo?.Invoke("[ElriliaSharp_RegisterEvent] RegisterFailed, " + e.Description);

					OnCallFailed?.Invoke("UP_Register", e.Description, e.ErrorCode);
					return;
				}

				LogInfo?.Invoke(string.Format("[ElriliaSharp_RegisterEvent] Register Success, {0}", e.Uid));
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[ElriliaSharp_RegisterEvent] Exception: " + ex.Message);
			}
		}

		private void ElriliaSharp_JumpUrlEvent(object sender, JumpUrlEventArgs e)
		{
			try
			{
				// The window must be created on the UI dispatcher. InvokeAsync returns at once, so
				// the log line below runs before the window exists.
				System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
				{
					try
					{
						m_urlVerifyInterface = new Module.H5Verify.H5VerifyWindow();

						string strVerifyurl = "";
						// e.Url carries the verification address as Base64 of UTF-8 text.
						byte[] _byteVerify = Convert.FromBase64String(e.Url);
						strVerifyurl = System.Text.Encoding.GetEncoding("utf-8").GetString(_byteVerify);

						// The top window becomes the owner of the verification window.
						var ownerWnd = FXService.Instance.GetTopWnd();
						m_urlVerifyInterface.InitUrl(strVerifyurl, ownerWnd);

						// A passed verification calls OnEventNext, which replays ActLastLogin;
						// closing the window only clears m_urlVerifyInterface.
						m_urlVerifyInterface.SetNextEventAction(OnEventNext);
						m_urlVerifyInterface.SetWindowClosedAction(OnUrlVerifyCloseVerify);
						m_urlVerifyInterface.ShowWindowDialog();
					}
					catch (Exception ex)
					{
						LogError?.Invoke("[ElriliaSharp_JumpUrlEvent In UI] Exception: " + ex.Message);
					}
				});

				var log = $"jump url:{e.Url}";
				LogInfo?.Invoke(log);
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[ElriliaSharp_JumpUrlEvent] Exception: " + ex.Message);
			}
		}

		private void ElriliaSharp_LoginEvent(object sender, LoginEventArgs e)
		{
			try
			{
				// IsLogin alone decides between the success path, which sets state, and the
				// failure path, which clears it.
				if (e.IsLogin)
				{
					OnLoginSuccess(e.LoginType, e.Uid);
				}
				else
				{
					OnLoginFailed(e.LoginType, e.Description, e.ErrorCode);
				}
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[ElriliaSharp_LoginEvent] Exception: " + ex.Message);
			}
		}

		private void ElriliaSharp_LogEvent(object sender, LogEventArgs e)
		{
			// SDK log lines go to the app log under the tag "ELRILIA".
			BelvaTra.Log.LogUtils.Log("ELRILIA", e.Log);
		}

		/// <summary>
		/// 通用验证后继续登录逻辑
		/// </summary>
		/// <param name="authId"></param>
		/// <param name="pageType"></param>
		private void OnEventNext(string authId, string pageType)
		{
			try
			{
				// The replay is queued on m_loginTask like the original login calls. ActLastLogin
				// is read when the task runs, so whichever action was stored last is the one
				// repeated. Exceptions are swallowed.
				Task.Factory.StartNew(() =>
				{
					try
					{
						ActLastLogin?.Invoke(authId, pageType);
					}
					catch
					{
					}
				}, CancellationToken.None, TaskCreationOptions.None, this.m_loginTask);
			}
			catch
			{

			}

		}
		/// <summary>
		/// 关闭通用验证
		/// </summary>
		private void OnUrlVerifyCloseVerify()
		{
			try
			{
				// Only drops the reference; ElriliaSharp_JumpUrlEvent creates a new window each
				// time anyway.
				m_urlVerifyInterface = null;
			}
			catch
			{

			}
		}

		/// <summary>
		/// 执行匿名登录
		/// </summary>
		public void LoginAnonymousAsync()
		{
			// The resulting uid arrives later through ElriliaSharp_AnonymousLoginEvent, which
			// raises OnCallAnonymous.
			Task.Factory.StartNew(() =>
			{
				try
				{
					LogInfo?.Invoke("");
					_elriliaSharp.AnonymousLogin();
				}
				catch
				{

				}
			}, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
		}

		public async Task LoginAsync(string sUser, string sPwd)
		{
			// Set on the caller's thread before queuing, so the success or failure report made
			// later uses this key.
			_sUser = "account-" + sUser;

			await Task.Factory.StartNew(() =>
			{
				try
				{
					// Stored before the first attempt, so a verification raised by this login
					// retries it with the same user and password captured in the closure.
					ActLastLogin = new System.Action<string, string>((string authid, string pagetype) =>
					{
						_elriliaSharp.Login(sUser, sPwd);
					});
					// The awaited task ends when Login returns. The outcome reaches OnLoginSuccess
					// or OnLoginFailed through LoginEvent.
					_elriliaSharp.Login(sUser, sPwd);
				}
				catch
				{

				}
			}, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
		}

		/// <summary>
		/// 执行注册操作
		/// </summary>
		public async Task Register(string sMob, string sSms, string sPwd)
		{
			_sUser = "register-" + sMob;

			await Task.Factory.StartNew(() =>
			{
				try
				{
					LogInfo?.Invoke(sMob);
					// The result comes back through ElriliaSharp_RegisterEvent; a successful
					// register does not set the login state.
					_elriliaSharp.RegisterByMobile(sMob, sSms, sPwd);
				}
				catch
				{

				}
			}, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
		}

		/// <summary>
		/// 发送验证码
		/// </summary>
		/// <param name="sMob"></param>
		public void RegisterSendSMS(string sMob)
		{
			try
			{
				// Unlike Register, this call is not queued: SendRegisterSmsCode runs on the
				// caller's thread, and errors are swallowed.
				_sUser = "register-" + sMob;
				_elriliaSharp.SendRegisterSmsCode(sMob);
			}
			catch
			{

			}
		}

		/// <summary>
		/// 登出
		/// </summary>
		public void Logout()
		{
			try
			{
				LogInfo?.Invoke("");
				// Uid and flag are cleared before anything else, so the token getters return empty
				// values as soon as Logout begins, even before the SDK's LogOut runs.
				_lUid = 0;
				lock (objLockLoginState)
				{
					bLogin = false;
				}

				// Raised synchronously on the calling thread, which is also the SDK's thread when
				// reached from ElriliaSharp_KickOffEvent.
				OnCallLogout?.Invoke();

				// Only the SDK LogOut is queued on m_loginTask; its failure is swallowed.
				Task.Factory.StartNew(() =>
				{
					try
					{
						_elriliaSharp.LogOut();
					}
					catch
					{

					}
				}, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
			}
			catch
			{
			}
		}

		/// <summary>
		/// 获取APP通用数据
		/// 如:Otp,设备Id，安卓Id，混淆huid等
		/// </summary>
		/// <returns></returns>
		public string GetAppCommonData(ulong uid)
		{
			try
			{
				// Same SDK call as GetSafeVerifyData. Here a null or empty result is logged and
				// turned into "".
				var data = _elriliaSharp.GetH5InfoEx(uid);
				if (string.IsNullOrEmpty(data))
				{
					LogError?.Invoke($"[GetAppCommonData] data is null or empty, uid:{uid}");
					return "";
				}

				LogInfo?.Invoke("[GetAppCommonData] data length: " + data.Length);

				return data;

			}
			catch (Exception ex)
			{
				LogError?.Invoke("[GetAppCommonData] Exception: " + ex.Message);
			}

			return "";
		}

		/// <summary>
		/// 第三方登录
		/// </summary>
		/// <param name="type">第三方登录类型</param>
		/// <param name="accessCode"></param>
		/// <param name="elriliaCode"></param>
		/// <returns></returns>
		public async void LoginThirdAsync(ThirdType type, string accessCode, string elriliaCode)
		{
			// The report key for third-party logins uses the access code, for example "third-abc".
			_sUser = "third-" + accessCode;

			await Task.Factory.StartNew(() =>
			{
				try
				{
					LogInfo?.Invoke(type.ToString());

					ActLastLogin = new Action<string, string>((authid, pagetype) =>
					{
						// The cast passes the ThirdType number, such as 4 for QQ, straight through
						// as ThirdLoginType.
						_elriliaSharp.ThirdPartLogin((ThirdLoginType)type, accessCode, elriliaCode);
					});
					_elriliaSharp.ThirdPartLogin((ThirdLoginType)type, accessCode, elriliaCode);
				}
				catch (Exception ex)
				{
					LogError?.Invoke("[LoginThirdAsync] Exception: " + ex.Message);
				}
			}, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
		}

		/// <summary>
		/// 查询某个UID是否已经登录过（免密登录检查）
		/// </summary>
		/// <param name="uid"></param>
		/// <returns></returns>
		public bool IsUidCanAutoLogin(ulong uid)
		{
			// Returns false before InitAsync has created the SDK, and also on any SDK exception.
			if (_elriliaSharp == null)
			{
				return false;
			}

			try
			{
				return _elriliaSharp.CanAutoLogin(uid);
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[LoginThirdAsync] Exception: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 自动登录
		/// </summary>
		/// <param name="uid"></param>
		/// <param name="loginType"></param>
		public async void LoginCreditAsync(ulong uid, string loginType)
		{
			// Report key such as "credit-123" for uid 123.
			_sUser = string.Format("credit-{0}", uid);
			await Task.Factory.StartNew(() =>
			{
				try
				{
					LogInfo?.Invoke(uid.ToString());
					_elriliaSharp.CreditLogin(uid, loginType);
				}
				catch (Exception ex)
				{
					LogError?.Invoke("[LoginCreditAsync] Exception: " + ex.Message);
				}
			}, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
		}
		/// <summary>
		/// 短信二次校验验证码登录
		/// </summary>
		/// <param name="mobile"></param>
		/// <param name="smscode"></param>
		/// <param name="authcode"></param>
		/// <returns></returns>
		public async Task LoginMobileAsync(string mobile, string smscode, string authcode)
		{
			_sUser = "mobile-" + mobile;

			// StartNew without a scheduler argument uses TaskScheduler.Current, so this SMS login
			// is not placed on m_loginTask the way the other logins are.
			await Task.Factory.StartNew(() =>
			{
				try
				{
					LogInfo?.Invoke(mobile.ToString());
					// No ActLastLogin is stored here, so a verification that passes after this
					// call replays whatever action was stored before.
					_elriliaSharp.SmsCodeLogin(mobile, smscode, authcode);
				}
				catch (Exception ex)
				{
					LogError?.Invoke("[LoginCreditAsync] Exception: " + ex.Message);
				}
			});
		}

		/// <summary>
		/// 获取Token，某些页面需要，如红包等等
		/// </summary>
		/// <param name="iTokenType"></param>
		/// <param name="sToken"></param>
		public void GetOTP(out int iTokenType, out string sToken)
		{
			// Outputs stay 0 and "" when not logged in, when the SDK is null, or when the SDK
			// throws.
			iTokenType = 0;
			sToken = "";

			// The lock covers only the bLogin check; _lUid is read afterwards without it.
			lock (objLockLoginState)
			{
				if (!bLogin)
				{
					return;
				}
			}

			try
			{
				if (_elriliaSharp == null)
				{
					return;
				}
				// After a successful login, _lUid holds the uid from OnLoginSuccess; the cast back
				// to ulong restores the SDK's value.
				var info = _elriliaSharp.GetOtp((ulong)_lUid);
				iTokenType = info.TokenType;
				sToken = info.Token;
			}
			catch (Exception ex)
			{
				LogError?.Invoke(ex.Message);
			}
		}

		/// <summary>
		/// 获取BizToken，某些页面需要
		/// </summary>
		/// <param name="iTokenType"></param>
		/// <param name="sToken"></param>
		public void GetBizToken(out int iTokenType, out string sToken)
		{
			iTokenType = 0;
			sToken = "";

			lock (objLockLoginState)
			{
				if (!bLogin)
				{
					return;
				}
			}

			try
			{
				if (_elriliaSharp != null)
				{
					// A null result is turned into an exception so the uid gets logged; the
					// outputs keep their defaults.
					var info = _elriliaSharp.GetBizToken((ulong)_lUid);
					if (info == null)
					{
						throw new Exception($"BizToken is null, uid:{_lUid}");
					}

					iTokenType = info.TokenType;
					sToken = info.Token;
				}
			}
			catch (Exception ex)
			{
				LogError?.Invoke(ex.Message);
			}
		}

		/// <summary>
		/// 获取一次性Token 用于不同平台的切换
		/// </summary>
		public string GetOnceLoginToken()
		{
			try
			{
				// This checks _lUid rather than bLogin. After Logout or a failed login, _lUid is
				// 0, so the method logs and returns "".
				if (_lUid <= 0)
				{
					throw new Exception($"GetOnceLoginToken err, uid:{_lUid}");
				}

				var data = _elriliaSharp.GetOnceToken((ulong)_lUid);
				return data;
			}
			catch (Exception ex)
			{
				LogError?.Invoke(ex.Message);
			}

			return "";
		}

		/// <summary>
		/// 通过一次性登录token登录应用
		///   用于不同平台的切换
		/// </summary>
		public void LoginByOnceToken(ulong lUid, string sOtp, string sAppId)
		{
			try
			{
				_sUser = string.Format("oncetoken-{0}", lUid);

				// An empty token is logged and the call stops. A null sOtp throws here instead and
				// is swallowed without a log.
				if (sOtp.Length == 0)
				{
					LogError?.Invoke("sOtp = null");
					return;
				}
				// sAppId is passed for both of the last two arguments.
				_elriliaSharp.OnceTokenLogin(lUid, sOtp, sAppId, sAppId);
			}
			catch
			{

			}
		}

		/// <summary>
		/// 获取登录态关键字，公共使用
		/// </summary>
		/// <returns></returns>
		public string GetWebToken()
		{
			string sToken = "";

			// Two guards: the login flag, then a positive uid. Either one failing yields "".
			lock (objLockLoginState)
			{
				if (!bLogin)
				{
					return sToken;
				}
			}
			try
			{
				if (_lUid <= 0)
				{
					throw new Exception($"GetWebToken err, uid:{_lUid}");
				}

				if (_elriliaSharp != null)
				{
					sToken = _elriliaSharp.GetWebToken((ulong)_lUid);
				}
			}
			catch (Exception ex)
			{
				LogError?.Invoke(ex.Message);
			}

			return sToken;
		}

		/// <summary>
		/// 获取绑定手机召回地址
		/// </summary>
		/// <returns></returns>
		public string GetBindMobileWebUrl()
		{
			string sRecallUrl = "";

			try
			{
				if (_elriliaSharp != null)
				{
					// Unlike the token getters, this needs no login, only an initialised SDK.
					sRecallUrl = _elriliaSharp.GetBindMobileWebUrl();
				}
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[GetBindMobileWebUrl] Exception: " + ex.Message);
			}

			return sRecallUrl;
		}

		/// <summary>
		/// 字符串中直接添加token.@see WebTokenMgr
		///  改成拿token,自己moshi
		/// ARGS:需要拼装地址
		/// businessId:业务id号
		/// domainList:URLEncoder之后的白名单域名，以|分隔
		/// 返回:拼装了token,bid,domainidlist的地址
		/// </summary>
		/// <param name="sEncodeUrl"></param>
		/// <param name="sBusinessId"></param>
		/// <param name="sDomainList"></param>
		/// <returns></returns>
		public string GetWebTokenUrl(string sEncodeUrl, string sBusinessId, string sDomainList)
		{
			string sUrl = "";

			lock (objLockLoginState)
			{
				if (!bLogin)
				{
					return sUrl;
				}
			}
			try
			{
				if (_elriliaSharp != null)
				{
					// The SDK assembles the URL from the encoded address, business id and domain
					// list; not logged in gives "".
					sUrl = _elriliaSharp.GetWebTokenUrl(sEncodeUrl, sBusinessId, sDomainList);
				}
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[GetWebTokenUrl] Exception: " + ex.Message);
			}

			return sUrl;
		}

		/// <summary>
		/// 获取通用验证数据
		/// </summary>
		/// <param name="lUid">uid</param>
		/// <returns></returns>
		public string GetSafeVerifyData(long lUid)
		{
			string sData = "";

			try
			{
				// No null check: before InitAsync, the null SDK throws, the exception is logged,
				// and "" is returned.
				sData = _elriliaSharp.GetH5InfoEx((ulong)lUid);
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[GetSafeVerifyData] Exception: " + ex.Message);
			}

			return sData;
		}

		/// <summary>
		/// /发送验证码
		/// </summary>
		/// <param name="sMobile"></param>
		public void SendSMS(string sMobile, System.Action startCountDown)
		{
			try
			{
				// Stored so a verification raised by this send resends the code and restarts the
				// countdown.
				ActLastLogin = new Action<string, string>((authid, pagetype) =>
				{
					_elriliaSharp.SendSmsCode(sMobile);
					startCountDown?.Invoke();
				});
				_elriliaSharp.SendSmsCode(sMobile);
				// The countdown starts only if SendSmsCode returns without throwing.
				startCountDown?.Invoke();
			}
			catch (Exception ex)
			{
				LogError?.Invoke(ex.Message);
			}
		}

		/// <summary>
		/// 获取unionid
		/// </summary>
		/// <returns></returns>
		public string GetUnionId(ulong lUid, string sDevId)
		{
			string sUnionId = "";

			try
			{
				if (_elriliaSharp != null)
				{
					// Returns "" when the SDK is not created or the call fails.
					sUnionId = _elriliaSharp.GetUnionId(lUid, sDevId);
				}
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[GetUnionId] Exception: " + ex.Message);
			}

			return sUnionId;
		}

		/// <summary>
		/// 新unionid接口
		/// 统一设备id,供c端，app端统一使用
		/// </summary>
		/// <param name="lUid"></param>
		/// <param name="sDevId"></param>
		/// <param name="iType"></param>
		/// <returns></returns>
		public string GetUnionIdNew(ulong lUid, string sDevId, int iType)
		{
			string unionid = "";
			try
			{
				if (_elriliaSharp != null)
				{
					// Failures here are swallowed without a log, returning "".
					unionid = _elriliaSharp.GetUnionIdNew(lUid, sDevId, iType);
				}
			}
			catch
			{

			}

			return unionid;
		}

		#region push

		private void RegPush()
		{
			try
			{
				// Each registration takes a packet type, a handler that forwards the bytes to
				// KickOff, and a predicate. The predicate returns bLogin for the two kick types
				// and true for the script-platform type.
				NetService.Instance.RegisterSignal(
					(int)kSecPackTypeHYUDBKickBan,
					OnRecvHYUDBKickBanNotice,
					() =>
					{
						return bLogin;
					});

				NetService.Instance.RegisterSignal(
					(int)kSecPackTypeHYUDBKickPasswordChange,
					OnRecvHYUDBKickPasswordChangeNotice,
					() =>
					{
						return bLogin;
					});

				NetService.Instance.RegisterSignal(
					(int)kSecPackTypeHYUDBScriptPlatformNotify,
					OnRecvHYUDBScriptPlatformNotice,
					() =>
					{
						return true;
					});
			}
			catch
			{
			}
		}

		#endregion

		#region AppConfig

		private void FetchConfig()
		{
			try
			{
				// tId comes from FXService; the request names two keys in mpVariable, each with
				// the value "1".
				ZENTERIX.GetConfigReq req = new ZENTERIX.GetConfigReq();
				req.tId = FXService.Instance.UserId();
				var dict = new Dictionary<string, string>();
				dict.Add("PCLoginCfg", "1");
				dict.Add("PCLoginConfigJson", "1");
				req.mpVariable = dict;

				TafReq taf_req = new TafReq();
				// Packed for servant "mobileui", function "getConfig"; the reply goes to
				// OnFetchConfigFinish.
				taf_req.reqPack = Wup.WupHelper.MakeupPacket(req, "mobileui", "getConfig");

				taf_req.OnCallRsp = OnFetchConfigFinish;
				NetService.Instance.Req(taf_req);
			}
			catch
			{
			}
		}

		private void OnFetchConfigFinish(TafRsp obj)
		{
			try
			{
				// Transport failure, a non-zero return code or a null response all stop
				// processing. The log uses ?. because obj may be null.
				if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
				{
					LogError?.Invoke(string.Format("FetchConfig Failed, obj is null?{0}, obj.iSuccess={1}, obj.retCode={2}",
						obj == null, obj?.iSuccess, obj?.retCode));
					return;
				}

				ZENTERIX.GetConfigRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetConfigRsp>(obj.rspPack);
				if (rsp == null || rsp.mpConfig == null)
				{
					LogError?.Invoke(string.Format("FetchConfig Failed, rsp is null?{0}, rsp.mpConfig is null?{1}",
						rsp == null, rsp?.mpConfig == null));

					return;
				}

				// Only non-empty URLs replace the defaults, each URL-decoded first. iLoginModel is
				// overwritten whenever the JSON parses, becoming 1 if the key is absent.
				if (rsp.mpConfig.ContainsKey("PCLoginConfigJson"))
				{
					var LoginConfigJson = rsp.mpConfig["PCLoginConfigJson"];
					if (!string.IsNullOrWhiteSpace(LoginConfigJson))
					{
						LogInfo?.Invoke("recv PCLoginConfigJson config: " + LoginConfigJson);

						// Default JsonSerializer options match property names case-sensitively.
						// Invalid JSON throws to the outer catch, which also skips the
						// LoginByAppConfigJson section below.
						var cfg = System.Text.Json.JsonSerializer.Deserialize<LoginAppConfigInfo>(LoginConfigJson);
						if (cfg != null)
						{
							if (!string.IsNullOrEmpty(cfg.sQQLoginUrl))
							{
								QQNavigeUrl = HttpUtility.UrlDecode(cfg.sQQLoginUrl);
							}
							if (!string.IsNullOrEmpty(cfg.sWXLoginUrl))
							{
								WXNavigeUrl = HttpUtility.UrlDecode(cfg.sWXLoginUrl);
							}
							if (!string.IsNullOrEmpty(cfg.sWBLoginUrl))
							{
								WBNavigeUrl = HttpUtility.UrlDecode(cfg.sWBLoginUrl);
							}

							iLoginModel = cfg.iLoginModel;
						}
					}
				}

				if (rsp.mpConfig.ContainsKey("LoginByAppConfigJson"))
				{
					var LoginByAppConfigJson = rsp.mpConfig["LoginByAppConfigJson"];
					if (!string.IsNullOrWhiteSpace(LoginByAppConfigJson))
					{
						LogInfo?.Invoke("recv LoginByAppConfigJson config: " + LoginByAppConfigJson);

						// Values deserialize as JsonElement. Their ToString gives the plain text
						// of a string and the raw text of a number, so iFontSize 16 becomes "16"
						// and parses to 16.
						var cfg = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(LoginByAppConfigJson);
						if (cfg != null)
						{
							var sLeftContent = string.Empty;
							var sRightContent = string.Empty;
							var sDownloadContent = string.Empty;
							var sDownloadLink = string.Empty;
							// Stays 14 when the key is missing or its text does not parse as a
							// double, for example "big".
							double iFontSize = 14;

							if (cfg.ContainsKey("sLeftContent"))
							{
								sLeftContent = cfg["sLeftContent"].ToString();
							}
							if (cfg.ContainsKey("sRightContent"))
							{
								sRightContent = cfg["sRightContent"].ToString();
							}
							if (cfg.ContainsKey("sDownloadContent"))
							{
								sDownloadContent = cfg["sDownloadContent"].ToString();
							}
							if (cfg.ContainsKey("sDownloadLink"))
							{
								sDownloadLink = cfg["sDownloadLink"].ToString();
							}
							if (cfg.ContainsKey("iFontSize"))
							{
								if (double.TryParse(cfg["iFontSize"].ToString(), out var size))
									iFontSize = size;
							}

							// Raised whenever the JSON parses, with empty strings for any missing
							// text keys.
							OnQRLoginConfigFetched?.Invoke(sLeftContent, sRightContent, sDownloadContent, sDownloadLink, iFontSize);
						}
					}
				}
			}
			catch (Exception e)
			{
				LogError?.Invoke("handle app config exception ! msg:" + e.Message);
			}
		}

		/// <summary>
		/// app登录模式
		/// 1：下发直播配置+下载引导 0：强制下载APP
		/// </summary>
		public int iLoginModel { get; set; }

		/// <summary>
		/// Only one third-party window exists at a time. While m_thirdWnd is non-null, further
		/// calls do nothing until ThirdWnd_Closed clears it.
		/// </summary>
		public void ShowThirdWnd(ThirdType type, IntPtr parent, bool bModal = true)
		{
			try
			{
				if (m_thirdWnd == null)
				{
					// The ThirdType number is reused as AgentThirdType by the cast.
					m_thirdWnd = new LoginAgent.Module.H5Third.H5ThirdLoginWnd((AgentThirdType)type);
                    m_thirdWnd.SetWindowClosedAction(ThirdWnd_Closed);
					string url = "";

					// Types with no case, zenterixAccountLogin included, leave url empty, and the
					// window is still created with an empty URL.
					switch (type)
					{
						case ThirdType.zenterixThirdLoginQQ:
							url = QQNavigeUrl;
							break;
						case ThirdType.zenterixThirdLoginWX:
							url = WXNavigeUrl;
							break;
						case ThirdType.zenterixThirdLoginWB:
							url = WBNavigeUrl;
							break;
						case ThirdType.zenterixThridLoginYY:
							url = YYNavigeUrl;
							break;
						case ThirdType.zenterixThirdLoginFB:
							url = FBNavigeUrl;
							break;
						case ThirdType.zenterixThirdLoginGG:
							url = GGNavigeUrl;
							break;
						case ThirdType.zenterixThirdLoginTW:
							url = TWNavigeUrl;
							break;
					}

					m_thirdWnd?.InitUrl(url);
					m_thirdWnd?.SetWindowOwner(parent);

					// Showing is deferred to the UI thread, and bModal chooses modal display; the
					// log line below may run before the window appears.
					BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
					{
						m_thirdWnd?.ShowWindowDialog(bModal);
					});

					LogInfo?.Invoke("third login url:" + url);
				}
			}
			catch
			{

			}
		}

		// 第三方登录窗口关闭时，释放对象
        private void ThirdWnd_Closed()
        {
            try
            {
				// Clearing the field lets the next ShowThirdWnd call create a new window.
				m_thirdWnd = null;
			}
            catch
            {

			}
        }

        #endregion

        #region Event
        /// <summary>
        /// 登录成功回调 LoginType:登录方式
        /// </summary>
        public event Action<string, string> OnCallSuccess;
		/// <summary>
		/// 登录失败回调
		/// </summary>
		public event Action<string, string, int> OnCallFailed;
		/// <summary>
		/// 登出回调
		/// </summary>
		public event Action OnCallLogout;
		/// <summary>
		/// [Wrapper匿名登录]
		/// </summary>
		public event Action<long> OnCallAnonymous;

		#endregion

		#region Qr
		/// <summary>
		/// Null whenever no third-party window is open.
		/// </summary>
		private Module.H5Third.H5ThirdLoginWnd m_thirdWnd;

		public void LoginH5Data(string data)
		{
			try
			{
				// Null or empty data is ignored without a log.
				if (data == null || data.Length == 0)
				{
					return;
				}
				_elriliaSharp.QrCodeLogin(data);
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[LoginH5Data] Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// 获取二维码关键字，供二维码服务器拉取对应二维码
		/// </summary>
		/// <returns></returns>
		public string GetQUrlData()
		{
			string sQUrl = "";

			try
			{
				if (_elriliaSharp != null)
				{
					// Returns "" if the SDK is not created or throws.
					sQUrl = _elriliaSharp.GetQrCodeData();
				}
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[GetQUrlData] Exception: " + ex.Message);
			}

			return sQUrl;
		}
		#endregion

		/// <summary>
		/// 登录成功处理
		/// </summary>
		/// <param name="loginType"></param>
		/// <param name="uid"></param>
		private void OnLoginSuccess(string loginType, ulong uid)
		{
			LogInfo?.Invoke(string.Format("Login Success: {0}, uid = {1}", loginType, uid));

			// The uid is stored before bLogin is set under the lock, so a getter that sees bLogin
			// as true also reads the new uid.
			_lUid = (long)uid;

			lock (objLockLoginState)
			{
				bLogin = true;
			}

			// 回调 
			OnCallSuccess?.Invoke(loginType, uid.ToString());

			// A success is reported with code 0 and an empty description under the key set by the
			// login call.
			ZenterixReportHelper.loginQuality(_sUser, 0, "");
		}

		private void OnLoginFailed(string loginType, string description, int lErrorCode)
		{
			var log = string.Format("type={0} desc={1}", loginType, description);
			LogInfo?.Invoke(log);

			var tmpLoginType = loginType;
			var tmpDesc = description;
			// A failure clears the uid and flag even if an earlier session was active.
			_lUid = 0;

			lock (objLockLoginState)
			{
				bLogin = false;
			}

			OnCallFailed?.Invoke(tmpLoginType, tmpDesc, lErrorCode);

			// Unlike the SMS failure paths, the failure report includes the description.
			ZenterixReportHelper.loginQuality(_sUser, lErrorCode, description);

		}

		private void LoginWrapper_OnRegisterFailed(string desc, int lErrorCode)
		{
			try
			{
				// Same reporting as the failure branch of ElriliaSharp_RegisterEvent.
				LogInfo?.Invoke(desc);

				OnCallFailed?.Invoke("UP_Register", desc, lErrorCode);
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[LoginWrapper_OnRegisterFailed] Exception: " + ex.Message);
			}
		}

		private void LoginWrapper_OnSendSmsFailed(string desc, int lErrorCode)
		{
			try
			{
				string tmpDesc = desc;
				// Same reporting as ElriliaSharp_SmsFailEvent: "UP_Register" tag, and a quality
				// report with the code and an empty description.
				OnCallFailed?.Invoke("UP_Register", tmpDesc, lErrorCode);

				ZenterixReportHelper.loginQuality(_sUser, lErrorCode, "");
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[LoginWrapper_OnSendSmsFailed] Exception: " + ex.Message);
			}
		}

		private void ElriliaSharp_AnonymousLoginEvent(object sender, AnonymousEventArgs e)
		{
			try
			{
				LogInfo?.Invoke(e.Uid.ToString());

				// In the default unchecked context, a uid above long.MaxValue becomes negative
				// when cast.
				m_lAnonymousUid = (long)e.Uid;
				OnCallAnonymous?.Invoke(m_lAnonymousUid);
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[ElriliaSharp_AnonymousLoginEvent] Exception: " + ex.Message);
			}
		}

		#region Push处理
		private void OnRecvHYUDBKickBanNotice(System.Collections.Generic.List<byte> vData)
		{
			try
			{
				string b64data = Convert.ToBase64String(vData.ToArray());
				// The push bytes go back to the SDK as Base64, together with the push type as the
				// kick reason. The SDK then raises KickOffEvent, which is handled in
				// ElriliaSharp_KickOffEvent.
				_elriliaSharp?.KickOff(Convert.ToUInt64(kSecPackTypeHYUDBKickBan), b64data);

				LogInfo?.Invoke("recv  OnRecvHYUDBKickBanNotice");
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[OnRecvHYUDBKickBanNotice] Exception: " + ex.Message);
			}
		}

		private void OnRecvHYUDBKickPasswordChangeNotice(System.Collections.Generic.List<byte> vData)
		{
			try
			{
				// Same forwarding as the kick-ban handler, with the password-change type as the
				// reason.
				string b64data = Convert.ToBase64String(vData.ToArray());
				_elriliaSharp?.KickOff(Convert.ToUInt64(kSecPackTypeHYUDBKickPasswordChange), b64data);

				LogInfo?.Invoke("recv  kSecPackTypeHYUDBKickPasswordChange");
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[OnRecvHYUDBKickPasswordChangeNotice] Exception: " + ex.Message);
			}
		}

		private void OnRecvHYUDBScriptPlatformNotice(List<byte> vData)
		{
			try
			{
				// Same forwarding, with the script-platform type as the reason.
				var b64data = Convert.ToBase64String(vData.ToArray());
				_elriliaSharp?.KickOff(Convert.ToUInt64(kSecPackTypeHYUDBScriptPlatformNotify), b64data);

				LogInfo?.Invoke("recv  kSecPackTypeHYUDBScriptPlatformNotify");
			}
			catch (Exception ex)
			{
				LogError?.Invoke("[OnRecvHYUDBScriptPlatformNotice] Exception: " + ex.Message);
			}
		}

		#endregion

        #region 数据类型
        /// <summary>
        /// Shape of the PCLoginConfigJson value. Property names must match the JSON keys exactly,
        /// and missing keys keep these defaults.
        /// </summary>
        internal class LoginAppConfigInfo
        {
            public string sQQLoginUrl { get; set; } = "";
            public string sWXLoginUrl { get; set; } = "";
            public string sWBLoginUrl { get; set; } = "";
            /// <summary>
            /// Defaults to 1 when the config omits the key.
            /// </summary>
            public int iLoginModel { get; set; } = 1;
        }

        /// <summary>
        /// Holds the SDK's reply to GetWxLoginBuffer between the event handler that writes it and
        /// the waiting caller that reads it.
        /// </summary>
        private class WxLoginAuth
        {
            public int ErrorCode { get; set; }
            public string LoginBuffer { get; set; } = "";
        }
        #endregion
    }
}
