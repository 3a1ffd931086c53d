/*
 * Holds the detail view of one game hall game and fills it from a GameReleaseToGameHall message.
 * InsertGameReleaseInfo copies text and links, starts the icon load and begins a screenshot
 * download. That download runs on its own and tells GameHallVM.Instance through
 * LoadScreenShotImageAction when the list is ready. InitGameQrCode must run after
 * InsertGameReleaseInfo, because it decides from the type, links and game center flag stored there
 * whether to build a QR image. Clear forgets the last encoded link so the next InitGameQrCode
 * builds the image again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using BelvaTra.UI;
using ShareGameCenterMsg;
using ChatViewHelper = DaldeVio.Helpers.Helper;
using ImageFunc = BelvaTra.UI.ImageFunc;

namespace Zenterix.ChatView.Module.GameHall.Model
{
	public class GameDetailsInfo : ViewModelBase
	{
		private string _gameName = "";
		public string GameName
		{
			set => SetProperty(ref _gameName, value);
			get => _gameName;
		}

		private BitmapImage _gameIcon;
		public BitmapImage GameIcon
		{
			set => SetProperty(ref _gameIcon, value);
			get => _gameIcon;
		}

		private ObservableCollection<string> _tagInfo = new ObservableCollection<string>();
		public ObservableCollection<string> TagInfo
		{
			set => SetProperty(ref _tagInfo, value);
			get => _tagInfo;
		}

		private string _gameIntroduce = "";
		public string GameIntroduce
		{
			set => SetProperty(ref _gameIntroduce, value);
			get => _gameIntroduce;
		}

		public List<BitmapImage> ScreenShotImg { get; set; }
		public bool IsHorizontalScreen { get; set; }

		private double _imageWidth = 228;
		public double ImageWidth
		{
			set => SetProperty(ref _imageWidth, value);
			get => _imageWidth;
		}
		private double _imageHeight = 320;
		public double ImageHeight
		{
			set => SetProperty(ref _imageHeight, value);
			get => _imageHeight;
		}

		private string _buttonText = "";
		public string ButtonText
		{
			set => SetProperty(ref _buttonText, value);
			get => _buttonText;
		}

		private bool _showQrCode;
		public bool ShowQrCode
		{
			set => SetProperty(ref _showQrCode, value);
			get => _showQrCode;
		}

		private BitmapImage _qrCode;
		public BitmapImage QrCode
		{
			set => SetProperty(ref _qrCode, value);
			get => _qrCode;
		}

		private string _activityName = "";
		public string ActivityName
		{
			set => SetProperty(ref _activityName, value);
			get => _activityName;
		}

		private string _activityFullName = "";
		public string ActivityFullName
		{
			set => SetProperty(ref _activityFullName, value);
			get => _activityFullName;
		}

		private bool _showGameCenterBtn = false;
		public bool ShowGameCenterBtn
		{
			set => SetProperty(ref _showGameCenterBtn, value);
			get => _showGameCenterBtn;
		}

		public string GameId { get; set; } = "";
		public int ReGameType { get; set; } = 1;
		public string ActivityUrl { get; set; } = "";

		public string GameLandingUrl { get; set; } = "";
		public string CloudGamePcLink { get; set; } = "";
		public string ChannelId { get; set; } = "";

		public void InsertGameReleaseInfo(GameReleaseToGameHall info)
		{
			var gd = info.AppGameInfo;
			GameId = gd.GameId;
			ChannelId = gd.Channel;
			ReGameType = gd.GameType;
			GameName = gd.GameName;
			// A null tag list leaves the previous TagInfo in place; otherwise a new collection
			// replaces it.
			if (info.TagInfo != null)
			{
				var lst = new List<string>();
				foreach (string s in info.TagInfo)
					lst.Add(s);
				TagInfo = new ObservableCollection<string>(lst);
			}
			GameIntroduce = info.GameIntroduce;
			ButtonText = info.ButtonText;
			ActivityName = info.ActivityName;
			ActivityFullName = info.ActivityFullName;
			ActivityUrl = info.ActivityUrl;
			// The key is derived from the icon URL and size 80, and the callback only applies an
			// image whose key matches it.
			string sImageMd5 = ChatViewHelper.GetUrlMd5(gd.GameIcon, 80);
			ChatViewHelper.GetFileCacheImageOrDownLoad(sImageMd5, gd.GameIcon, 80, 0, (key, image) =>
			{
				if (key == sImageMd5)
				{
					GameIcon = image;
				}
			});
			// ImageScreenType 2 marks horizontal screenshots; any other value is treated as
			// vertical.
			bool isHs = (info.ImageScreenType == 2);
			IsHorizontalScreen = isHs;
			DownLoadScreenShots(info.ImageUrls, isHs);
			ShowGameCenterBtn = info.ShowGameCenterBtn;
			// Reset so the previous game's code stays hidden until InitGameQrCode decides again.
			ShowQrCode = false;
			GameLandingUrl = gd.LandingUrl;
			CloudGamePcLink = info.CloudGamePcLink;
		}

		private string _lastQrCodeUrl = "";
		public void InitGameQrCode()
		{
			// Type 5, the value RecommendEmuAppItem gives mini games, always asks for a code. Type
			// 1 asks for one only with a blank CloudGamePcLink, a non-blank GameLandingUrl and
			// ShowGameCenterBtn false. Any other type leaves ShowQrCode unchanged.
			bool bNeedGenerQrCode = (ReGameType == 5);
			if (ReGameType == 1)
			{
				bNeedGenerQrCode = string.IsNullOrWhiteSpace(CloudGamePcLink) && !string.IsNullOrWhiteSpace(GameLandingUrl) && !ShowGameCenterBtn;
			}

			if (bNeedGenerQrCode)
			{
				// A landing URL that was already encoded reuses the stored QrCode. A null result
				// leaves _lastQrCodeUrl unchanged, so the next call tries again.
				if (GameLandingUrl != _lastQrCodeUrl)
				{
					var qrImg = ChatViewHelper.GetBitmapCode(GameLandingUrl, 148);
					if (qrImg != null)
					{
						ShowQrCode = true;
						_lastQrCodeUrl = GameLandingUrl;
						QrCode = qrImg;
					}
				}
				else
				{
					if (QrCode != null)
						ShowQrCode = true;
				}
			}
		}
		public bool IsInitDetails { get; private set; } = false;

		/// <summary>
		/// Each screenshot pass takes the next number. A pass that finds a newer number after
		/// loading an image stops without touching ScreenShotImg.
		/// </summary>
		private int _screenShotVersion;

		private async void DownLoadScreenShots(List<string> urls, bool isHs)
		{
			try
			{
				// Incremented before the null check, so even a call with no URLs makes any running
				// pass stale.
				int version = ++_screenShotVersion;
				if (urls == null)
				{
					return;
				}
				int h = 0;
				int w = 0;
				// Horizontal shots request width 620 with height 0, and vertical ones request
				// height 640 with width 0.
				if (isHs)
				{
					w = 620;
				}
				else
				{
					h = 640;
				}

				List<BitmapImage> images = new List<BitmapImage>();
				foreach (var u in urls)
				{
					// The file cache is tried first; only a miss starts a download, and the
					// download is saved to file.
					var bm = ImageFunc.GetCacheImageFromFile(u, 0, 356);
					if (bm == null)
					{
						bm = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo
						{
							Url = u,
							BusinessName = "chatview",
							SaveFile = true,
							ImageWidth = w,
							ImageHeight = h
						});
					}

					if (version != _screenShotVersion)
					{
						return;
					}

					// Failed images are skipped, so ScreenShotImg can hold fewer entries than
					// urls. The display size follows the orientation: 310 by 173 for horizontal,
					// 228 by 320 for vertical.
					if (bm != null)
					{
						if (isHs)
						{
							ImageHeight = 173;
							ImageWidth = 310;
						}
						else
						{
							ImageHeight = 320;
							ImageWidth = 228;
						}

						images.Add(bm);
					}
				}

				// ScreenShotImg is a plain property with no change notice, so the hall callback is
				// what signals that the list is ready. IsInitDetails becomes true only when that
				// callback is registered.
				ScreenShotImg = images;
				IsInitDetails = GameHallVM.Instance.LoadScreenShotImageAction != null;
				GameHallVM.Instance.LoadScreenShotImageAction?.Invoke();
				LogHelper.GameHallInfo($"DownLoadScreenShots finish, urls Count:{urls.Count}, ScreenShotImg:{ScreenShotImg.Count}");
			}
			catch (System.Exception ex)
			{
				LogHelper.GameHallLogError(ex.Message);
			}
		}

		public void Clear()
		{
			_lastQrCodeUrl = "";
		}
	}
}
