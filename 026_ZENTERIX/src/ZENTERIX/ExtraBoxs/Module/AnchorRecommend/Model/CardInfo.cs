/*
 * View model for an anchor recommendation card, holding its text, images, tags, screenshots,
 * button text and game or activity data for WPF binding. Most setters raise change notifications
 * through SetProperty or Set. The plain auto-properties raise none, so bindings won't see later
 * changes to them.
 */
using BelvaTra.UI;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.AnchorRecommend.Model
{
	public class CardInfo : ViewModelBase
	{
		private string _cardText = "主播推荐";
		public string CardText
		{
			get
			{
				return _cardText;
			}
			set
			{
				// The notification is raised under the name passed here, which is the property's own
				// name. Bindings only react to that exact name.
				Set(nameof(CardText), ref _cardText, value);
			}
		}

		private BitmapImage _cardImage;
		public BitmapImage CardImage
		{
			get
			{
				return _cardImage;
			}
			set
			{
				SetProperty(ref _cardImage, value);
			}
		}

		private string _cardName = "";
		public string CardName
		{
			get
			{
				return _cardName;
			}
			set
			{
				SetProperty(ref _cardName, value);
			}
		}

		private string _cardTips = "";
		public string CardTips
		{
			get
			{
				return _cardTips;
			}
			set
			{
				SetProperty(ref _cardTips, value);
			}
		}

		/// <summary>
		/// Replacing the collection raises a notification; adding or removing tags is reported by
		/// ObservableCollection itself.
		/// </summary>
		private ObservableCollection<string> _tagInfo = new ObservableCollection<string>();
		public ObservableCollection<string> TagInfo
		{
			get
			{
				return _tagInfo;
			}
			set
			{
				SetProperty(ref _tagInfo, value);
			}
		}

		private string _cardIntroduce = "";
		public string CardIntroduce
		{
			get
			{
				return _cardIntroduce;
			}
			set
			{
				SetProperty(ref _cardIntroduce, value);
			}
		}

		private ObservableCollection<ScreenShotImg> _imageInfo = new ObservableCollection<ScreenShotImg>();
		public ObservableCollection<ScreenShotImg> ImageInfo
		{
			get
			{
				return _imageInfo;
			}
			set
			{
				SetProperty(ref _imageInfo, value);
			}
		}

		private string _buttonText = "";
		public string ButtonText
		{
			get
			{
				return _buttonText;
			}
			set
			{
				SetProperty(ref _buttonText, value);
			}
		}

		/// <summary>
		/// Starts as true.
		/// </summary>
		private bool _subscribeState = true;
		public bool SubscribeState
		{
			get
			{
				return _subscribeState;
			}
			set
			{
				SetProperty(ref _subscribeState, value);
			}
		}

		private int _giftBagNum;
		public int GiftBagNum
		{
			get
			{
				return _giftBagNum;
			}
			set
			{
				SetProperty(ref _giftBagNum, value);
			}
		}

		/// <summary>
		/// Hidden by default; QrCode below stays null until assigned.
		/// </summary>
		private bool _showQrCode = false;
		public bool ShowQrCode
		{
			get => _showQrCode;
			set => Set(nameof(ShowQrCode), ref _showQrCode, value);
		}

		private BitmapImage _qrCode = null;
		public BitmapImage QrCode
		{
			get => _qrCode;
			set => Set(nameof(QrCode), ref _qrCode, value);
		}

		private string _activityName = "";
		public string ActivityName
		{
			get
			{
				return _activityName;
			}
			set
			{
				SetProperty(ref _activityName, value);
			}
		}

		private string _activityFullName = "";
		public string ActivityFullName
		{
			get
			{
				return _activityFullName;
			}
			set
			{
				SetProperty(ref _activityFullName, value);
			}
		}

		/// <summary>
		/// Auto-properties from here on raise no change notification.
		/// </summary>
		public string ActivityUrl { get; set; } = "";

		public int AdGameType { get; set; }

		/// <summary>
		/// Defaults to 3 rather than 0.
		/// </summary>
		public int AdGameState { get; set; } = 3;

		public string GameAdLandingUrl { get; set; } = "";

		public string CloudGamePcLink { get; set; } = "";

		public string AuthInfo { get; set; } = "";

		private bool _showGameCenterBtn = false;
		public bool ShowGameCenterBtn
		{
			get
			{
				return _showGameCenterBtn;
			}
			set
			{
				SetProperty(ref _showGameCenterBtn, value);
			}
		}

		private bool _guideState = false;
		public bool GuideState
		{
			get
			{
				return _guideState;
			}
			set
			{
				SetProperty(ref _guideState, value);
			}
		}
	}
}
