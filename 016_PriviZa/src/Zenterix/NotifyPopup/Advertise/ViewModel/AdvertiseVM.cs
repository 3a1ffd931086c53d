/*
 * Requests and shows an advertisement inside a notification popup, through a single shared view
 * model that talks to a separately loaded advertise plugin over a message bus. The first use of
 * Instance starts a background task that loads the plugin and registers a bus handler for the
 * popup response type. A caller stores the push notice with SetNotifyAdInfo, then calls
 * QueryAd_NotifyPopup, which stamps a trace id, serializes the request and hands it to the plugin.
 * The response comes back through OnInvokeBusRecv. If its trace id matches, it is copied into the
 * notice and a fresh AdvCardModel, the window is shown, and the image and its blur load
 * afterwards. A mouse-down and a mouse-up handler work as a pair to report a click and open the
 * landing page.
 */
using BelvaTra.Log;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using BelvaTra.Plugin;
using Zenterix.NotifyPopup.ViewModel;
using Zenterix.NotifyPopup.Advertise.ViewModel;
using System.Windows;
using System.Windows.Media.Imaging;
using BelvaTra.MsgBus;
using Zenterix.NotifyPopup.Advertise.Model;
using System.Windows.Media.Effects;
using System.Windows.Media;
using System.Windows.Input;

namespace Zenterix.NotifyPopup.Advertise.ViewModel
{
    public class AdvertiseVM : ViewModelBase
    {
        /// <summary>
        /// Bus endpoint registered in InitMsgBus; its vRegisters list and InvokeBusRecv callback
        /// decide which messages reach this class.
        /// </summary>
        MsgBusImpl msgBus = new MsgBusImpl();

        #region Singleton

        /// <summary>
        /// Lazy builds the one instance on the first read of Instance, so the private constructor,
        /// and with it the plugin load, runs at that moment.
        /// </summary>
        private static readonly Lazy<AdvertiseVM> lazyVM = new Lazy<AdvertiseVM>(() => new AdvertiseVM());

        public static AdvertiseVM Instance
        {
            get
            {
                return lazyVM.Value;
            }
        }

        /// <summary>
        /// Rewritten by every QueryAd_NotifyPopup call; OnNotifyPopupAdvRsp drops any response
        /// whose TraceId differs, so only the response to the latest request is shown.
        /// </summary>
        public string sAdvTraceId { get; set; } = "";

        public string sAdenvReqUniqIdTmp { get; set; } = "";

        private AdvertiseVM()
        {
            // Plugin load and bus registration run on a worker task, so the constructor returns
            // before they finish; until _advertisePlugin is assigned, SetAdvertiseBusData returns
            // false.
            Task.Factory.StartNew(() =>
            {
                if (_advertisePlugin == null)
                {
                    _advertisePlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                }

                InitMsgBus();
                return;
            });
        }

        /// <summary>
        /// Returns false without sending while the plugin is not loaded; otherwise passes the
        /// dictionary to the plugin and returns true whatever the plugin does with it.
        /// </summary>
        public bool SetAdvertiseBusData(Dictionary<string, object> cfg)
        {
            if (_advertisePlugin == null)
                return false;
            _advertisePlugin.SetBusData(cfg);

            return true;
        }

        /// <summary>
        /// P/Invoke declarations for the Windows INI profile readers used by GetDebugValue and
        /// GetDebugString.
        /// </summary>
        private class Win32
        {
            [DllImport("Kernel32.dll")]
            public static extern uint GetPrivateProfileInt(
                string section,
                string key,
                int def,
                string filePath
            );

            [DllImport("Kernel32.dll")]
            public static extern int GetPrivateProfileString(
                string section,
                string key,
                string def,
                Byte[] retVal,
                int size,
                string filePath
            );
        }

        /// <summary>
        /// Reads an integer key from the DebugOption section of a fixed file path; -9999 comes back
        /// both when the key or file is absent and when an exception is caught, so a caller cannot
        /// tell these cases apart.
        /// </summary>
        public int GetDebugValue(string optionName)
        {
            try {
                return (int)Win32.GetPrivateProfileInt("DebugOption"  //“节点名“--INI 文件中放置变量名和值的节点的名称  
            , optionName  //”键名称“--INI文件中变量名称  
            , -9999   //"返回的默认值"-如果变量的名称在制定节点中没有发现，返回的默认内容  
            , "C:\\huyatest1111.test");//”文件的路径名称”--完整的INI文件名  
            } catch (Exception ex) {
                LogUtils.Error("Advertise", string.Format("exception=>{0}", ex), 2);
            }
            return -9999;
        }

