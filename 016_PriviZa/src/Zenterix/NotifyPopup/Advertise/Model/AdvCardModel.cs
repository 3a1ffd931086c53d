/*
 * Holds the data and display state of one advertisement card, and sends its impression, close and
 * landing events. Most display properties go through Set from ViewModelBase so that bound views
 * are told of changes. Every outgoing message is put into a dictionary and handed to
 * AdvertiseVM.Instance.SetAdvertiseBusData. The QR image request uses the same dictionary to get
 * its answer back. When eAdPlatform is Zenterix360, Set360ReportInfo fills tAdvReportInfo360
 * before ReportTrack sends it. ResetReportTimer clears the countdown state between ads.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using BelvaTra.UI;
using PriviZa;
using PriviZa.Landing;
using PriviZa.Report;
using Zenterix.NotifyPopup.Advertise.ViewModel;
using Rsp = PriviZa.Rsp;

namespace Zenterix.NotifyPopup.Advertise.Model
{
    /// <summary>
    /// 广告
    /// </summary>
    public class AdvCardModel : ViewModelBase
    {
        public EAdvertiseType advertiseType { get; set; } = EAdvertiseType.None;

        public bool bPlaceholder { get; set; }

        public bool bPauseReport { get; set; }

        public bool bInit { get; set; }

        /// <summary>
        /// Starts at 30 and is only changed by outside callers.
        /// </summary>
        private int _iLastVideoDuration = 30;
        public int iLastVideoDuration
        {
            get { return _iLastVideoDuration; }
            set { Set(ref _iLastVideoDuration, value); }
        }

        /// <summary>
        /// 视频广告倒计时
        /// </summary>
        private int _iDuration;
        public int iDuration
        {
            get { return _iDuration; }
            set { Set(ref _iDuration, value); }
        }
        private bool _bCountDownFinish;
        public bool bCountDownFinish
        {
            get { return _bCountDownFinish; }
            set { Set(ref _bCountDownFinish, value); }
        }
        public const int _timeTick = 60;		//定时器步长
        public const int _preAllocateItemCount = 20;
        public const int _preAllocateImgCount = 10;
        public const int _preAllocateTxtCount = 10;

        private string _sTaskId = "";
        public string sTaskId
        {
            get { return _sTaskId; }
            set { Set(ref _sTaskId, value); }
        }

        public string sAdvUuid { get; set; } = "";

        public string sId { get; set; } = "";

        /// <summary>
        /// 系统过来的id
        /// </summary>
        public string sTraceId { get; set; } = "";

        private string _sBrand = "";
        public string sBrand
        {
            get { return _sBrand; }
            set { Set(ref _sBrand, value); }
        }
        private string _sTitle = "";
        public string sTitle
        {
            get { return _sTitle; }
            set { Set(ref _sTitle, value); }
        }
        private string _sIconUrl = "";
        public string sIconUrl
        {
            get { return _sIconUrl; }
            set { Set(ref _sIconUrl, value); }
        }
        /// <summary>
        /// 视频广告url
        /// </summary>
        private string _sVideoUrl = "";
        public string sVideoUrl
        {
            get { return _sVideoUrl; }
            set { Set(ref _sVideoUrl, value); }
        }

        private string _sImageUrl = "";
        /// <summary>
        /// 轮播图
        /// </summary>
        public string sImageUrl
        {
            get { return _sImageUrl; }
            set { Set(ref _sImageUrl, value); }
        }

        private string _sLandingUrl = "";
        public string sLandingUrl
        {
            get { return _sLandingUrl; }
            set { Set(ref _sLandingUrl, value); }
        }

        public int iTemplateId { get; set; }

        public long lElementId { get; set; }

        public EAdLandingType LandingType { get; set; }

        /// <summary>
        /// 当前倒计时
        /// </summary>
        private int _iCurrentProgress = 300;
        /// <summary>
        /// The setter writes the field directly and does not call Set, so bound views are not told
        /// of changes. CloseReport stores 200 here for a finished countdown and 300 for a manual
        /// close.
        /// </summary>
        public int iCurrentProgress
        {
            get { return _iCurrentProgress; }
            set { _iCurrentProgress = value; }
        }

        public int iProgressType { get; set; } = 300;// 200：自动倒计时结束  300：手动关闭

        private int _iPlayProgress;
        /// <summary>
        /// 播放队列播放时长 毫秒
        /// </summary>
        public int iPlayProgress
        {
            // Like iCurrentProgress, this skips change notification. ImpressionReport and
            // ResetReportTimer set it back to 0.
            get { return _iPlayProgress; }
            set { _iPlayProgress = value; }
        }

        /// <summary>
        /// ReportTrack copies this string onto every notice it sends. ImpressionReport clears it,
        /// so an impression always goes out with an empty value.
        /// </summary>
        public string sPlayAmsJson { get; set; } = "";

        public int iBf { get; set; } = 1;

        public string sGameid { get; set; } = "";

        private string _sActionTxt = "";
        public string sActionTxt
        {
            get { return _sActionTxt; }
            set { Set(ref _sActionTxt, value); }
        }
        /// <summary>
        /// 按钮样式
        /// </summary>
        public int iBt { get; set; }

        private double _dImageOpactiy = 1;
        public double dImageOpactiy
        {
            get => _dImageOpactiy;
            set { Set(ref _dImageOpactiy, value); }
        }
        /// <summary>
        /// 素材图
        /// </summary>
        private BitmapImage _CoverImage;
        public BitmapImage CoverImage
        {
            get { return _CoverImage; }
            set { Set(ref _CoverImage, value); }
        }
        /// <summary>
        /// 高斯模糊后的背景图
        /// </summary>
        private BitmapSource _GlurCoverImage = null;
        public BitmapSource GlurCoverImage
        {
            get { return _GlurCoverImage; }
            set { Set(ref _GlurCoverImage, value); }
        }

        private MediaAdvLocalType _iLocalType = MediaAdvLocalType.Normal;

        /// <summary>
        /// 本地类型
        /// </summary>
        public MediaAdvLocalType iLocalType
        {
            get { return _iLocalType; }
            set { Set(ref _iLocalType, value); }
        }

        private int _iShowRatio;
        /// <summary>
        /// 视频显示比例
        /// 1: 合适   2: 满屏
        /// </summary>
        public int iShowRatio
        {
            get { return _iShowRatio; }
            set { Set(ref _iShowRatio, value); }
        }

        /// <summary>
        /// 二维码视图
        /// </summary>
        private BitmapImage _QRImage;
        public BitmapImage QRImage
        {
            get { return _QRImage; }
            set { Set(ref _QRImage, value); }
        }

        private string _sQRCodeUrl = "";
        public string sQRCodeUrl
        {
            get => _sQRCodeUrl;
            set { Set(ref _sQRCodeUrl, value); }
        }

        private string _sQRCodeTips = "扫码了解详情";
        public string sQRCodeTips
        {
            get => _sQRCodeTips;
            set { Set(ref _sQRCodeTips, value); }
        }

        private bool _bHovered = false;
        public bool bHovered
        {
            get { return _bHovered; }
            set { Set(ref _bHovered, value); }
        }

        private bool _bShowQRCode = false;
        public bool bShowQRCode
        {
            get => _bShowQRCode;
            set
            {
                // Set runs first, so _bShowQRCode already holds the new value when the check below
                // reads it. A load starts only when the flag turns on, no image exists yet and a
                // URL is set. QRImage stays null until the task finishes, so setting the flag to
                // true again before then starts a second load.
                Set(ref _bShowQRCode, value);
                if (_bShowQRCode && QRImage == null && !string.IsNullOrEmpty(this.sQRCodeUrl))
                {
                    //加载QRImage
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // The dictionary works as both request and reply. The "GetQRCodeImage"
                            // key starts as null, and after the bus call its value is read back as
                            // the image. The requested pixel size is 180.
                            var data = new Dictionary<string, object>
                            {
                                {"GetQRCodeImage",null },
                                {"url",this.sQRCodeUrl },
                                {"pixel",180 }
                            };
                            AdvertiseVM.Instance.SetAdvertiseBusData(data);
                            if (data.ContainsKey("GetQRCodeImage"))
                            {
                                // This runs on a worker task, so the QRImage change notification
                                // is raised from that thread. If the value is not a BitmapImage,
                                // the "as" cast gives null and the card falls back to
                                // MediaAdvLocalType.Normal.
                                this.QRImage = data["GetQRCodeImage"] as BitmapImage;

                                if (this.QRImage == null)
                                {
                                    this.iLocalType = MediaAdvLocalType.Normal;
                                    LogHelper.AdvLogError(this.advertiseType.ToString(), $"下发二维码类型，但是二维码图片获取失败", 2);
                                }
                            }
                            else
                            {
                                LogHelper.AdvLogError(this.advertiseType.ToString(), $"GetQRCodeImage error", 2);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.AdvLogError(this.advertiseType.ToString(), ex.ToString(), 2);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 广告播放次数
        /// </summary>
        public int iAdvPlayCount { get; set; }
        /// <summary>
        /// 本次请求的流水号
        /// </summary>
        public int ListRequestId { get; set; }

        public static readonly int kWndShadowSize = 10;    //窗口阴影边缘Margin
        public Rsp.EAdvPlatform eAdPlatform { get; set; }

        /// <summary>
        /// Set360ReportInfo creates this object the first time it is needed and reuses it
        /// afterwards. ReportTrack attaches it to 360 notices, and AdvertiseLanding always sends
        /// it, even when it is still null.
        /// </summary>
        public AdvReportInfo tAdvReportInfo360 { get; set; }
        

        public double AdWidth { get; set; }

        public double AdHeight { get; set; }

        /// <summary>
        /// Starts as a 368 by 291 rectangle at the origin.
        /// </summary>
        private Rect _AdClip = new Rect(0, 0, 368, 291);
        public Rect AdClip
        {
            get => _AdClip;
            set { Set(ref _AdClip, value); }
        }
        
        public string sAdenvReqUniqId { get; set; } = "";

        /// <summary>
        /// The same FunnelTrack instance is passed by reference on every notice this card sends.
        /// </summary>
        public FunnelTrack FunnelTrackInfo { get; set; } = new FunnelTrack();

        public string sSlotCode { get; set; } = "";

        public int iSlotCnt { get; set; } = 1;

        public string sRecommendTraceId
        { 
            get;set;
        } = "";

        public AdvCardModel()
        {
           
        }

        
        /// <summary>
        /// 下个广告开始播放，前一个广告关闭报数
        /// </summary>
        public void ResetReportTimer()
        {
            // Clearing bCountDownFinish means the next Close notice goes out without CloseNeedEnv.
            // bInit is left as it is, so ImpressionReport will not fire again on this instance.
            bCountDownFinish = false;
            iProgressType = 300;
            iCurrentProgress = 300;
            iPlayProgress = 0;
        }

        /// <summary>
        /// 曝光上报
        /// </summary>
        public void ImpressionReport()
        {
            // Impressions fire once per instance. bInit is set before sending, and ReportTrack
            // catches its own errors, so a failed send is not retried.
            if (bInit)
            {
                return;
            }
            bInit = true;
            iPlayProgress = 0;
            sPlayAmsJson = "";

            var is360 = (eAdPlatform == Rsp.EAdvPlatform.Zenterix360);
            if (is360)
            {
		        var tActionInfo = default(VideoActionInfo);
                // Impressions carry only the card size. Click, dislike and close info are passed
                // as null, which overwrites any earlier click data in tAdvReportInfo360.
                Set360ReportInfo(AdWidth, AdHeight, null, tActionInfo, null, null);
            }

            // Impressions turn on the third-party flag, which close notices never do.
            ReportTrack(ETrackType.Impression, true, new NewHsReportInfo {AdStyle = "feedcard", AdClickArea = "", CloseType = ""}, true, is360);
        }

        /// <summary>
        /// 关闭上报
        /// Object 统计点击数据变化的控件
        /// clickDownTime 鼠标按下时间释放点击统计
        /// 倒数时间完成后调用关闭 timeFinish
        /// </summary>
        public void CloseReport(FrameworkElement o, long clickDownTime, bool timeFinish)
        {
            // Close notices are always sent with the third-party flag off.
            var isThirdReport = false;

            // The position is measured relative to o. This means o must be the element that
            // received the click, and it must not be null.
            var point = Mouse.GetPosition(o);//按下的点

            var hsInfo = new NewHsReportInfo
            {
                AdStyle = "feedcard",
                AdClickArea = "",
                CloseType = "close"
            };
            var clickUpTime = DateTimeOffset.Now.ToUnixTimeMilliseconds();//弹起的时间

            var is360 = (eAdPlatform == Rsp.EAdvPlatform.Zenterix360);
            if (is360)
            {
                var tActionInfo = default(VideoActionInfo);
                var width = AdWidth;
                var height = AdHeight;
                // When the element has no Tag, its rendered size replaces the stored ad size. For
                // example, an untagged 300x200 element is reported as 300x200 even if AdWidth is
                // 368.
                if (o.Tag == null)
                {
                    width = o.ActualWidth;
                    height = o.ActualHeight;
                }
               
                // The int casts truncate the coordinates, so 12.7 becomes 12. UpTime is read again
                // here, at the moment the info is built.
                Set360ReportInfo(width, height, new CommonClickInfo
                {
                    ClickX = (int)point.X,
                    ClickY = (int)point.Y,
                    DownTime = clickDownTime,
                    UpTime = DateTimeOffset.Now.ToUnixTimeMilliseconds()
                }, tActionInfo, null, null);
            }

            //progress为200时为正常倒计时达到Close。300时为手动关闭
            if (timeFinish)
            {
                iCurrentProgress = 200; 
            }
            else
            {
                iCurrentProgress = 300; 
            }

            ReportTrack(ETrackType.Close, isThirdReport, hsInfo, true, is360);
        }

        /// <summary>
        /// 落地页打开通知
        /// </summary>
        public void AdvertiseLanding()
        {
            try
            {
                // A null, empty or whitespace-only URL returns silently, with no message and no
                // log.
                if (string.IsNullOrWhiteSpace(sLandingUrl))
                    return;

                // ShowType is the numeric value of advertiseType.
                var landingMessage = new AdvertiseLandingMsg
                { 
                    AdvertiseId = sId,
                    LandingUrl = sLandingUrl,
                    LandingType = LandingType,
                    ShowType = (int)this.advertiseType,
                    SlotCode = this.sSlotCode,
                    ReportInfo = this.tAdvReportInfo360,
                    AdvUuid = sAdvUuid
                };

                var data = new Dictionary<string, object>
                {
                    { "PriviZa.Landing.AdvertiseLandingMsg", landingMessage }
                };

                AdvertiseVM.Instance.SetAdvertiseBusData(data);
                LogHelper.AdvLogInfo(this.advertiseType.ToString(), $"landing msg, url={this.sLandingUrl}");
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(this.advertiseType.ToString(), ex.ToString(), 2);
            }
        }

        /// <param name="reportType">曝光或关闭</param>
        /// <param name="bIsThirdReport">上报到第三方</param>
        /// <param name="bIs360Report">上报到360</param>
		public void ReportTrack(ETrackType reportType, bool bIsThirdReport, NewHsReportInfo hs = null, bool bIsZenterixReport = true, bool bIs360Report = false)
		{
			try
			{
				// The notice is copied from the card's current fields. AdPlayInfo is always sent
				// as null.
				var noticeMessage = new AdvertiseTrackNotice
				{
					TrackType = (int)reportType,
					ShowType = (int)this.advertiseType,
					LandingUrl = this.sLandingUrl,
					Id = sId,
					LandingType = this.LandingType,
					AdPlayInfo = null,

					IsThirdReport = bIsThirdReport,
					TraceId = sTraceId,
					TemplateId = iTemplateId,
					ElementId = lElementId,

					NewAdHsReportInfo = hs,
					IsZenterixReport = bIsZenterixReport,
                    slotCode = sSlotCode,
                    slotCnt = iSlotCnt,
                    adenvReqUniqId = sAdenvReqUniqId,
                    FunnelTrackInfo = FunnelTrackInfo
				};

                // CloseNeedEnv is set only for Close notices sent after the countdown has
                // finished.
                if (reportType == ETrackType.Close && bCountDownFinish)
                {
                    noticeMessage.CloseNeedEnv = true;
                }

                noticeMessage.PlayAmsJson = sPlayAmsJson;//前端自动关闭关键指标

                // The dictionary is created only when it is missing, so entries already on the
                // message are kept. The trace id is added only when it is non-empty, and it is
                // stored as UTF-8 bytes.
                if (noticeMessage.extra == null)
                {
                    noticeMessage.extra = new Dictionary<string, byte[]>();
                }
                if (!string.IsNullOrEmpty(sRecommendTraceId))
                {
                    noticeMessage.extra.Add("recom_traceid", Encoding.UTF8.GetBytes(sRecommendTraceId));
                }

                // For 360 notices the shared report info is attached. Only impressions are also
                // marked with IsPersonalReport.
                if (bIs360Report)
				{
					noticeMessage.ReportInfo = this.tAdvReportInfo360;
                    if (reportType == ETrackType.Impression)
                        noticeMessage.IsPersonalReport = true;
				}
                noticeMessage.AdvUuid = sAdvUuid;
                // The key is the notice's full type name written as a string.
                var data = new Dictionary<string, object>
				{
					{ "PriviZa.Report.AdvertiseTrackNotice", noticeMessage }
				};

				// Any exception is caught and logged, so callers never see a send failure.
				AdvertiseVM.Instance.SetAdvertiseBusData(data);
			}
			catch (Exception ex)
			{
                LogHelper.AdvLogError(this.advertiseType.ToString(), ex.ToString(), 2);
			}
		}

		//设置360上报信息
		public void Set360ReportInfo(double width, double height, CommonClickInfo tClick, VideoActionInfo tVideo, NegativeFeedbackInfo tNegative, AdvCloseInfo tClose)
		{
			try
			{
				// Every call overwrites all six fields, so passing null for a part clears whatever
				// that part held before.
				if (tAdvReportInfo360 == null)
				{
					tAdvReportInfo360 = new AdvReportInfo();
				}
				// The casts truncate, so a width of 368.9 is stored as 368.
				tAdvReportInfo360.AdWidth = (int)width;
				tAdvReportInfo360.AdHeight = (int)height;
				tAdvReportInfo360.CommonClick = tClick;
				tAdvReportInfo360.ActionInfo = tVideo;
				tAdvReportInfo360.DisLikeInfo = tNegative;
				tAdvReportInfo360.CloseInfo = tClose;
			}
			catch (Exception ex)
			{
                LogHelper.AdvLogError(this.advertiseType.ToString(), ex.ToString(), 2);
			}
		}

        /// <summary>
        /// Does the same work as the load in the bShowQRCode setter, but runs on the caller's
        /// thread and returns only once the bus call has finished.
        /// </summary>
        private void LoadQRImage()
        {
            try
            {
                var data = new Dictionary<string, object>
                {
                    {"GetQRCodeImage",null },
                    {"url",this.sQRCodeUrl },
                    {"pixel",180 }
                };
                AdvertiseVM.Instance.SetAdvertiseBusData(data);
                if (data.ContainsKey("GetQRCodeImage"))
                {
                    this.QRImage = data["GetQRCodeImage"] as BitmapImage;

                    if (this.QRImage == null)
                    {
                        this.iLocalType = MediaAdvLocalType.Normal;
                        LogHelper.AdvLogError(this.advertiseType.ToString(), $"下发二维码类型，但是二维码图片获取失败", 2);
                    }
                }
                else
                {
                    LogHelper.AdvLogError(this.advertiseType.ToString(), $"GetQRCodeImage error", 2);
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(this.advertiseType.ToString(), ex.ToString(), 2);
            }
        }
    }
}
