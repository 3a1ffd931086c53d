/*
 * Keeps the bindable state of a treasure-box video ad in one lazily created shared instance. That
 * state covers playback and countdown flags, durations, rounds, award lists, QR code data, landing
 * and retention links, and window geometry. Most setters go through ViewModelBase.Set with the
 * property's own name, while a few plain setters and auto-properties do not. AdvertiseLanding and
 * ReportTrack pack mostly the This-prefixed fields, plus shared play state such as
 * iCurrentProgress, iPlayProgress and bVolumeMute, into messages for AppletClient on the
 * advertise-video pack type, so callers fill those fields before calling either method. Some
 * setters have side effects: bIsFullWnd runs fullWndHandle, sAwardDesc updates bAwardDesc, and
 * iThisLocalType recomputes iQRBrandMaxWidth.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using BelvaTra.UI;
using PriviZa;
using PriviZa.Config;
using PriviZa.SeldaNo;
using PriviZa.Landing;
using PriviZa.Report;
using VelreNex.NORRORIA;


namespace SeldaNo.Advertisement.ViewModel
{
    /// <summary>
    /// Each bindable property passes its own name string to base.Set, so that string has to be kept
    /// in step when a property is renamed.
    /// </summary>
    public class TreasureBoxViewModle : ViewModelBase
    {
		/// <summary>
		/// One entry of the vAward and vAwardOld lists, holding an image URI, a display name and a
		/// count, each written through Set.
		/// </summary>
		public class Award : ViewModelBase
		{
			private string _imgUri = "";
			private string _name = "";
			public string imgUri
			{
				get
				{
					return this._imgUri;
				}
				set
				{
					base.Set<string>("imgUri", ref this._imgUri, value);
				}
			}
			public string name
			{
				get
				{
					return this._name;
				}
				set
				{
					base.Set<string>("name", ref this._name, value);
				}
			}
			private int _num = 0;
			public int num
			{
				get
				{
					return this._num;
				}
				set
				{
					base.Set<int>("num", ref this._num, value);
				}
			}
		}

        /// <summary>
        /// Always returns the same object from lazeVM, so every caller reads and changes one shared
        /// state, and values from an earlier ad stay until something overwrites them.
        /// </summary>
        public static TreasureBoxViewModle Instance
		{
			get
			{
				return lazeVM.Value;
			}
		}
		/// <summary>
		/// Run by the bIsFullWnd setter after each assignment; left null, the setter skips it.
		/// </summary>
		public Action fullWndHandle;
		public Action<LocationChangedVideoPlayer> LocationChanged;
		public Action<object, MouseButtonEventArgs> jumpToUrlHandle;
		public bool _bLoadTimeOut = false;
        private bool _bAnimationFinish = false;
		public bool bAnimationFinish
		{
			get
			{
				return this._bAnimationFinish;
			}
			set
			{
				base.Set<bool>("bAnimationFinish", ref this._bAnimationFinish, value);
			}
		}
		public bool bPlayFinish { get; set; } = true;

			private int _iAnimationStartTime = 2;
		public int iAnimationStartTime
		{
			get
			{
				return this._iAnimationStartTime;
			}
			set
			{
				base.Set<int>("iAnimationStartTime", ref this._iAnimationStartTime, value);
			}
		}

		private bool _bIsFullWnd = false;
		public bool bIsFullWnd
		{
			get
			{
				return this._bIsFullWnd;
			}
			// The callback runs after Set on every assignment, including one that stores the value
			// already held.
			set
			{
				base.Set<bool>("bIsFullWnd", ref this._bIsFullWnd, value);
				if (this.fullWndHandle != null)
				{
					this.fullWndHandle();
				}
			}
		}

		private string _sReqId = "111";
		public string sReqId
		{
			get
			{
				return this._sReqId;
			}
			set
			{
				base.Set<string>("sReqId", ref this._sReqId, value);
			}
		}

		private bool _bRetainVis = false;
		public bool bRetainVis
		{
			get
			{
				return this._bRetainVis;
			}
			set
			{
				base.Set<bool>("bRetainVis", ref this._bRetainVis, value);
			}
		}
		public AdvertiseSoundInfo SoundInfo { get; set; }
		public Action OnVolumeChanged;
		private bool _bVolumeMute = false;
		public bool bVolumeMute
		{
			get
			{
				return this._bVolumeMute;
			}
			set
			{
				base.Set<bool>("bVolumeMute", ref this._bVolumeMute, value);
			}
		}
		/// <summary>
		/// Starts as a pack URI to an image resource in the SeldaNo assembly; changing bVolumeMute
		/// does not change this path anywhere in this class.
		/// </summary>
		private string _sVolumePath = "/SeldaNo;Component/Resources/volumeOpen.png";
		public string sVolumePath
		{
			get
			{
				return this._sVolumePath;
			}
			set
			{
				base.Set<string>("sVolumePath", ref this._sVolumePath, value);
			}
		}
		public int iLastVideoDuration
		{
			get
			{
				return this._iLastVideoDuration;
			}
			set
			{
				base.Set<int>("iLastVideoDuration", ref this._iLastVideoDuration, value);
			}
		}
		/// <summary>
		/// Both duration fields below start equal to this constant, but neither setter limits
		/// assigned values to it.
		/// </summary>
		public const int MaxVideoDuration = 30;
		private int _iLastVideoDuration = 30;
		private int _iDuration = 30;
		private bool _bCountDownFinish = false;
		public int iDuration
		{
			get
			{
				return this._iDuration;
			}
			set
			{
                base.Set<int>("iDuration", ref this._iDuration, value);
			}
		}
		private bool _bMeidaFinish = true;
		/// <summary>
		/// ReportTrack reads this flag: a Close report sets CloseNeedEnv only while it is true.
		/// </summary>
		public bool bCountDownFinish
		{
			get
			{
				return this._bCountDownFinish;
			}
			set
			{
                base.Set<bool>("bCountDownFinish", ref this._bCountDownFinish, value);
			}
		}
		private bool _bLastBox = false;
		public bool bMeidaFinish
		{
			get
			{
				return this._bMeidaFinish;
			}
			set
			{
                base.Set<bool>("bMeidaFinish", ref this._bMeidaFinish, value);
			}
		}
		public bool bLastBox
		{
			get
			{
				return this._bLastBox;
			}
			set
			{
                base.Set<bool>("bLastBox", ref this._bLastBox, value);
			}
		}
		
		private int _iRound = 0;
		public int iRound
		{
			get
			{
				return this._iRound;
			}
			set
			{
				base.Set<int>("iRound", ref this._iRound, value);
			}
		}

		private int _iRoundMax = 0;
		public int iRoundMax
		{
			get
			{
				return this._iRoundMax;
			}
			set
			{
				base.Set<int>("iRoundMax", ref this._iRoundMax, value);
			}
		}
		private string _sAwardDesc = "";
		public string sAwardDesc
		{
			get
			{
				return this._sAwardDesc;
			}
			// bAwardDesc is written on each assignment, before the text itself; for example,
			// assigning null or "" gives false and "abc" gives true, even when the text is
			// unchanged.
			set
			{
                this.bAwardDesc = !string.IsNullOrEmpty(value);
                base.Set<string>("sAwardDesc", ref this._sAwardDesc, value);
			}
		}
        private bool _bAwardDesc = false;
        public bool bAwardDesc
        {
            get
            {
                return this._bAwardDesc;
            }
            set
            {
                base.Set<bool>("bAwardDesc", ref this._bAwardDesc, value);
            }
        }
        /// <summary>
        /// The backing field is public; replacing the collection through the field instead of
        /// vAward skips Set.
        /// </summary>
        public ObservableCollection<Award> _vAward = new ObservableCollection<Award>();
		public ObservableCollection<Award> vAward
		{
			get
			{
				return this._vAward;
			}
			set
			{
                base.Set<ObservableCollection<Award>>("vAward", ref this._vAward, value);
			}
		}

		private bool _bDefaultAward = false;
		public bool bDefaultAward
		{
			get
			{
				return this._bDefaultAward;
			}
			set
			{
                base.Set<bool>("bDefaultAward", ref this._bDefaultAward, value);
			}
		}

		/// <summary>
		/// Public like _vAward, so assigning the field directly skips Set as well.
		/// </summary>
		public ObservableCollection<Award> _vAwardOld = new ObservableCollection<Award>();
		public ObservableCollection<Award> vAwardOld
		{
			get
			{
				return this._vAwardOld;
			}
			set
			{
                base.Set<ObservableCollection<Award>>("vAwardOld", ref this._vAwardOld, value);
			}
		}

		private string _sTaskId = "";
		public string sTaskId
		{
			get
			{
				return this._sTaskId;
			}
			set
			{
                base.Set<string>("sTaskId", ref this._sTaskId, value);
			}
		}
		private string _sVideoUrl = "";

		public string sVideoUrl
		{
			get
			{
				return this._sVideoUrl;
			}
			set
			{
                base.Set<string>("sVideoUrl", ref this._sVideoUrl, value);
			}
		}

		private string _sVideoLocalPath = "";
		public string sVideoLocalPath
		{
			get
			{
				return this._sVideoLocalPath;
			}
			set
			{
                base.Set<string>("sVideoLocalPath", ref this._sVideoLocalPath, value);
			}
		}
		/// <summary>
		/// AdvertiseLanding sends this value as AdvertiseId; ReportTrack uses sThisId instead.
		/// </summary>
		public string sId { get; set; } = "";
		public string sTraceId { get; set; } = "";
		public string sSe { get; set; } = "";
		private string _sBrand = "";
		public string sBrand
		{
			get
			{
				return this._sBrand;
			}
			set
			{
                base.Set<string>("sBrand", ref this._sBrand, value);
			}
		}
		private string _sTitle = "";
		public string sTitle
		{
			get
			{
				return this._sTitle;
			}
			set
			{
                base.Set<string>("sTitle", ref this._sTitle, value);
			}
		}

		private string _sIconUrl = "";
		public string sIconUrl
		{
			get
			{
				return this._sIconUrl;
			}
			set
			{
                base.Set<string>("sIconUrl", ref this._sIconUrl, value);
			}
		}

		private string _sImageUrl = "";
		public string sImageUrl
		{
			get
			{
				return this._sImageUrl;
			}
			set
			{
                base.Set<string>("sImageUrl", ref this._sImageUrl, value);
			}
		}

		/// <summary>
		/// Backs sLandingUrl despite the different field name; Set is called with "sLandingUrl".
		/// </summary>
		private string _sLandingNextUrl = "";
		public string sLandingUrl
		{
			get
			{
				return this._sLandingNextUrl;
			}
			set
			{
                base.Set<string>("sLandingUrl", ref this._sLandingNextUrl, value);
			}
		}
		public int iTemplateId { get; set; }
		public long lElementId { get; set; }

		public EAdLandingType TrBoxLandingType { get; set; }

		/// <summary>
		/// Plain setter without Set; ReportTrack copies the value into PlayInfo.CurrentProgress.
		/// </summary>
		private int _iCurrentProgress = 300;
		public int iCurrentProgress
		{
			get
			{
				return this._iCurrentProgress;
			}
			set
			{
				this._iCurrentProgress = value;
			}
		}

		/// <summary>
		/// Plain setter without Set; ReportTrack copies the value into PlayInfo.PlayProgress.
		/// </summary>
		public int iPlayProgress
		{
			get
			{
				return this._iPlayProgress;
			}
			set
			{
				this._iPlayProgress = value;
			}
		}
		private int _iPlayProgress = 0;

		public Dictionary<int, int> vFirstPlayReportTime
		{
			get
			{
				return this._vFirstPlayReportTime;
			}
			set
			{
                base.Set<Dictionary<int, int>>("vFirstPlayReportTime", ref this._vFirstPlayReportTime, value);
			}
		}
		private Dictionary<int, int> _vFirstPlayReportTime;
		private TreasureBoxRewardType _eAwardSuccess = TreasureBoxRewardType.InfoReceiving;
		public TreasureBoxRewardType eAwardSuccess
		{
			get
			{
				return this._eAwardSuccess;
			}
			set
			{
                base.Set<TreasureBoxRewardType>("eAwardSuccess", ref this._eAwardSuccess, value);
			}
		}
		private bool _bLucky = false;
		public bool bLucky
		{
			get
			{
				return this._bLucky;
			}
			set
			{
                base.Set<bool>("bLucky", ref this._bLucky, value);
			}
		}
		private Dictionary<string, string> _mExArgs;
		public Dictionary<string, string> mExArgs
		{
			get
			{
				return this._mExArgs;
			}
			set
			{
                base.Set<Dictionary<string, string>>("mExArgs", ref this._mExArgs, value);
			}
		}

        private string _sActionTxt = "";
		public string sActionTxt
		{
			get
			{
				return this._sActionTxt;
			}
			set
			{
                base.Set<string>("sActionTxt", ref this._sActionTxt, value);
			}
		}

		/// <summary>
		/// Copied unchanged into each ReportTrack notice as PlayAmsJson.
		/// </summary>
		public string sPlayAmsJson { get; set; } = "";

		public int iBf { get; set; } = 1;
		private string _sRetainAgainUrl = "";

		public string sRetainAgainUrl
		{
			get
			{
				return this._sRetainAgainUrl;
			}
			set
			{
                base.Set<string>("sRetainAgainUrl", ref this._sRetainAgainUrl, value);
			}
		}

		/// <summary>
		/// Set independently of sRetainAgainUrl; unlike bAwardDesc, nothing in this class derives
		/// it from the URL text.
		/// </summary>
		private bool _bRetainAgainUrl = false;
		public bool bRetainAgainUrl
		{
			get
			{
				return this._bRetainAgainUrl;
			}
			set
			{
                base.Set<bool>("bRetainAgainUrl", ref this._bRetainAgainUrl, value);
			}
		}


        private string _sRetainUrl = "";
		public string sRetainUrl
		{
			get
			{
				return this._sRetainUrl;
			}
			set
			{
                base.Set<string>("sRetainUrl", ref this._sRetainUrl, value);
			}
		}
		/// <summary>
		/// Likewise independent of sRetainUrl; assigning the URL leaves this flag as it was.
		/// </summary>
		public bool bRetainUrl
		{
			get
			{
				return this._bRetainUrl;
			}
			set
			{
				base.Set<bool>("bRetainUrl", ref this._bRetainUrl, value);
			}
		}
		private bool _bRetainUrl = false;
		public int iBt { get; set; } = 0;
        /// <summary>
        /// Assigning this property does not touch iQRBrandMaxWidth; only iThisLocalType triggers
        /// SetQRBrandMaxWidth.
        /// </summary>
        public MediaAdvLocalType iLocalType
		{
			get
			{
				return this._iLocalType;
			}
			set
			{
				base.Set<MediaAdvLocalType>("iLocalType", ref this._iLocalType, value);
			}
		}

		private MediaAdvLocalType _iLocalType = MediaAdvLocalType.Normal;
		public BitmapImage QRImage
		{
			get
			{
				return this._QRImage;
			}
			set
			{
                base.Set<BitmapImage>("QRImage", ref this._QRImage, value);
			}
		}

		/// <summary>
		/// Starts with the same text as sThisQRCodeTips; the two are assigned separately
		/// afterwards.
		/// </summary>
		private string _sQRCodeTips = "扫码了解详情";
		public string sQRCodeTips
		{
			get
			{
				return this._sQRCodeTips;
			}
			set
			{
                base.Set<string>("sQRCodeTips", ref this._sQRCodeTips, value);
			}
		}

		private BitmapImage _QRImage = null;


        private bool _bShowQRCode = false;
		public bool bShowQRCode
		{
			get
			{
				return this._bShowQRCode;
			}
			set
			{
                base.Set<bool>("bShowQRCode", ref this._bShowQRCode, value);
			}
		}

		/// <summary>
		/// Starts at 93; SetQRBrandMaxWidth overwrites it on every iThisLocalType assignment, so
		/// until the first one it keeps this initial value whatever the local type.
		/// </summary>
		public int _iQRBrandMaxWidth = 93;
		public int iQRBrandMaxWidth
		{
			get
			{
				return this._iQRBrandMaxWidth;
			}
			set
			{
                base.Set<int>("iQRBrandMaxWidth", ref this._iQRBrandMaxWidth, value);
			}
		}

		/// <summary>
		/// Chooses 93 when iThisLocalType is QR_ClickScan and 113 for any other type, so Normal
		/// gives 113. It writes through the property, so the change goes through Set like any other
		/// assignment.
		/// </summary>
		private void SetQRBrandMaxWidth()
		{
			if (this.iThisLocalType == MediaAdvLocalType.QR_ClickScan)
			{
				this.iQRBrandMaxWidth = 93;
				return;
			}
			this.iQRBrandMaxWidth = 113;
		}

		/// <summary>
		/// AdvertiseLanding and ReportTrack read the This-prefixed members from here on; apart from
		/// sId, neither method reads the unprefixed counterparts declared above.
		/// </summary>
		public EAdLandingType ThisTrBoxLandingType { get; set; }

		public int iThisRound { get; set; } = -1;

		public int iThisInteractionType { get; set; } = -1;

		public int ThisTemplateId { get; set; }

		public long ThisElementId { get; set; }

		public string sThisLandingUrl { get; set; } = "";

		public string sThisSe { get; set; } = "";

		private string _sThisIconUrl = "";
		public string sThisIconUrl
		{
			get
			{
				return this._sThisIconUrl;
			}
			set
			{
                base.Set<string>("sThisIconUrl", ref this._sThisIconUrl, value);
			}
		}
		private string _sThisBrand = "";
		public string sThisBrand
		{
			get
			{
				return this._sThisBrand;
			}
			set
			{
                base.Set<string>("sThisBrand", ref this._sThisBrand, value);
			}
		}
		private string _sThisTitle = "";
		public string sThisTitle
		{
			get
			{
				return this._sThisTitle;
			}
			set
			{
                base.Set<string>("sThisTitle", ref this._sThisTitle, value);
			}
		}
		private string _sThisActionTxt = "";
		public string sThisActionTxt
		{
			get
			{
				return this._sThisActionTxt;
			}
			set
			{

                base.Set<string>("sThisActionTxt", ref this._sThisActionTxt, value);
			}
		}

		private string _sThisAwardDesc = "";
		public string sThisAwardDesc
		{
			get
			{
				return this._sThisAwardDesc;
			}
			set
			{
                base.Set<string>("sThisAwardDesc", ref this._sThisAwardDesc, value);
			}
		}
		private BitmapImage _ThisQRImage;
		public BitmapImage ThisQRImage
		{
			get
			{
				return this._ThisQRImage;
			}
			set
			{
                base.Set<BitmapImage>("ThisQRImage", ref this._ThisQRImage, value);
			}
		}
		private string _sThisQRCodeTips = "扫码了解详情";
		public string sThisQRCodeTips
		{
			get
			{
				return this._sThisQRCodeTips;
			}
			set
			{
                base.Set<string>("sThisQRCodeTips", ref this._sThisQRCodeTips, value);
			}
		}

		private MediaAdvLocalType _iThisLocalType = MediaAdvLocalType.Normal;

		public MediaAdvLocalType iThisLocalType
		{
			get
			{
				return this._iThisLocalType;
			}
			// Set runs first so that SetQRBrandMaxWidth sees the new type; the width is recomputed
			// on every assignment, even an unchanged one.
			set
			{
				base.Set<MediaAdvLocalType>("iThisLocalType", ref this._iThisLocalType, value);
				this.SetQRBrandMaxWidth();
			}
		}

		private string _sThisImageUrl = "";
		public string sThisImageUrl
		{
			get
			{
				return this._sThisImageUrl;
			}
			set
			{
                base.Set<string>("sThisImageUrl", ref this._sThisImageUrl, value);
			}
		}

		private bool _bRequesting = false;
		public bool bRequesting
		{
			get
			{
				return this._bRequesting;
			}
			set
			{
				base.Set<bool>("bRequesting", ref this._bRequesting, value);
			}
		}

		private bool _bDownloadingAdv = false;
		public bool bDownloadingAdv
		{
			get
			{
				return this._bDownloadingAdv;
			}
			set
			{
				base.Set<bool>("bDownloadingAdv", ref this._bDownloadingAdv, value);
			}
		}

		private int _iWndMode = 0;
		public int iWndMode
		{
			get
			{
				return this._iWndMode;
			}
			set
			{
				base.Set<int>("iWndMode", ref this._iWndMode, value);
			}
		}

		/// <summary>
		/// Sends a landing message only when sThisLandingUrl has non-whitespace characters; a null,
		/// empty or blank URL sends and logs nothing. The id comes from sId, while the URL and
		/// landing type come from the This fields. ShowType is 5, the same value ReportTrack sends.
		/// Any exception from building, sending or the info log is caught and logged instead of
		/// reaching the caller.
		/// </summary>
		public void AdvertiseLanding()
		{
			try
			{
				if (!string.IsNullOrWhiteSpace(this.sThisLandingUrl))
				{
					AdvertiseLandingMsg value = new AdvertiseLandingMsg
					{
						AdvertiseId = this.sId,
						LandingUrl = this.sThisLandingUrl,
						LandingType = this.ThisTrBoxLandingType,
						ShowType = 5
					};
					// Uses the same advertise-video pack type as ReportTrack and
					// OpenLiveRoomSound.
					AppletClient.Instance.SendToServer(value, PrimaryPackType.kSecPackTypeAdvertiseVideo);
					LogHelper.LogInfo("视频激励商业广告信息：post trbox landing msg, url=" + this.sThisLandingUrl);
				}
			}
			catch (Exception value2)
			{
				LogHelper.LogError("视频激励商业广告信息：" + value2.ToString());
			}
		}

        /// <summary>
        /// ReportTrack sends this value in the notice's TraceId field.
        /// </summary>
        public string sThisTaskId { get; set; } = "";
		public string sThisId { get; set; } = "";

		public string sThisTraceId { get; set; } = "";

		/// <summary>
		/// Sends one tracking event for the current ad to the host with the current play state;
		/// bMeIsThirdReport and bMeIsZenterixReport are passed through as given, and hs may be
		/// null.
		/// </summary>
		public void ReportTrack(ETrackType reportType, bool bMeIsThirdReport = true, NewHsReportInfo hs = null, bool bMeIsZenterixReport = true)
		{
			AdvertiseTrackNotice treasureBoxTrackNotice = new AdvertiseTrackNotice();
			// The enum goes out as its underlying integer value.
			treasureBoxTrackNotice.TrackType = (int)reportType;
			treasureBoxTrackNotice.ShowType = 5;
            treasureBoxTrackNotice.LandingUrl = this.sThisLandingUrl;
            treasureBoxTrackNotice.Se = this.sThisSe;
            treasureBoxTrackNotice.Id = this.sThisId;
            treasureBoxTrackNotice.LandingType = this.ThisTrBoxLandingType;
			PlayInfo playInfo = new PlayInfo();
			playInfo.CurrentProgress = this.iCurrentProgress;
			// Voice is 1 when not muted and 0 when muted; for example, bVolumeMute false gives
			// Voice 1.
			playInfo.Voice = ((!this.bVolumeMute) ? 1 : 0);
			playInfo.PlayProgress = this.iPlayProgress;
			playInfo.Frame = 1;
			treasureBoxTrackNotice.AdPlayInfo = playInfo;
			// For any other track type, or a Close before bCountDownFinish is true, CloseNeedEnv
			// keeps the notice's default.
			if (reportType == ETrackType.Close && this.bCountDownFinish)
			{
                treasureBoxTrackNotice.CloseNeedEnv = true;
			}
			treasureBoxTrackNotice.PlayAmsJson = this.sPlayAmsJson;
			treasureBoxTrackNotice.IsThirdReport = bMeIsThirdReport;
            treasureBoxTrackNotice.TraceId = this.sThisTaskId;
            treasureBoxTrackNotice.TemplateId = this.ThisTemplateId;
            treasureBoxTrackNotice.ElementId = this.ThisElementId;
			treasureBoxTrackNotice.NewAdHsReportInfo = hs;
			treasureBoxTrackNotice.IsZenterixReport = bMeIsZenterixReport;
			// Sends whatever was last stored in sAdenvReqUniqId, which starts as an empty string.
			treasureBoxTrackNotice.adenvReqUniqId = this.sAdenvReqUniqId;
			AppletClient.Instance.SendToServer(treasureBoxTrackNotice, PrimaryPackType.kSecPackTypeAdvertiseVideo);
		}

		/// <summary>
		/// Sends one OpenLiveRoomSoundMsg with bOpenSound set to true on the advertise-video pack
		/// type.
		/// </summary>
		public void OpenLiveRoomSound()
		{
            PrimaryProtocol primaryProtocol = new PrimaryProtocol();
			OpenLiveRoomSoundMsg value = new OpenLiveRoomSoundMsg
			{
				bOpenSound = true
			};
			AppletClient.Instance.SendToServer(value, PrimaryPackType.kSecPackTypeAdvertiseVideo);
		}

		public string sAdenvReqUniqId { get; set; } = "";
		/// <summary>
		/// dpiScale below has a plain setter that starts at 1.0 and does not call Set.
		/// </summary>
		private double _dpiScale = 1.0;
		private string _sTreasureBoxImage = "";
		public double dpiScale
		{
			get
			{
				return this._dpiScale;
			}
			set
			{
				this._dpiScale = value;
			}
		}

		/// <summary>
		/// The geometry backing fields are public; writing _iLeft, _iTop or the size fields
		/// directly skips Set.
		/// </summary>
		public int _iLeft = 0;
		public int iLeft
		{
			get
			{
				return this._iLeft;
			}
			set
			{
				base.Set<int>("iLeft", ref this._iLeft, value);
			}
		}

		public int _iTop = 0;
		public int iTop
		{
			get
			{
				return this._iTop;
			}
			set
			{
				base.Set<int>("iTop", ref this._iTop, value);
			}
		}
		public int _iVideoWidth = 0;
		public int iVideoWidth
		{
			get
			{
				return this._iVideoWidth;
			}
			set
			{
				base.Set<int>("iVideoWidth", ref this._iVideoWidth, value);
			}
		}
		public int _iVideoHeight = 0;
		public int iVideoHeight
		{
			get
			{
				return this._iVideoHeight;
			}
			set
			{
				base.Set<int>("iVideoHeight", ref this._iVideoHeight, value);
			}
		}
		/// <summary>
		/// The 654 by 368 defaults hold until a caller assigns iWidth and iHeight.
		/// </summary>
		public int _iWidth = 654;
		public int iWidth
		{
			get
			{
				return this._iWidth;
			}
			set
			{
				base.Set<int>("iWidth", ref this._iWidth, value);
			}
		}
		public int _iHeight = 368;
		public int iHeight
		{
			get
			{
				return this._iHeight;
			}
			set
			{
				base.Set<int>("iHeight", ref this._iHeight, value);
			}
		}
		private bool _bVideoPlayerVisible = false;
		public bool bVideoPlayerVisible
		{
			get
			{
				return this._bVideoPlayerVisible;
			}
			set
			{
                base.Set<bool>("bVideoPlayerVisible", ref this._bVideoPlayerVisible, value);
			}
		}
		/// <summary>
		/// Set independently of sTreasureBoxImage; assigning an image path does not change this
		/// flag.
		/// </summary>
		private bool _bTreasureBoxImage = false;
		public bool bTreasureBoxImage
		{
			get
			{
				return this._bTreasureBoxImage;
			}
			set
			{
				base.Set<bool>("bTreasureBoxImage", ref this._bTreasureBoxImage, value);
			}
		}
		public string sTreasureBoxImage
		{
			get
			{
				return this._sTreasureBoxImage;
			}
			set
			{
				base.Set<string>("sTreasureBoxImage", ref this._sTreasureBoxImage, value);
			}
		}
        /// <summary>
        /// A Lazy&lt;T&gt; built from only a factory uses ExecutionAndPublication mode, so
        /// concurrent first reads of Instance run the factory once and share one object.
        /// </summary>
        private static readonly Lazy<TreasureBoxViewModle> lazeVM = new Lazy<TreasureBoxViewModle>(delegate ()
        {
            return new TreasureBoxViewModle();
        });
    }
}