        public string GetDebugString(string optionName)
        {
            try {
                // The API copies at most buf.Length bytes including the terminator, so longer
                // values arrive truncated.
                Byte[] buf = new Byte[255];
                int retLenth = Win32.GetPrivateProfileString("DebugOption"  //“节点名“--INI 文件中放置变量名和值的节点的名称  
            , optionName  //”键名称“--INI文件中变量名称  
            , "-9999"   //"返回的默认值"-如果变量的名称在制定节点中没有发现，返回的默认内容  
            , buf
            , buf.Length
            , "C:\\huyatest1111.test");//”文件的路径名称”--完整的INI文件名  
                // Decodes only the returned length, leaving out the trailing zero bytes of the
                // 255-byte buffer; a missing key yields the default text "-9999".
                return Encoding.UTF8.GetString(buf, 0, retLenth);
            } catch (Exception ex) {
                LogUtils.Error("Advertise", string.Format("exception=>{0}", ex), 2);
            }
            return "-9999";
        }

        /// <summary>
        /// Incremented once per SetAdvCardInfo call and never reset in this class.
        /// </summary>
        public int iAdvCardNum { get; set; } = 0;
        public AdvCardModel model { get { return _model; } }

        /// <summary>
        /// The stored notice is later overwritten with ad content; QueryAd_NotifyPopup sends
        /// nothing while it is null.
        /// </summary>
        public void SetNotifyAdInfo(AdNoiceInfo v)
        {
            _adNoiceInfo = v;
        }

        public void QueryAd_NotifyPopup(PriviZa.Req.NotifyPopupReq req)
        {
            try
            {
                if (_adNoiceInfo == null)
                {
                    LogHelper.LogInfo("没有_adNoiceInfo，不请求广告");
                    return;
                }

                // Millisecond-resolution local timestamp used as the trace id, so two requests
                // made in the same millisecond would share one id.
                sAdvTraceId = DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss:fff") ?? "";

                PriviZa.AdvReqBusData data = new PriviZa.AdvReqBusData();
                req.TraceId = sAdvTraceId;
                data.MsgBusName = req.GetType().ToString();
                // The request is serialized to bytes and travels with its full type name as
                // MsgBusName, wrapped under the key "PriviZa.AdvReqBusData".
                data.vData = Wup.WupHelper.RespToBytes(req).ToList();
                Dictionary<string, object> cfg = new Dictionary<string, object> { { "PriviZa.AdvReqBusData", data } };
                // The bool result is ignored, so if the plugin has not loaded yet the request is
                // not sent and nothing here retries it.
                Instance.SetAdvertiseBusData(cfg);
                return;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.BigCard.ToString(), ex.ToString());
                return;
            }
        }

        // 大图图片下载
        private async void LoadImageAsync(AdvCardModel resItem, PriviZa.EAdvertiseType type, bool bCache)
        {
            // Only LivePageCardReq maps to "livepage"; every other type, including NotifyPopup,
            // downloads under "homepage".
            string businessName = "homepage";
            if (type == PriviZa.EAdvertiseType.LivePageCardReq)
            { businessName = "livepage"; }
            var uri = resItem.sImageUrl;

            try
            {
                var imagesize = new ImageFunc.DownLoadImageInfo()
                {
                    Url = uri,
                    BusinessName = businessName,
                    SaveMemory = bCache,
                    SaveFile = true
                };

                // Exactly one target dimension is set per ratio, at 1.5 times the padded card
                // size; for Ratio_308To95, AdHeight is 291 plus twice kWndShadowSize, so
                // ImageHeight is (int)((291 + 2 * kWndShadowSize) * 1.5). Other ratios leave both
                // sizes unset.
                if (resItem.iShowRatio == (int)PriviZa.AdImageMaterialShowRatio.Ratio_308To95)
                {
                    imagesize.ImageHeight = (int)(resItem.AdHeight * 1.5);
                }
                else if (resItem.iShowRatio == (int)PriviZa.AdImageMaterialShowRatio.Ratio_95To308)
                {
                    imagesize.ImageWidth = (int)(resItem.AdWidth * 1.5);
                }
                else if (resItem.iShowRatio == (int)PriviZa.AdImageMaterialShowRatio.Ratio_95To95)
                {
                    imagesize.ImageWidth = (int)(resItem.AdHeight * 1.5);
                }

                // Because the method is async void, SetAdvCardInfo does not wait for this
                // download; a failure here lands only in the catch below.
                resItem.CoverImage = await ImageFunc.GetIconImageAsync(imagesize);
                // A blurred backdrop is built only for the 308To95 and 95To95 ratios; every other
                // ratio clears GlurCoverImage.
                if (resItem.iShowRatio == (int)PriviZa.AdImageMaterialShowRatio.Ratio_308To95 ||
                    resItem.iShowRatio == (int)PriviZa.AdImageMaterialShowRatio.Ratio_95To95)
                {
                    GetGlurImage(resItem);
                }
                else
                {
                    resItem.GlurCoverImage = null;
                }
                return;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(type.ToString(), "图片下载失败,Url=" + uri + ", ex=" + ex.ToString());
                return;
            }
        }

