/*
 * Handles SDK calls that arrive as H5SdkApi requests, and most handlers end by answering with
 * api.Finish or api.Error. Handlers read shared state from the FXService and DIYActivityModel
 * singletons. They act by posting messages such as EnterWatch, ShowRecharge and OpenInnerApplet to
 * DIYActivityModel. setSize must run before getScreenSize, which only returns the stored size.
 * openUrl routes links that carry a telmeto query action to in-app features and opens plain
 * http(s) links in the system browser.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.WebViewCtrl.H5SDK;
using BelvaTra.WebViewCtrl.H5SDK.Parameters;
using BelvaTra.WebViewCtrl.H5SDK.Responses;
using VelreNex;
using VelreNex.Applet;
using VelreNex.WelriVo;
using ZENTERIX;
using VelreNex.SolvoVo;
using ElteVio;
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Text.Json;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Web;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.RenraVel {
    class RenraVelAPIFuction {

		/// <summary>
		/// Set by setSize and reported by getScreenSize; both stay zero until setSize is called.
		/// </summary>
		private int _width;
		private int _height;

		/// <summary>
		/// sdk api setSize
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public void setSize(int width, int height)
		{
			_width = width;
			_height = height;
		}
		
		/// <summary>
		/// sdk api getAppInfo
		/// </summary>
		/// <param name="api"></param>
		public void getAppInfo(H5SdkApi api) {
			try {
				// appVersion is the entry assembly's version and the UA comes from the current
				// user id; the other fields are fixed values.
				api.Finish(new GetAppInfoResponse {
					systemVersion = "19.7.3.1",
					appVersion = Assembly.GetEntryAssembly().GetName().Version.ToString(),
					appName = "zenterix-pc",
					zenterixUA = FXService.Instance.UserId().sZenteRixUA,
					privilegeUseIAP = 0
				});
			} catch {
				//ignored
			}
		}

		/// <summary>
		/// sdk api showLogin
		/// </summary>
		/// <param name="api"></param>
		public void showLogin(H5SdkApi api) {
			// Login opens only when the user is not logged in. Finish follows in either case, so
			// the page gets an answer whether or not a login was shown.
			if (!FXService.Instance.bLogined) {
				LoginService.Instance.Login(FXService.Instance.GetTopWnd());
			}
			api.Finish();
		}

		/// <summary>
		/// sdk api getScreenSize
		/// </summary>
		/// <param name="api"></param>
		public void getScreenSize(H5SdkApi api)
		{
			var res = new ScreenSizeResponse();
			res.screenWidth = _width;
			res.screenHeight = _height;
			api.Finish(res);
		}

		/// <summary>
		/// sdk api getCurrentUserInfo
        /// </summary>
        /// <param name="api"></param>
        public void getCurrentUserInfo(H5SdkApi api)
        {
            try
            {
                // A not-logged-in state and a zero uid both report error -1 with the same message.
                if (!FXService.Instance.bLogined)
                {
                    api.Error(-1, "User Not login yet", "User Not login yet");
                }
                else
                {
                    if (FXService.Instance.lUid==0)
                    {
                        api.Error(-1, "User Not login yet", "User Not login yet");
                        return;
                    }
                    var noblinfo= DIYActivityModel.Instance.tNobleInfo;//当前我的贵族信息
                    var userProfile = DIYActivityModel.Instance.tUserProfile;//当前我的用户信息
					UserId us = FXService.Instance.UserId();
					var res = new UserInfoResponse();
					res.uid = us.lUid;
					res.elriliaToken = us.sToken;
					res.ticketType = us.iTokenType.ToString();
                    // Profile fields are filled only when the cached profile belongs to the same
                    // uid, so data from another account is never reported; otherwise those fields
                    // keep their defaults.
                    if (null != userProfile && userProfile.tUserBase.lUid == res.uid)
                    {
						res.avatarUrl = userProfile.tUserBase.sAvatarUrl;
						res.name = userProfile.tUserBase.sNickName;
						res.userLevel = userProfile.tUserBase.iUserLevel;
						res.userCurrentExp = (int)userProfile.tUserBase.lUserExp;
						res.sign = userProfile.tUserBase.sSign;
						res.sex = userProfile.tUserBase.iGender.ToString();
                    }
					// nobleInfo is always created and carries the uid, even when no matching noble
					// data exists.
					res.nobleInfo = new BelvaTra.WebViewCtrl.H5SDK.Responses.NobleInfo();
					res.nobleInfo.uid=res.uid;
					
					if (null != noblinfo && noblinfo.lUid == res.uid)
                    {
						// An iNobleStatus of 1 is reported as not noble, and any other status
						// counts as noble.
						res.nobleInfo.isNoble = !(noblinfo.iNobleStatus == 1);
						res.nobleInfo.nobleLevel = noblinfo.iNobleLevel;
						res.nobleInfo.validDate = (int)noblinfo.lValidDate;
						res.nobleInfo.nobleName = noblinfo.sNobleName;
						// nobleNick reuses the profile name, so it keeps its default when the
						// profile did not match.
						res.nobleInfo.nobleNick = res.name;
						res.nobleInfo.channelInfo = new BelvaTra.WebViewCtrl.H5SDK.Responses.ChannelInfo();
						// tid, sid and pid all take the same lPid.
						res.nobleInfo.channelInfo.tid = DIYActivityModel.Instance.lPid;
						res.nobleInfo.channelInfo.sid = DIYActivityModel.Instance.lPid;
						res.nobleInfo.channelInfo.pid = DIYActivityModel.Instance.lPid;
						res.nobleInfo.channelInfo.presenterNick = DIYActivityModel.Instance.sPresenterNick;
					}
					api.Finish(res);
                }
            }
            catch {
				//ignored
			}
        }

		/// <summary>
		/// sdk api currentChannelInfo
		/// </summary>
		/// <param name="api"></param>
		public void currentChannelInfo(H5SdkApi api)
		{
			try
			{
				var obj = new CurrentChannelResponse();
				// Both channel ids and the presenter id come from the model's lPid. subscribeState
				// is always 1 and currentNickName is empty.
				obj.topSid = (DIYActivityModel.Instance.lPid).ToString();
				obj.subSid = (DIYActivityModel.Instance.lPid).ToString();
				obj.presenterId = DIYActivityModel.Instance.lPid;
				obj.presenterName = DIYActivityModel.Instance.sPresenterNick;
				obj.currentUid = FXService.Instance.lUid;
				obj.currentNickName = "";
				obj.presenterLogoUrl = DIYActivityModel.Instance.sPresenterAvatar;
				obj.gameId = DIYActivityModel.Instance.iGameId.ToString();
				obj.subscribeState = 1;
				obj.isLiving = DIYActivityModel.Instance.bAnchorStartLive ? 1 : 0;
				api.Finish(obj);
			}
			catch
			{
			}
		}

		/// <summary>
		/// sdk api joinChannel
		/// </summary>
		internal class joinChannelParams : InvokeParameter {
			/// <summary>
			/// sid
			/// </summary>
			public long sid { get; set; }
			/// <summary>
			/// subsid
			/// </summary>
			public long subsid { get; set; }
			/// <summary>
			/// liveuid
			/// </summary>
			public long liveuid { get; set; }
		}
		/// <summary>
		/// Enters the live room named by liveuid by posting EnterWatch; sid and subsid are only
		/// logged.
		/// </summary>
		public void joinChannel(H5SdkApi api, joinChannelParams param) {
			try {
				LogHelper.LogInfo($"H5SDKAPIFuction: joinChannel sid={param.sid}, subsid={param.subsid}, liveuid={param.liveuid}");
				// When the current user is lPid, the call finishes without switching rooms.
				if (FXService.Instance.lUid == DIYActivityModel.Instance.lPid) {
					api.Finish();
                    return;
                }

                //进入新的直播间
                if (param.liveuid != 0) {
                    // A liveuid of 0 skips the room switch but still reaches Finish.
                    EnterWatch enterWatch = new EnterWatch();
					enterWatch.bEnter = true;
					enterWatch.lPid = param.liveuid;
					enterWatch.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.Enter, param.liveuid, "", "sdk api to live room");
					//进入直播间
					DIYActivityModel.Instance.PostMsg(enterWatch);
                }
				api.Finish();
			}
			catch {
			}
		}
		/// <summary>
		/// sdk api sendGiftParams
		/// </summary>
		internal class sendGiftParams : InvokeParameter
		{
			/// <summary>
			/// 礼物id
			/// </summary>
			public long giftId { get; set; }
			/// <summary>
			/// sdk api
			/// </summary>
			public long giftCount { get; set; }
		}

		public void sendGift(H5SdkApi api, sendGiftParams param) {
			try
			{
				LogHelper.LogInfo($"H5SDKAPIFuction: sendGift giftId={int.Parse(param.giftId.ToString())}, giftCount={int.Parse(param.giftCount.ToString())}");
				// The gift request goes to the shared RenraVelSendGift with operation index 1.
				// Finish is sent once the request is issued, without waiting for the pay callback.
				RenraVelSendGift.Instance().reqQuickSendGift(int.Parse(param.giftId.ToString()), int.Parse(param.giftCount.ToString()), 1);
				api.Finish();
			}
			catch
			{
			}
		}
		internal class openUrlParam : InvokeParameter
        {
			public string url { get; set; } = "";
		}
		public void openUrl(H5SdkApi api, openUrlParam param) {
			// url starts empty, so the checks below never see null, and the finally block logs
			// whatever was taken from param.url.
			string url = "";
			try
			{
				if (!string.IsNullOrEmpty(param.url))
				{
					url = param.url;
				}
				// Any url containing telmeto= is treated as an in-app command, and its query
				// action decides what to post. Example: "...?telmeto=live&liveuid=123" enters room
				// 123.
				if (url.Contains("telmeto="))
				{
					var uri = new Uri(url);
					var collection = HttpUtility.ParseQueryString(uri.Query);
					// A command url with no telmeto query value finishes at once.
					if (collection == null || collection.Count <= 0 || collection["telmeto"]==null)
					{
                        api.Finish();
                        return;
                    }
					string action = collection["telmeto"];
					switch (action)
					{
						case "live":
							if (FXService.Instance.lUid == DIYActivityModel.Instance.lPid)
							{
								api.Finish();
								return;
							}
							// TryParse leaves pid at 0 on bad text, and only a positive id posts
							// EnterWatch.
							long pid = 0;
							if (collection["liveuid"] != null)
							{
								long.TryParse(collection["liveuid"], out pid);
							}
							if (pid > 0)
							{
								var enter = new EnterWatch
								{
									bEnter = true,
									lPid = pid,
									sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.Enter, pid, "", "sdk api to live room")
								};
								DIYActivityModel.Instance.PostMsg(enter);
							}
							break;
						case "recharge":
							// product_type 2 selects GoldBean and 3 selects SilverBean; anything
							// else, or no value, keeps HYCoin. The enum value is sent as iType
							// with mode 1.
							var enterType = ShowRecharge.RechargeType.HYCoin;
							if (collection["product_type"] != null)
							{
								string strType = collection["product_type"];
								int iType = 0;
								int.TryParse(strType, out iType);
								if (iType == 2)
								{
									enterType = ShowRecharge.RechargeType.GoldBean;
								}
								else if (iType == 3)
								{
									enterType = ShowRecharge.RechargeType.SilverBean;
								}
							}
							var rechargMsg = new VelreNex.WelriVo.ShowRecharge();
							rechargMsg.iMode = 1;
							rechargMsg.iType = (int)enterType;
							DIYActivityModel.Instance.PostMsg(rechargMsg);
							break;
						case "opennoble":
						case "nobility":
							// gameId is the model's iGameId only when anchor_uid equals the
							// current room's lPid. Any other positive anchor gets gameId 0, and a
							// missing or non-positive anchor posts nothing.
							int gameId = 0;
							long anchor_uid = 0;
							if (collection["anchor_uid"] != null)
							{
								long.TryParse(collection["anchor_uid"], out anchor_uid);
								if (anchor_uid > 0)
								{
									if (anchor_uid == DIYActivityModel.Instance.lPid)
									{
										gameId = DIYActivityModel.Instance.iGameId;
									}
								}
							}
                            if (anchor_uid > 0)
                            {
                                var showNobleMsg = new ShowRecharge() { iMode = 2, lPid = anchor_uid, iGameId = gameId };
								DIYActivityModel.Instance.PostMsg(showNobleMsg);
                            }
							break;
						case "openguard":
						case "payguard":
							long liveuid = 0;
							// liveuid takes precedence over presenteruid. The parsed id must be
							// positive to post a mode 3 ShowRecharge.
							var str_liveuid = "";
							if (collection["liveuid"] != null)
							{
								str_liveuid = collection["liveuid"];
							}
							else if (collection["presenteruid"] != null)
							{
								str_liveuid = collection["presenteruid"];
							}
							if (!string.IsNullOrEmpty(str_liveuid))
							{
								long.TryParse(str_liveuid, out liveuid);
							}
							if (liveuid > 0)
                            {
								var showguardMsg = new ShowRecharge() { iMode = 3, lPid = liveuid };
								DIYActivityModel.Instance.PostMsg(showguardMsg);
							}
							break;
						case "hyminiprogram":
							//小程序无需判断是否单开模式
							string extuuid = collection["extuuid"];
							// Without extuuid there is nothing to open, so the call finishes here.
							if (string.IsNullOrEmpty(extuuid))
							{
								api.Finish();
								return;
							}
							//获取guid
							string innerGuid = "";
							// The lock guards the static map shared by all instances. Each extuuid
							// keeps the first GUID created for it, so repeated opens reuse one
							// innerGuid.
							lock (dictInnerAppletGuid)
							{
								if (dictInnerAppletGuid.ContainsKey(extuuid))
								{
									innerGuid = dictInnerAppletGuid[extuuid];
								}
								else
								{
									innerGuid = Guid.NewGuid().ToString("N");
									dictInnerAppletGuid.Add(extuuid,innerGuid);
								}
							}
							string param_str = "";
							// Everything after the first ? is passed on as arguments, so
							// "a?x=1&y=2" gives "x=1&y=2". A url that ends in ? or has no ? gives
							// an empty string.
							int index = url.IndexOf("?");
							if (index >= 0 && index < url.Length - 1)
							{
								param_str = url.Substring(index + 1);
							}

							//发送消息给小程序模块打开小程序
							var m = new OpenInnerApplet();
							m.extUuid = extuuid;
							m.innerGuid = innerGuid;
							m.arguments = param_str;
							m.activatedParam = StringTools.HttpParam2JsonString(m.arguments);
							m.ownerWindow = IntPtr.Zero;
							DIYActivityModel.Instance.PostMsg(m);

							break;
						// Unknown actions do nothing and fall through to the final Finish.
						default:
							break;
					}
				}
				else
				{
					//普通的链接，这里自动完成了跳转到系统浏览器打开

					if (url.Length > 0 && url.StartsWith("http")
						&& Uri.TryCreate(url, UriKind.Absolute, out Uri target)
						&& (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
					{
						//使用ShellExecute的方式来打开系统浏览器
						Process.Start(new ProcessStartInfo()
						{
							//UseShellExecute这个属性可以控制是否启用外壳程序(默认为true) 使用方法如下。
							FileName = url,
							UseShellExecute = true
						});
					}

				}

			}
			catch
			{
				//ignored
			}
			finally
			{
				// Logs the url whether the chosen branch succeeded or threw.
				LogHelper.LogInfo($"H5SDKAPIFuction: openUrl url:{url}");
			}
			// Reached after a handled or failed command; the early returns above have already
			// called Finish themselves.
			api.Finish();
		}
        /// <summary>
        ///用于防抖用
        /// </summary>
        static Dictionary<string, string> dictInnerAppletGuid = new Dictionary<string, string>();
    }
}
