/*
 * Builds share material for a live room. GetShareInfo fills the bindable room link, embed-player
 * link, iframe code and QR image from the room id, then sends a batch request for per-platform
 * share info. OnGetLiveShareInfoBatch turns the reply into share URLs for platform codes 3 to 6,
 * and the *ShareUrlClicked methods open those URLs through the shell. The presenter uid travels as
 * request context so that replies for a presenter who is no longer current are dropped.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using System.Windows.Media.Imaging;
using Wup;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Share.ViewModel
{
	/// <summary>
	/// Lazy singleton holding the room's share material; every field is overwritten on each
	/// GetShareInfo that passes the throttle. Nothing in the code opens the share panel or calls it.
	/// </summary>
	public class ShareVm : ViewModelBase
	{
		private static readonly Lazy<ShareVm> LazyInstance = new Lazy<ShareVm>(() => new ShareVm());

		private BitmapImage _qrImage;

		public static ShareVm Instance => LazyInstance.Value;

		/// <summary>
		/// This holds the ticks of the last request that passed the throttle; together with
		/// _lShareInfoLastReqPid it suppresses quick repeats.
		/// </summary>
		private long _lShareInfoLastReqTime;

		private long _lShareInfoLastReqPid;

		/// <summary>
		/// This stays empty until a successful reply includes that platform, so a click before then
		/// only logs.
		/// </summary>
		private string _qqShareUrl = "";

		private string _qZoneShareUrl = "";

		private string _tieBaShareUrl = "";

		private string _weiBoShareUrl = "";

		private string _liveUrl = "";

		private string _playerUrl = "";

		private string _playerCodeUrl = "";

		private enum LiveSharePlatform
		{
			kLiveShareWeixinZone = 1,
			kLiveShareWeixinFriend = 2,
			kLiveShareSinaQWeiBo = 3,
			kLiveShareQQ = 4,
			kLiveShareQQZone = 5,
			kLiveShareBaiDuTieBa = 6,
			kLiveShareCopyURL = 7
		}

		public void QQShareUrlClicked()
		{
			// An empty URL opens nothing, but the click is still logged with the empty value.
			if (!string.IsNullOrEmpty(_qqShareUrl))
			{
				Process.Start(new ProcessStartInfo
				{
					FileName = _qqShareUrl,
					UseShellExecute = true
				});
			}
			LogHelper.LogInfo("LiveRoom/Share/QQ click url:" + _qqShareUrl);
		}

		public void QZoneShareUrlClicked()
		{
			if (!string.IsNullOrEmpty(_qZoneShareUrl))
			{
				Process.Start(new ProcessStartInfo
				{
					FileName = _qZoneShareUrl,
					UseShellExecute = true
				});
			}
			LogHelper.LogInfo("LiveRoom/Share/QQZone click url:" + _qZoneShareUrl);
		}

		public void TieBaShareUrlClicked()
		{
			if (!string.IsNullOrEmpty(_tieBaShareUrl))
			{
				Process.Start(new ProcessStartInfo
				{
					FileName = _tieBaShareUrl,
					UseShellExecute = true
				});
			}
			LogHelper.LogInfo("LiveRoom/Share/TieBa click url:" + _tieBaShareUrl);
		}

		public void WeiBoShareUrlClicked()
		{
			if (!string.IsNullOrEmpty(_weiBoShareUrl))
			{
				Process.Start(new ProcessStartInfo
				{
					FileName = _weiBoShareUrl,
					UseShellExecute = true
				});
			}
			LogHelper.LogInfo("LiveRoom/Share/Weibo click url:" + _weiBoShareUrl);
		}

		public string LiveUrl
		{
			get
			{
				return _liveUrl;
			}
			set
			{
				SetProperty(ref _liveUrl, value, "LiveUrl");
			}
		}

		public string PlayerUrl
		{
			get
			{
				return _playerUrl;
			}
			set
			{
				SetProperty(ref _playerUrl, value, "PlayerUrl");
			}
		}

		public string PlayerCodeUrl
		{
			get
			{
				return _playerCodeUrl;
			}
			set
			{
				SetProperty(ref _playerCodeUrl, value, "PlayerCodeUrl");
			}
		}

		public BitmapImage QrImage
		{
			get
			{
				return _qrImage;
			}
			set
			{
				SetProperty(ref _qrImage, value, "QrImage");
			}
		}

		public void GetShareInfo(long reqPid, long roomId, int iSourceType)
		{
			try
			{
				// The call returns early when under 3 seconds have passed since the last accepted
				// call and the last requested pid equals the watcher's current pid. For example,
				// with calls at 0 s and 2 s and an unchanged current pid, the second returns here,
				// while a call at 3 s or later goes through.
				if (DateTime.Now.Ticks - _lShareInfoLastReqTime < TimeSpan.FromSeconds(3.0).Ticks && _lShareInfoLastReqPid == Zenterix.WatchPageEx.ViewModel.WatchVM.Instance.lCurPid)
				{
					return;
				}
				_lShareInfoLastReqTime = DateTime.Now.Ticks;
				_lShareInfoLastReqPid = reqPid;
				string roomIdText = roomId.ToString();
				// These bindable values are set before the network request, so they update even if
				// the request later fails.
				LiveUrl = "https://www.live-site.example/" + roomIdText;
				PlayerUrl = "https://liveshare.live-site.example/iframe/" + roomIdText;
				PlayerCodeUrl = "<iframe width=\"100%\" height=\"100%\"  frameborder=\"0\" scrolling=\"no\" src=\"https://liveshare.live-site.example/iframe/" + roomIdText + "\" ></iframe>";
				string mobileRoomUrl = $"https://m.live-site.example/{roomId}?source=zenterix_main_room&presenteruid={reqPid}";
				// The QR code encodes the mobile room URL with the presenter uid appended,
				// rendered at size 210.
				QrImage = Zenterix.WatchPageEx.ViewModel.WatchUnityHelper.GetBitmapCode(mobileRoomUrl, 210);
				GetLiveShareInfoBatchReq getLiveShareInfoBatchReq = new GetLiveShareInfoBatchReq();
				getLiveShareInfoBatchReq.tId = FXService.Instance.UserId();
				getLiveShareInfoBatchReq.lPresenterUid = reqPid;
				getLiveShareInfoBatchReq.sAction = "https://www.live-site.example/";
				getLiveShareInfoBatchReq.vPlatform = new List<int>();
				// Codes 3, 4, 5 and 6 are the only ones the reply handler's switch turns into URLs
				// (Weibo, QQ, QZone, Tieba); any other code in the reply changes nothing.
				getLiveShareInfoBatchReq.vPlatform.Add(3);
				getLiveShareInfoBatchReq.vPlatform.Add(4);
				getLiveShareInfoBatchReq.vPlatform.Add(5);
				getLiveShareInfoBatchReq.vPlatform.Add(6);
				BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
				tafReq.reqPack = WupHelper.MakeupPacket(getLiveShareInfoBatchReq, "mobileui", "getLiveShareInfoBatch");
				tafReq.OnCallRsp = OnGetLiveShareInfoBatch;
				// This carries the presenter uid to the callback, which parses it back and
				// compares it with the current pid.
				tafReq.reqContext = reqPid;
				BelvaTra.Net.NetService.Instance.Req(tafReq);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void OnGetLiveShareInfoBatch(BelvaTra.Net.TafRsp obj)
		{
			try
			{
				try
				{
					// A nonzero iSuccess ends handling silently, unlike a nonzero retCode below,
					// which may show a dialog.
					if (obj.iSuccess != 0)
					{
						return;
					}
					long result;
					// If reqContext fails to parse, result stays 0, so the reply is kept only if
					// the current pid is also 0.
					long.TryParse(obj.reqContext.ToString(), out result);
					if (Zenterix.WatchPageEx.ViewModel.WatchVM.Instance.lCurPid != result)
					{
						return;
					}
					GetLiveShareInfoBatchRsp getLiveShareInfoBatchRsp = WupHelper.PacketToResp<GetLiveShareInfoBatchRsp>(obj.rspPack);
					if (getLiveShareInfoBatchRsp == null)
					{
						return;
					}
					// A nonzero retCode shows the server message in a dialog; if that message is
					// empty and the code is 905, a fixed fallback text is shown, and with any
					// other code and no message nothing appears.
					if (obj.retCode != 0)
					{
						string message = getLiveShareInfoBatchRsp.sMessage;
						if (string.IsNullOrEmpty(message) && obj.retCode == 905)
						{
							message = "不支持分享该直播间~";
						}
						if (!string.IsNullOrEmpty(message))
						{
							BelvaTra.MsgBox.MsgBoxService.ShowAsync(new BelvaTra.MsgBox.MsgBoxOption
							{
								MsgText = message,
								OkContent = "好的",
								CancelVisible = false
							});
						}
						return;
					}
					if (getLiveShareInfoBatchRsp.vInfos.Count <= 0)
					{
						return;
					}
					{
						// Only matched cases overwrite a field, so a platform missing from vInfos
						// keeps its previous URL.
						foreach (LiveShareInfo vInfo in getLiveShareInfoBatchRsp.vInfos)
						{
							string sTitle = vInfo.sTitle;
							string sContent = vInfo.sContent;
							string sImageUrl = vInfo.sImageUrl;
							string sAction = vInfo.sAction;
							string encodedTitle = HttpUtility.UrlEncode(sTitle);
							// The title is encoded once for all cases, and each case encodes the
							// content itself, while sAction and sImageUrl are inserted unencoded.
							switch (vInfo.iPlatform)
							{
							case 4:
							{
								string encodedContent = HttpUtility.UrlEncode(sContent);
								_qqShareUrl = "http://connect.qq.com/widget/shareqq/index.html?url=" + sAction + "&desc=" + encodedContent + "&title=" + encodedTitle + "&pics=" + sImageUrl + "&summary=" + encodedContent;
								break;
							}
							case 5:
							{
								string encodedContent = HttpUtility.UrlEncode(sContent);
								// QZone's desc is the content with fixed text appended, then
								// encoded, while summary uses the plain encoded content.
								string description = sContent + " 畅享蓝光直播尽在星河PC客户端：https://www.live-site.example/download/#pc";
								description = HttpUtility.UrlEncode(description);
								_qZoneShareUrl = "http://sns.qzone.qq.com/cgi-bin/qzshare/cgi_qzshare_onekey?url=" + sAction + "&title=" + encodedTitle + "&pics=" + sImageUrl + "&summary=" + encodedContent + "&desc=" + description;
								break;
							}
							case 6:
							{
								// Straight and curly double quotes in the title and comment become
								// '#' before encoding, so a title Say "hi" becomes Say #hi#.
								string tiebaTitle = sTitle.Replace("“", "#");
								tiebaTitle = tiebaTitle.Replace("”", "#");
								tiebaTitle = tiebaTitle.Replace("\"", "#");
								tiebaTitle = HttpUtility.UrlEncode(tiebaTitle);
								string tiebaComment = sContent;
								tiebaComment = tiebaComment.Replace("“", "#");
								tiebaComment = tiebaComment.Replace("”", "#");
								tiebaComment = tiebaComment.Replace("\"", "#");
								tiebaComment = HttpUtility.UrlEncode(tiebaComment);
								_tieBaShareUrl = "http://tieba.baidu.com/f/commit/share/openShareApi?title=" + tiebaTitle + "&url=" + sAction + "&to=tieba&type=text&relateUid=&pic=" + sImageUrl + "&key=&sign=on&desc=&comment=" + tiebaComment;
								break;
							}
							case 3:
							{
								// The content is not used for Weibo; instead, fixed text and line
								// breaks are appended to the title before encoding.
								string weiboTitle = sTitle + "\r\n畅享蓝光直播尽在星河PC客户端：https://www.live-site.example/download/#pc\r\n本次分享地址：";
								weiboTitle = HttpUtility.UrlEncode(weiboTitle);
								_weiBoShareUrl = "http://service.weibo.com/share/share.php?url=" + sAction + "&title=" + weiboTitle + "&pic=" + sImageUrl + "&language=zh_cn";
								break;
							}
							}
						}
						return;
					}
				}
				catch (Exception ex)
				{
					LogHelper.LogError(ex.Message);
					return;
				}
			}
			catch (Exception ex2)
			{
				LogHelper.LogError(ex2.Message);
				return;
			}
		}
	}
}