        #region 弹框样式的渲染接口

        public void OnNotifyPopupAdvRsp(PriviZa.Rsp.AdvertiseNotifyPopupMsg info)
        {
            try
            {
                // An empty response or one without an image URL reports the push as divested with
                // a reason text, when a notice exists, and shows no popup.
                if (info == null || info.AdvInfo == null || string.IsNullOrEmpty(info.AdvInfo.ImageUrl))
                {
                    if (_adNoiceInfo != null)
                    {
                        AdViewModel.Instance.ReportDivestPush(
                            _adNoiceInfo.pushId,
                            _adNoiceInfo.noticeType,
                            _adNoiceInfo.title,
                            _adNoiceInfo.alert,
                            _adNoiceInfo.action,
                            "广告请求为空，丢弃弹窗",
                            _adNoiceInfo.sPcPushType,
                            _adNoiceInfo.sPcPushSubType,
                            _adNoiceInfo.bForceShow,
                            _adNoiceInfo.bShowInLiveRoom,
                            "");
                    }
                    LogHelper.AdvLogError(PriviZa.EAdvertiseType.NotifyPopup.ToString(), "广告返回为空，不显示弹窗");
                    return;
                }

                // Mismatched trace id means the response belongs to an earlier request, so it is
                // reported and dropped the same way.
                if (Instance.sAdvTraceId != info.TraceId)
                {
                    if (_adNoiceInfo != null)
                    {
                        AdViewModel.Instance.ReportDivestPush(
                            _adNoiceInfo.pushId,
                            _adNoiceInfo.noticeType,
                            _adNoiceInfo.title,
                            _adNoiceInfo.alert,
                            _adNoiceInfo.action,
                            "广告TraceId不同，丢弃弹窗",
                            _adNoiceInfo.sPcPushType,
                            _adNoiceInfo.sPcPushSubType,
                            _adNoiceInfo.bForceShow,
                            _adNoiceInfo.bShowInLiveRoom,
                            "");
                    }
                    LogHelper.AdvLogError(PriviZa.EAdvertiseType.NotifyPopup.ToString(), "traceid不同, sAdvTraceid=" + Instance.sAdvTraceId + ", info.TraceId=" + info.TraceId);
                    return;
                }

                // Replaces the notice's title, alert, action and image with the ad's brand, title,
                // landing URL and image before the window is shown with it.
                _adNoiceInfo.title = info.AdvInfo.Brand;
                _adNoiceInfo.alert = info.AdvInfo.Title;
                _adNoiceInfo.action = info.AdvInfo.LandingUrl;
                _adNoiceInfo.imageUrl = info.AdvInfo.ImageUrl;
                // Each accepted response replaces the model exposed by the model property; its
                // image download starts inside SetAdvCardInfo, before the window is opened.
                _model = new AdvCardModel();
                SetAdvCardInfo(_model, info.AdvInfo, info.AdvVideoInfo, info.QrCodeInfo, PriviZa.EAdvertiseType.NotifyPopup);

                AdViewModel.Instance.ShowAdvertiseWindow(_adNoiceInfo);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(PriviZa.EAdvertiseType.HomePageCardReq.ToString(), ex.ToString());
                return;
            }
        }

        #endregion

