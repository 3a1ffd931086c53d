/*
 * A singleton view model that, on entering a live room, requests a quick-download game for the
 * room's category and anchor and exposes its name, icon, titles and a QR code for binding.
 * SetBeginLiving stores the room ids and starts the request. OnGetQuickDownloadGame checks the
 * reply, ignores it if the anchor has changed since the request, and always sets the QR and entry
 * visibility flags in its finally block. If the game supports a simulator and the game-center
 * plugin reports support, the apk info goes out on a message bus instead of a QR code. The icon
 * comes from a file cache or a download and is embedded in the QR image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.Plugin;
using BelvaTra.Tools;
using BelvaTra.UI;
using QRCoder;
using Wup;
using Image = System.Drawing.Image;

namespace Zenterix.WatchPage.Module.AInfo.GameInfo {
	public class GameInfoVm : ViewModelBase
	{
		private string _gameName = "";
		public string GameName
		{
			get
			{
				return _gameName;
			}
			set
			{
				SetProperty(ref _gameName, value);
			}
		}

		private BitmapImage _gameQrCode;
		public BitmapImage GameQrCode
		{
			get
			{
				return _gameQrCode;
			}
			set
			{
				SetProperty(ref _gameQrCode, value);
			}
		}
		
		private BitmapImage _gameIcon;
		public BitmapImage GameIcon
		{
			get
			{
				return _gameIcon;
			}
			set
			{
				SetProperty(ref _gameIcon, value);
			}
		}
		
		private string _gameTitle= "快来跟主播一起玩";
		public string GameTitle
		{
			get
			{
				return _gameTitle;
			}
			set
			{
				SetProperty(ref _gameTitle, value);
			}
		}
		
		private bool _isShowQrCode;
		public bool IsShowQrCode
		{
			get
			{
				return _isShowQrCode;
			}
			set
			{
				SetProperty(ref _isShowQrCode, value);
			}
		}
		
		private bool _isShowGameEntry;
		public bool IsShowGameEntry
		{
			get
			{
				return _isShowGameEntry;
			}
			set
			{
				// The download-entrance show event is reported only when SetProperty returns true
				// and the new value is true, so setting false, or setting true when SetProperty
				// returns false, reports nothing.
				if (SetProperty(ref _isShowGameEntry, value))
				{
					if (value)
					{
						BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/liveroom_quick_download_entrance", "", new List<Tuple<string, string>>() {
									new Tuple<string, string>("anchor_uid", CurPid.ToString()), new Tuple<string, string>("game_id", CurCategoryId.ToString()),
									new Tuple<string, string>("room_id", CurRoomId.ToString()), 
									new Tuple<string, string>("gameid", CurGameId.ToString()) }, "直播间", "快捷下载入口");
				    }
			    }
			}
		}
		
		private string _gameEntryText = "下载游戏";
		public string GameEntryText
		{
			get
			{
				return _gameEntryText;
			}
			set
			{
				SetProperty(ref _gameEntryText, value);
			}
		}
		
		/// <summary>
		/// Room context shared by the request, the response check, the report event and the
		/// game-center message. It is zeroed when the room is left, and CurGameId is assigned only
		/// from a valid response.
		/// </summary>
		public long CurPid;
		public int CurRoomId;
		public int CurCategoryId;
		public long CurGameId;

		/// <summary>
		/// On enter, the category id is taken from living.iGameId and the request starts. On leave,
		/// all ids are cleared and the entry is hidden without any network call.
		/// </summary>
		public void SetBeginLiving(VelreNex.WelriVo.BeginLiving living)
		{
			try
			{
				if (living.bEnter)
				{
					CurPid = living.lPid;
					CurRoomId = living.iRoomId;
					CurCategoryId = living.iGameId;
					GetQuickDownloadGame();
				}
				else
				{
					CurPid = 0;
					CurGameId = 0;
					CurRoomId = 0;
					CurCategoryId = 0;
					IsShowGameEntry = false;
				}
			}
			catch (Exception e)
			{
				LogUtils.Log("ExtraBoxs.AnchorRecommend", $"[GameInfoView]SetBeginLiving Exception: {e.Message}", 2);
			}
		}

		private void GetQuickDownloadGame()
		{
			try
			{
				var req = new GameRecommend.GetQuickDownloadGameReq()
				{
					userId = FXService.Instance.UserId(true),
					gid = CurCategoryId,
					anchorUid = CurPid,
				};
				// reqContext carries the pid at request time so the callback can compare it with
				// CurPid once the reply arrives.
				var tafReq = new TafReq()
				{
					reqPack = WupHelper.MakeupPacket<GameRecommend.GetQuickDownloadGameReq>(req, "GameBizUI", "getQuickDownloadGame"),
					OnCallRsp = OnGetQuickDownloadGame,
					reqContext = CurPid
				};
				NetService.Instance.Req(tafReq);
			}
			catch (Exception e)
			{
				LogUtils.Log("ExtraBoxs.AnchorRecommend", $"[GameInfoView]GetQuickDownloadGame Exception: {e.Message}", 2);
			}
		}

		private void OnGetQuickDownloadGame(TafRsp obj)
		{
			// These are the values the finally block writes on any early return or exception:
			// entry hidden and QR flag true.
			bool showGameEntry = false;
			bool showQrCode = true;
			try
			{
				if (obj.iSuccess != 0|| obj.rspPack == null || obj.retCode != 0)
				{
					LogUtils.Error("ExtraBoxs.AnchorRecommend", $"[GameInfoView]OnGetQuickDownloadGame: obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}, obj.retCode={obj.retCode}", 2);
					return;
				}

				var rsp = WupHelper.PacketToResp<GameRecommend.GetQuickDownloadGameRsp>(obj.rspPack);
				if (rsp == null)
				{ 
					LogUtils.Error("ExtraBoxs.AnchorRecommend", $"[GameInfoView]OnGetQuickDownloadGame: rsp is null.", 2);
					return;
				}
				
				if(rsp.code != 0)
				{
					LogUtils.Error("ExtraBoxs.AnchorRecommend", $"[GameInfoView]OnGetQuickDownloadGame: rsp.code:{rsp.code}, rsp.message:{rsp.message}", 2);
					return;
				}
				
				// Example: the request is sent for pid 100, then the user enters pid 200 before
				// the reply arrives. The context 100 differs from CurPid 200, so the reply is
				// dropped, but the finally block still writes the default flags.
				long reqPid = (long)obj.reqContext;
				if (CurPid != reqPid)
				{
					return;
				}

				var gameInfo = rsp.quickDownloadGame;
				if(gameInfo == null)
				{
					LogUtils.Error("ExtraBoxs.AnchorRecommend", $"[GameInfoView]OnGetQuickDownloadGame: quickDownloadGame is null.", 2);
					return;
				}

				// Only gameType 1 continues; the log text says the game is not a mobile game.
				if (gameInfo.gameType != 1)
				{
					LogUtils.Error("ExtraBoxs.AnchorRecommend", $"[GameInfoView]OnGetQuickDownloadGame: 当前游戏不是手游, gameInfo.gameType:{gameInfo.gameType}", 2);
					return;
				}
				
				CurGameId = gameInfo.gameId;
				GameName = gameInfo.gameName;
				// This value is overwritten by showQrCode in the finally block.
				IsShowQrCode = gameInfo.supportSimulator == 0;
				// The QR is suppressed only when supportSimulator is 1, the plugin reports support
				// and apkInfo is not blank. In every other case the QR code stays visible.
				if (gameInfo.supportSimulator == 1)
				{
					bool isGameCenterSupport = CheckGameCenterSupport();
					string apkInfo = gameInfo.apkInfo;
					if (isGameCenterSupport && !string.IsNullOrWhiteSpace(apkInfo))
					{
						SendApkInfoToGameCenter(apkInfo);
						showQrCode = false;
					}
				}

				// The cache key has the form width-height-md5, for example "80-0-" followed by the
				// hash. The callback checks it before assigning the icon.
				string sMd5 = GetUrlMd5(gameInfo.gameIcon, 80, 0);
				GetFileCacheImageOrDownLoad(sMd5, gameInfo.gameIcon, 80, 0, (key, image) =>
				{
					if (key == sMd5)
					{
						GameIcon = image;
					}

					if (showQrCode)
					{
						// The QR code is 240 px with a 32 px icon and a 4 px border. If the icon
						// could not be loaded, image is null and the QR code has no icon.
						GameQrCode = GetBitmapCode(gameInfo.jumpUrl, 240, true, image, 32, 4);
					}
				});
				GameTitle = gameInfo.popUpTitle;
				showGameEntry = true;
				GameEntryText = gameInfo.entryTitle;
				LogUtils.Log("ExtraBoxs.AnchorRecommend", $"[GameInfoView]OnGetQuickDownloadGame finish, gameId:{CurGameId}, gameName:{GameName}, 游戏类型:{gameInfo.gameType}, supportSimulator:{gameInfo.supportSimulator}, apkInfo:{gameInfo.apkInfo}, jumpUrl:{gameInfo.jumpUrl}", 2);
			}
			catch (Exception e)
			{
				LogUtils.Log("ExtraBoxs.AnchorRecommend", $"[GameInfoView]OnGetQuickDownloadGame Exception: {e.Message}", 2);
			}
			finally
			{
				IsShowQrCode = showQrCode;
				IsShowGameEntry = showGameEntry;
			}
		}

		/// <summary>
		/// The plugin call reads and writes the same dictionary. The request key carries a version
		/// string, and the answer is read back from SupportGameCenterV2. The result is false on
		/// plugin failure, a missing key or an exception.
		/// </summary>
		private bool CheckGameCenterSupport()
		{
			try
			{
				Dictionary<string, object> dict = new Dictionary<string, object> { { "GetSupportGameCenterV2", "1.8.0" } };
				if (!PluginService.Instance.GetBusData("Zenterix.GameCenterProxy.dll", dict))
				{
					LogUtils.Error("ExtraBoxs.AnchorRecommend", "CheckGameCenterSupport error, ret is false.", 2);
					return false;
				}
				if (dict.ContainsKey("SupportGameCenterV2"))
				{
					return (bool)dict["SupportGameCenterV2"];
				}
			}
			catch (Exception e)
			{
				LogUtils.Log("ExtraBoxs.AnchorRecommend", $"[GameInfoView]CheckGameCenterSupport Exception: {e.Message}", 2);
			}
			return false;
		}

        private MsgBusImpl _mBus = new MsgBusImpl();
		public void SendApkInfoToGameCenter(string apkInfo)
		{
			var msg = new ShareGameCenterMsg.GameApkInfo()
			{
				CurGameSource = ShareGameCenterMsg.GameSource.GameSource_AnchorGameCard,
				ApkInfo = apkInfo,
				GameId = CurGameId,
				Extra = new ShareGameCenterMsg.ExtraParameters()
				{
					Pid = CurPid,
					RoomId = CurRoomId,
					CategoryId = CurCategoryId
				}
			};
			_mBus?.PostMsg(msg);
		}

		/// <summary>
		/// Returns null for a blank url or any failure. The code uses ECC level Q and 10 pixels per
		/// module, and the bitmap is then decoded down to pixel×pixel.
		/// </summary>
		private BitmapImage GetBitmapCode(string url, int pixel, bool whiteEdge = true, BitmapImage icon = null, int iconSize = 0, int iconBorder = 0)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(url))
				{
					LogUtils.Log("ExtraBoxs.AnchorRecommend", "[GameInfoView]GetBitmapCode fail, url is null.", 2);
					return null;
				}
				
				var qrGenerator = new QRCodeGenerator();
				QRCodeData data = qrGenerator.CreateQrCode(url, QRCodeGenerator.ECCLevel.Q);
				var qr = new QRCode(data);
				Bitmap icoBitMap = null;
				if (icon != null)
				{
					icoBitMap = GetQrCodeIconBitMap(icon);
				}

				var bitMap = qr.GetGraphic(10, Color.Black, Color.White, icoBitMap, iconSize, iconBorder, whiteEdge);
				return BitmapToBitmapImage(bitMap, pixel);
			}
			catch (Exception e)
			{
				LogUtils.Log("ExtraBoxs.AnchorRecommend", $"[GameInfoView]GetBitmapCode Exception: {e}", 2);
				return null;
			}
		}

		/// <summary>
		/// The WPF image is encoded as BMP into a stream and loaded with GDI+. The decoded bitmap
		/// is then copied, because a GDI+ Bitmap built from a stream needs that stream kept open
		/// and this one is disposed. Returns null on failure.
		/// </summary>
		private Bitmap GetQrCodeIconBitMap(BitmapImage icon)
		{
			Bitmap icoBitMap = null;
			try
			{
				using (MemoryStream iconStream = new MemoryStream())
				{
					BmpBitmapEncoder bmpBitmapEncoder = new BmpBitmapEncoder();
					bmpBitmapEncoder.Frames.Add(BitmapFrame.Create(icon));
					bmpBitmapEncoder.Save(iconStream);
					using (Bitmap decoded = new Bitmap(iconStream))
					{
						icoBitMap = new Bitmap(decoded);
					}
				}
			}
			catch (Exception e)
			{
				LogUtils.Log("ExtraBoxs.AnchorRecommend", $"[GameInfoView]GetQrCodeIconBitMap Exception: {e}", 2);
			}
			return icoBitMap;
		}

		/// <summary>
		/// CacheOption.OnLoad reads the whole PNG stream during EndInit, so the stream can be
		/// disposed when the using block ends. Freeze makes the image usable from other threads.
		/// </summary>
		private static BitmapImage BitmapToBitmapImage(Bitmap bitmap, int pixel)
		{
			try
			{
				using (MemoryStream ms = new MemoryStream())
				{
					bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
					ms.Position = 0;
					var BitmapToBitmapImage = new BitmapImage();
					BitmapToBitmapImage.BeginInit();
					BitmapToBitmapImage.DecodePixelWidth = pixel;
					BitmapToBitmapImage.DecodePixelHeight = pixel;
					BitmapToBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
					BitmapToBitmapImage.StreamSource = ms;
					BitmapToBitmapImage.EndInit();
					BitmapToBitmapImage.Freeze();
					return BitmapToBitmapImage;
				}
			}
			catch (Exception e)
			{
				LogUtils.Log("ExtraBoxs.AnchorRecommend", $"[GameInfoView]BitmapToBitmapImage Exception: {e}", 2);
			}

			return null;
		}
		
		/// <summary>
		/// Folds the size into the key so the same url at different sizes gives different keys.
		/// </summary>
		public string GetUrlMd5(string sUrl, int width, int height)
		{
			string sMd5 = StringTools.NewGetStringMD5(sUrl);
			sMd5 = $"{width}-{height}-{sMd5}";

			return sMd5;
		}
		
		/// <summary>
		/// The file cache is tried first, and the image is downloaded and saved only on a miss. A
		/// blank url returns before the callback, so act is never called. After an exception, act
		/// still runs with a null image.
		/// </summary>
		public async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height,  Action<string, BitmapImage> act)
		{
			BitmapImage bmp = null;
			try
			{
				if (string.IsNullOrWhiteSpace(sUrl))
				{
					return;
				}

				bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
				if (bmp == null)
				{
					bmp = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
					{
						Url = sUrl,
						BusinessName = "gamepage",
						SaveFile = true,
						ImageWidth = width,
						ImageHeight = height
					});
				}
			}
			catch (Exception e)
			{
				LogUtils.Log("ExtraBoxs.AnchorRecommend", $"[GameInfoView]GetFileCacheImageOrDownLoad Exception: {e.Message}", 2);
			}
			act?.Invoke(sMd5, bmp);
		}
		
		/// <summary>
		/// Lazy creates the shared instance on first access to Instance.
		/// </summary>
		private static readonly Lazy<GameInfoVm> Lazy = new Lazy<GameInfoVm>(() => { return new GameInfoVm(); });
		public static GameInfoVm Instance => Lazy.Value;
	}
}