        /// <summary>
        /// Copies the response fields onto the card, applies a fixed 368 by 291 layout with shadow
        /// padding, starts the image load and logs the result.
        /// </summary>
        private void SetAdvCardInfo(AdvCardModel resItem, 
            PriviZa.Rsp.AdvertiseInfo AdvInfo, 
            PriviZa.Rsp.AdvertiseVideoInfo AdvVideoInfo,
            PriviZa.Rsp.AdvertiseQrCodeInfo QrCodeInfo, 
            PriviZa.EAdvertiseType type)
        {
            resItem.advertiseType = type;
            resItem.sAdenvReqUniqId = AdvInfo.AdEnvReqUniqId;
            resItem.sSlotCode = AdvInfo.SlotCode;
            resItem.iSlotCnt = AdvInfo.SlotCnt;

            resItem.sVideoUrl = AdvVideoInfo.VideoUrl;
            resItem.sImageUrl = AdvInfo.ImageUrl;
            resItem.sIconUrl = AdvInfo.IconUrl;
            resItem.sId = AdvInfo.Id;
            resItem.sAdvUuid = AdvInfo.AdvUuid;
            resItem.sTitle = AdvInfo.Title;
            resItem.sLandingUrl = AdvInfo.LandingUrl;
            resItem.LandingType = AdvInfo.LandingType;
            resItem.eAdPlatform = (PriviZa.Rsp.EAdvPlatform)AdvInfo.AdPlatform;
            resItem.sBrand = AdvInfo.Brand;
            resItem.sTraceId = AdvInfo.TraceId;
            resItem.iTemplateId = AdvInfo.TemplateId;
            resItem.lElementId = AdvInfo.ElementId;
            resItem.sActionTxt = AdvInfo.ActionTxt;
            // An empty action text falls back to a fixed default label.
            if (string.IsNullOrEmpty(resItem.sActionTxt))
            {
                resItem.sActionTxt = "立即查看";
            }

            // Integer division turns milliseconds into whole seconds, for example 15500 becomes
            // 15.
            resItem.iDuration = AdvVideoInfo.VideoDuration / 1000;
            iAdvCardNum++;

            resItem.QRImage = null;
            // Sets the QR tips text to a non-empty value, so the condition below is always true
            // and the QR log line is written for every card.
            resItem.sQRCodeTips = "扫码了解详情";
            resItem.iLocalType = PriviZa.MediaAdvLocalType.Normal;

            resItem.iShowRatio = (int)AdvInfo.ImageMaterialShowRatio;
            int tmpWidth = 368;
            int tmpHeight = 291;
            int kWndShadowSize = AdvCardModel.kWndShadowSize;
            // Each side grows by a shadow on both edges: AdHeight is 291 + 2 * kWndShadowSize and
            // AdWidth is 368 + 2 * kWndShadowSize, while AdClip stays the unpadded 368 by 291
            // rectangle at the origin.
            resItem.AdHeight = (int)(((int)tmpHeight) + kWndShadowSize * 2);
            resItem.AdWidth = (int)(((int)tmpWidth) + kWndShadowSize * 2);
            resItem.AdClip = new Rect(0, 0, tmpWidth, tmpHeight);

            // Not awaited; the card is logged and returned with CoverImage still pending.
            LoadImageAsync(resItem, type, false);

            LogHelper.AdvLogInfo(type.ToString(), "Id：" + resItem.sId + ", AdenvId:" + resItem.sAdenvReqUniqId
                            + ", LandingUrl：" + resItem.sLandingUrl + ", Brand：" + resItem.sBrand
                            + ", Title:" + resItem.sTitle + ", ActionTxt：" + resItem.sActionTxt + ", "
                            + $"iShowRatio:{ resItem.iShowRatio}, VideoUrl:{resItem.sVideoUrl}, "
                            + $"ImageUrl:{resItem.sImageUrl}, Duration:{resItem.iDuration}");

            if (!string.IsNullOrEmpty(resItem.sQRCodeTips) || !string.IsNullOrEmpty(resItem.sQRCodeUrl))
            {
                LogHelper.AdvLogInfo(type.ToString(), "点扫一体类型广告。" + $"Mode:{resItem.iLocalType}，Tips:{resItem.sQRCodeTips}，Url:{resItem.sQRCodeUrl}");
            }
        }

        /// <summary>
        /// Blurs the downloaded cover with radius 50 at zoom 1.0 and stores the result; as async
        /// void, the caller does not wait for it.
        /// </summary>
        private async void GetGlurImage(AdvCardModel resItem)
        {
            var adkColoIamge = await GenerateBlurImageAsync2(resItem.CoverImage, 50, 1.0);
            resItem.GlurCoverImage = adkColoIamge;
            return;
        }

        public async Task<BitmapSource> GenerateBlurImageAsync2(BitmapSource sourceImage, double blurRadius, double zoom = 1.0)
        {
            // Runs the rendering on a thread pool thread; the frozen bitmap it returns can be used
            // from the UI thread afterwards.
            return await Task.Run(() =>
            {
                RenderTargetBitmap img = null;
                try
                {
                    BlurEffect blurEffect = new BlurEffect()
                    {
                        Radius = blurRadius,
                        KernelType = KernelType.Gaussian,
                        RenderingBias = RenderingBias.Quality
                    };
                    DrawingVisual dv = new DrawingVisual();

                    using (DrawingContext context = dv.RenderOpen())
                    {
                        // The image is drawn at its device-independent size scaled by zoom, so the
                        // blur covers the whole scaled picture.
                        context.DrawImage(sourceImage, new Rect(0, 0, sourceImage.Width * zoom, sourceImage.Height * zoom));
              
                    }//必须释放DrawingContext才能应用模糊效果
                    dv.Effect = blurEffect;
                    dv.Opacity = 1;

                    // The target is sized in pixels scaled by zoom and keeps the source DPI;
                    // Freeze makes the bitmap readable from other threads.
                    img = new RenderTargetBitmap((int)(sourceImage.PixelWidth * zoom), (int)(sourceImage.PixelHeight * zoom), sourceImage.DpiX, sourceImage.DpiY, PixelFormats.Default);
                    img.Render(dv);
                    img.Freeze();
                }
                catch { }

                // At zoom 1 the blurred bitmap is returned as is, which is null if the block above
                // threw.
                if (zoom == 1)
                {
                    return img;
                }

                // For other zooms the blurred bitmap is stretched back to the source's
                // device-independent size at 96 DPI; zoom 0.5 on a 200 by 100 source at 96 DPI
                // blurs at 100 by 50 pixels, then scales up to 200 by 100.
                int imgWidth = (int)sourceImage.Width;
                int imgHeight = (int)sourceImage.Height;

                try
                {
                    RenderTargetBitmap result = new RenderTargetBitmap(imgWidth, imgHeight, 96, 96, PixelFormats.Default);
                    // If blurring failed, an empty frozen bitmap of the target size is returned
                    // instead of null.
                    if (img != null)
                    {
                        DrawingVisual dv = new DrawingVisual();
                        using (DrawingContext context = dv.RenderOpen())
                        {
                            RenderOptions.SetBitmapScalingMode(dv, BitmapScalingMode.HighQuality);
                            context.DrawImage(img, new Rect(0, 0, imgWidth, imgHeight));
                        }

                        result.Render(dv);
                    }
                    result.Freeze();
                    return result;
                }
                catch { }
                return null;
            });
        }

        /// <summary>
        /// Records the press time and arms the flag; the button-up handler acts only when this flag
        /// is set, so a release that began elsewhere is ignored.
        /// </summary>
        public void JumpToUrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _lJumpMouseLeftDownTime = DateTimeOffset.Now.ToUnixTimeMilliseconds();
            _bJumpMouseLeftDown = true;
        }

        public void JumpToUrl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A sender that is not a FrameworkElement carrying an AdvCardModel returns here,
            // before the try, so the finally does not run and the flag stays set.
            var FElement = sender as FrameworkElement;            
            if (FElement == null) return;

            var model = FElement.DataContext as AdvCardModel;
            if (model == null) return;
            try
            {
                //扫描码广告及无跳转地址的广告，不做处理
                if (model.iLocalType == PriviZa.MediaAdvLocalType.QR_Scan ||
                    string.IsNullOrEmpty(model.sLandingUrl))
                {
                    return;
                }

                // 如果不是鼠标从广告落下，触发的跳转行为，则不做响应
                if (!_bJumpMouseLeftDown)
                {
                    return;
                }

                // Marking the event handled stops the routed mouse-up from bubbling to parent
                // elements.
                if (e != null)
                {
                    e.Handled = true;
                }

                if (string.IsNullOrEmpty(model.sLandingUrl)) return;  //只有图没有地址的无动作，跳过处理

                //清空填充值，避免重复跳转时声明信息上层的问题。
                model.sPlayAmsJson = "";

                // Only cards from the Zenterix360 platform get click coordinates, element size and
                // down/up timestamps attached before reporting; actionData stays null.
                bool b360 = model.eAdPlatform == PriviZa.Rsp.EAdvPlatform.Zenterix360;
                if (b360)
                {
                    PriviZa.Report.VideoActionInfo actionData = null;

                    // Position is relative to the clicked element; with no event args the current
                    // mouse position is used instead.
                    var offset = (e == null) ? Mouse.GetPosition(FElement) : e.GetPosition(FElement);
                    var posx = offset.X;
                    var posy = offset.Y;
                    model.Set360ReportInfo(FElement.ActualWidth,
                                           FElement.ActualHeight,
                                           new PriviZa.Report.CommonClickInfo { ClickX = (int)posx, ClickY = (int)posy, DownTime = _lJumpMouseLeftDownTime, UpTime = DateTimeOffset.Now.ToUnixTimeMilliseconds() },
                                           actionData,
                                           null,
                                           null);
                }

                string areaStr = "";
                areaStr = model.sActionTxt;
                // The click area is the action text when the sender's type name contains "Button"
                // or "EpcBtn", and "body" for any other element.
                if (!sender.GetType().ToString().Contains("Button") && !sender.GetType().ToString().Contains("EpcBtn"))
                {
                    areaStr = "body";
                }
                // 埋点上报
                var addWebhsInfo = new PriviZa.Report.NewHsReportInfo { AdStyle = "feedcard", AdClickArea = areaStr, CloseType = "" };
                // The click is reported before the landing page is opened.
                model.ReportTrack(PriviZa.ETrackType.Click,
                                  true,
                                  addWebhsInfo,
                                  true,
                                  b360);

                model.AdvertiseLanding();
                return;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(model.advertiseType.ToString(), ex.ToString());
            }
            finally
            {
                // Clearing the flag in finally covers the returns inside the try too, so each
                // press can trigger at most one landing.
                _bJumpMouseLeftDown = false;
            }
        }

        #endregion

        private BelvaTra.Plugin.Interface.IModulePlugin _advertisePlugin;
        AdvCardModel _model = null;
        AdNoiceInfo _adNoiceInfo = null;
        private long _lJumpMouseLeftDownTime = 0;
        private bool _bJumpMouseLeftDown = false;

        /// <summary>
        /// Maps bus message type names to handlers; the same keys are registered with the bus so
        /// only these types are delivered.
        /// </summary>
        private Dictionary<string, Action<List<byte>>> dictMsgAction = null;
        private void InitMsgBus()
        {
            try
            {
                dictMsgAction = new Dictionary<string, Action<List<byte>>>()
                {
                    { typeof(PriviZa.Rsp.AdvertiseNotifyPopupMsg).ToString(), OnNotifyPopupAdvMsgAction},   //弹框样式
                };
                // Each key added to vRegisters subscribes the bus endpoint to that message type
                // before MsgService.Register is called.
                foreach (var item in dictMsgAction)
                {
                    msgBus.vRegisters.Add(item.Key);
                }
                msgBus.InvokeBusRecv = OnInvokeBusRecv;
                MsgService.Register(msgBus);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("InitMsgBus error: " + ex.Message);
            }
        }

        private void OnInvokeBusRecv(string msgType, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                Action<List<byte>> func = null;
                // Message types without an entry are ignored.
                dictMsgAction.TryGetValue(msgType, out func);
                if (func != null)
                {
                    func(data);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OnInvokeBusRecv error: " + ex.Message);
            }
        }

        private void OnNotifyPopupAdvMsgAction(List<byte> data)
        {
            try
            {
                // Deserializes the raw bytes into the popup response and passes it to the same
                // handler used for rendering.
                PriviZa.Rsp.AdvertiseNotifyPopupMsg resp = Wup.WupHelper.ByteToResp<PriviZa.Rsp.AdvertiseNotifyPopupMsg>(data.ToArray());
                OnNotifyPopupAdvRsp(resp);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OnTeldaTixPreRollAdvMsgAction error: " + ex.Message);
            }
        }
    }
}
