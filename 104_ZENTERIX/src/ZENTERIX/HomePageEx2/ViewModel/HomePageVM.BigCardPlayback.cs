/*
 * Drives the home page's big-card live preview and the embedded web page area that shares the same
 * view model. PlayMedia checks visibility, presenter and bitrate gates, copies the selected stream
 * into a StreamInfo, wraps it in StartArgs, serializes that to Jce bytes and hands the bytes to
 * HyNewPlayer. StopVideo, PauseVideo and CloseVideo share the bPlaying flag with PlayMedia, while
 * PauseRender and ResumeRender share bPauseRender, so start and stop calls can arrive in any order
 * without double-stopping the player. Volume is toggled by a bound command and kept in a JSON file
 * by LoadConfig and SaveConfig. Navigate and PlayShortVideo create the web controls lazily on the
 * UI thread and hold navigation back until the browser reports it is initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Controls;
using Wup.Jce;
using AD;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.View;
using Zenterix.HomePageEx2.View.BigCard;
using Zenterix.HomePageEx2.View.WebSite;
using BelvaTra;
using BelvaTra.Report;
using QuaneRex;
using BelvaTra.UI;
using System.IO;
using TeldaVio;
using System.Windows;

namespace Zenterix.HomePageEx2.ViewModel
{
    /// <summary>
    /// 焦点直播ViewModel
    /// </summary>
    public partial class HomePageVM : ViewModelBase
    {
        /// <summary>
        /// Holds the single view model; Lazy runs the factory at most once, on first access of
        /// Value, using its default thread-safe mode.
        /// </summary>
        private static readonly Lazy<HomePageVM> lazyVM = new Lazy<HomePageVM>(() => { return new HomePageVM(); });

        #region 视频直播数据

        /// <summary>
        /// Player state of the big card; kStreamError is set here when the HEVC bitrate is over the
        /// limit or buffering fails twice for one presenter, and kStartUpNotAutoPlay is turned back
        /// into kNormal when a new card is shown.
        /// </summary>
        public enum BigCardLiveStateType
        {
            kNormal,
            kStartUpNotAutoPlay,
            kStreamError,
            kLoading,
            kPlaying,
            kUnknown,
        };

        /// <summary>
        /// Numbering starts at 1, so DATA_NONE is 2 and DATA_WEBSITE is 5; DATA_WEBSITE is set once
        /// the short-video web page is shown.
        /// </summary>
        public enum DataMode
        {
            DATA_LOAD = 1,
            DATA_NONE,
            DATA_ERROR,
            DATA_SUCCEED,
            DATA_WEBSITE,
        }

        public enum EBannerType
        {
            None,
            GameBanner,
            GameModule,
        }

        public enum GoEnterLiveType
        {
            Refresh,
            Login,
            ChangeClick,
            EnterHomePageMsg,
            EnterLiveMsg,
            GoLivesCmd,
        }

        public enum LiveRoomType
        {
            kNone,
            kSecretRoom,
            kJiaoYouRoom,
            kNormalRoom,
            kPayRoom,
            kNoLivingStream,
        }

        //媒体播放动态图

        public DelegateCommand OpenVolumeCmd
        {
            // Each read builds a new DelegateCommand, so every binding that reads the property
            // gets its own instance over the same volume fields.
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // The parameter must parse as an integer; a null parameter or non-numeric
                        // text throws, lands in the catch below, and leaves the volume unchanged.
                        int statusCode = int.Parse(obj.ToString() ?? string.Empty);

                        // Status 1 mutes: the current volume is saved in _iOldVolumeValue before
                        // it is set to 0, e.g. 35 is saved and the volume becomes 0.
                        if (statusCode == 1)
                        {
                            _iOldVolumeValue = iVolumeValue;
                            iVolumeValue = 0;
                        }
                        else
                        {
                            // Unmuting restores the saved value (35 in the example); if the saved
                            // value is 0 or less, as when muting an already silent player, 20 is
                            // used instead.
                            if (_iOldVolumeValue > 0)
                            {
                                iVolumeValue = _iOldVolumeValue;
                            }
                            else
                            {
                                iVolumeValue = 20;
                            }
                        }
                        // The reported status reflects the volume after the toggle: "1" when sound
                        // is on, "0" when muted.
                        var eventProps = new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>("status", (iVolumeValue > 0 ? "1" : "0"))
                        };

                        //HiiSee埋点
                        WelriTo.ReportEventWithPropParam("click/volume",
                                                        "点击音量按钮"
                                                        , eventProps
                                                        , "首页"
                                                        , string.Format("推荐/焦点直播卡片/{0}", BigCardInfo.iIndexPos)
                        );
                    }
                    catch (Exception ex)
                    {
                        // Failures from the report call are also only logged, after the volume has
                        // already changed.
                        LogHelper.LogError("异常：" + ex.Message);
                    }
                });
            }
        }

        #endregion 视频直播数据

        #region others

        /// <summary>
        /// 根据配置设置直播日志路径
        /// </summary>
        /// <returns></returns>
        private string GetLogPath()
        {
            // Roaming application data folder of the current user, the root of the player log
            // tree.
            string RootPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Local time is read on each call, so a player started after local midnight logs into
            // a new day folder; the folder name is a four-digit year, two-digit month and
            // two-digit day joined by underscores.
            DateTime nowTime = DateTime.Now;
            //本次启动播放器的日志存放路径目录
            string LogFileName = string.Format("{0:D4}_{1:D2}_{2:D2}", nowTime.Year, nowTime.Month, nowTime.Day);
            StringBuilder sbLogPath = new StringBuilder();
            // The final path is <AppData>/ZenterixPCLive/Log/<date>/WPFPlayer.
            sbLogPath.Append(RootPath).Append(@"/ZenterixPCLive/Log/").Append(LogFileName).Append(@"/WPFPlayer");

            return sbLogPath.ToString();
        }
        #endregion

        #region 大卡播放控制

        /* 启动播放
        * @return null
        */
        private void PlayMedia(VideoStartInfo videoInfo, VideoStreamItem streamItem, int iSituation)
        {
            try
            {
                // Playback needs the player control visible, the play button hidden and no opening
                // ad running; otherwise nothing starts and no state changes.
                if (!CanPlayVideo())
                {
                    LogHelper.LogInfo(string.Format("当前不能播放"));
                    return;
                }

                // If the stream being handed in belongs to a presenter other than the card's
                // current one, living info for the card's presenter is requested instead of
                // playing the stale stream.
                if (lCurBigCardPid != HomePageVM.Instance.BigCardInfo.lPresenterId)
                {
                    //播放器当前播放不是第一位主播的视频，开始播放第一位主播
                    LogHelper.LogInfo(string.Format("当前播放非大卡首位主播"));

                    HomePageVM.Instance.ReqBigCardLivingInfo(HomePageVM.Instance.BigCardInfo.lPresenterId);
                    return;
                }

                // An HEVC bitrate above 4000 is rejected: the card enters kStreamError, any
                // running playback stops and a retry of the big card is requested.
                if (streamItem.MultiStreamInfo.iHEVCBitRate > 4000)
                {
                    this.eBigCardState = BigCardLiveStateType.kStreamError;
                    HyNewPlayer.StopPlay();
                    HomePageVM.Instance.RetryPlayBigCard();
                    LogHelper.LogError(string.Format("码流过高 播放器不支持过高码流播放:{0}", streamItem.MultiStreamInfo.iHEVCBitRate));
                    return;
                }

                // Logged-in users are reported by their real uid, anyone else by the anonymous
                // uid.
                long uid = FXService.Instance.bLogined ? FXService.Instance.lUid : FXService.Instance.lAnonymousUid;

                StreamInfo streamInfo = new StreamInfo();
                streamInfo.lPid = lCurBigCardPid;
                streamInfo.lUid = uid;
                streamInfo.lTid = lBigCardTid;
                streamInfo.lSid = lBigCardSid;
                streamInfo.sNick = sBigCardNick;
                streamInfo.iCurLine = streamItem.LineIndex;
                streamInfo.iCurRate = (int)videoInfo.iBitRate;
                streamInfo.iLiveRate = (int)streamItem.LiveRate;
                streamInfo.iHEVCBitRate = (int) streamItem.MultiStreamInfo.iHEVCBitRate;
                streamInfo.sFlvUri = videoInfo.sFlvUrl;
                streamInfo.bIsH265= videoInfo.bIsH265;// 是否支持265
                streamInfo.sFlvUrlSuffix = streamItem.StreamInfo.sFlvUrlSuffix;
                streamInfo.sFlvAntiCode = streamItem.StreamInfo.sFlvAntiCode;
                streamInfo.sStreamName = streamItem.StreamInfo.sStreamName;
                streamInfo.iIsP2PSupport = streamItem.StreamInfo.iIsP2PSupport;
                streamInfo.sP2PUrl = streamItem.StreamInfo.sP2pUrl;
                streamInfo.sP2PUrlSuffix = streamItem.StreamInfo.sP2pUrlSuffix;
                streamInfo.sP2PAntiCode = streamItem.StreamInfo.sP2pAntiCode;
                streamInfo.lFreeFlag = streamItem.StreamInfo.lFreeFlag;
                streamInfo.iIsHEVCSupport = streamItem.StreamInfo.iIsHEVCSupport;
                streamInfo.sRspFlvAntiCode = videoInfo.sFlvAnticode;
                streamInfo.bResumeVod = false;
                streamInfo.mpExtArgs = streamItem.StreamInfo.mpExtArgs;
                streamInfo.iUserBehavior = (int)(0);//默认为0， 1表示是瞬时跳转（ 比如点一下3M 按钮，选择直接切换到3M ）
                streamInfo.iSituation = iSituation;
                streamInfo.iCompatibleFlag = streamItem.MultiStreamInfo.iCompatibleFlag;
                // -1 in both fields means no user choice and no server default are passed for
                // bitrate selection.
                streamInfo.iLastUserSelectBitRate = -1;
                streamInfo.iDefaultBitRateFromServer = -1;
                streamInfo.vLiveBitrate = streamItem.vLineBitrate;

                streamInfo.bPriorityHardDecoder = false;  // 优先解码bgra数据,  GPU版会自动获取该数据
                // Only line index 4 sets this flag to 1, and iLoginMode copies it: index 4 gives 1
                // and 1, index 2 gives 0 and 0.
                streamInfo.iIsUseZenterixStream = streamItem.LineIndex == 4 ? 1 : 0;
                streamInfo.iLoginMode = streamInfo.iIsUseZenterixStream;

                LogHelper.LogInfo(string.Format("lpid:{0}, sNick{1}, iCurLine{2},iLiveRate{3},iHEVCBitRate{4}, sFlvUrl:{5}, Volume:{6}", lCurBigCardPid, BigCardInfo.sNick, streamInfo.iCurRate, streamInfo.iLiveRate, streamInfo.iHEVCBitRate, streamInfo.sFlvUri, iVolumeValue));
                // The presenter id is checked after the stream info is built but before the player
                // is touched, so a pid of 0 or less exits without changing bPlaying or the render
                // state.
                if (streamInfo.lPid <= 0)
                {
                    LogHelper.LogInfo(string.Format("Play Video Args Exception: Pid={0}, Tid={1}, Sid={2}", streamInfo.lPid, streamInfo.lTid, streamInfo.lSid));
                    return;
                }

                StartArgs args = new StartArgs();
                args.bIntelDecode = false;  // 代表开启使用因特尔显卡解码的模式，相同码流下 网速会更大些
                args.hWnd = 0;              // 使用外部窗口句柄
                args.iVolume = iVolumeValue; // 不要设置得太大！

                args.sLogPath = GetLogPath();   // 播放器输出日志路径
                args.streamInfo = streamInfo;

                bool isTest = FXService.Instance.bDevEnv;

                args.bIsTestEvr = isTest;
                args.iRenderMode = 1;
                // The player takes its arguments as a Jce-encoded byte array, not as an object, so
                // StartArgs is written to an output stream first.
                JceOutputStream _os = new JceOutputStream();
                args.WriteTo(_os);
                byte[] _bs = _os.toByteArray();
                HyNewPlayer.StartPlay(_bs);
                bFirstPlay = false;
                // Rendering is resumed after the start call because StopVideo and PauseVideo leave
                // it paused; the bPauseRender guard makes this a no-op when it is already running.
                ResumeRender();

                // The report key is switched on for the current presenter, game and room before
                // bPlaying is set, matching the off calls in the stop paths.
                SetWelriToReportKey(true, lCurBigCardPid, BigCardInfo.iGameId, iBigCardRoomId);
                this.bPlaying = true;

                LogHelper.LogInfo(string.Format("PlayVideo"));
            }
            catch
            {

            }
        }

        /**
        * stopVideo
        *
        * 视频停播 再次上滑下滑时从起播流程开始播放
        *
        * @return null
        */
        public void StopVideo()
        {
            // Stops playback but keeps the player object, so the next PlayMedia can restart it;
            // compared with CloseVideo it also pauses rendering and does not call Clean.
            try
            {
                LogHelper.LogInfo("StopVideo");

                SetWelriToReportKey(false, lCurBigCardPid, BigCardInfo.iGameId, iBigCardRoomId);

                // StopPlay is only called while bPlaying is true, so repeated stop calls do not
                // reach the player twice.
                if (this.bPlaying)
                {

                    HyNewPlayer.StopPlay();

                    // Forces a blocking garbage collection right after the player stops.
                    System.GC.Collect();
                }

                PauseRender();

                this.bPlaying = false;

            }
            catch
            {

            }
        }

        #region ----- close Video -----

        /* 关闭播放器播放
        * @return null
        */
        public void CloseVideo()
        {
            // Tears playback down further than StopVideo: Clean is called after StopPlay, and
            // rendering is not paused here.
            try
            {
                SetWelriToReportKey(false, lCurBigCardPid, BigCardInfo.iGameId, iBigCardRoomId);

                LogHelper.LogInfo(string.Format("CloseVideo"));

                if (this.bPlaying)
                {

                    HyNewPlayer.StopPlay();

                    HyNewPlayer.Clean();

                    System.GC.Collect();
                }

                // bPlaying is cleared even when the player was not running, so later stop calls
                // skip the player.
                this.bPlaying = false;


            }
            catch
            {

            }
        }
        #endregion

        #region ----- Video Play Pause -----

        /* 视频暂播 
        * @return null
        */
        public void PauseVideo()
        {
            // Same sequence as StopVideo except for the forced garbage collection.
            try
            {

                LogHelper.LogInfo(string.Format("StopVideo"));

                SetWelriToReportKey(false, lCurBigCardPid, BigCardInfo.iGameId, iBigCardRoomId);

                if (this.bPlaying)
                {
                    HyNewPlayer.StopPlay();

                }

                PauseRender();

                this.bPlaying = false;
            }
            catch
            {

            }
        }

        #endregion

        #region ----- Render -----

        /// <summary>
        /// bPauseRender keeps this idempotent; the flag is set even when HyNewPlayer is null, so a
        /// later ResumeRender still calls through once.
        /// </summary>
        public void PauseRender()
        {
            try
            {
                if (!bPauseRender)
                {
                    bPauseRender = true;
                    HyNewPlayer?.PauseRender();
                }


            }
            catch
            {
            }
        }
        /// <summary>
        /// Mirror of PauseRender: only a paused state is resumed, and the flag is cleared even
        /// without a player.
        /// </summary>
        public void ResumeRender()
        {
            try
            {
                if (bPauseRender)
                {
                    bPauseRender = false;
                    HyNewPlayer?.ResumeRender();
                }

            }
            catch
            {
            }

        }
        #endregion

        #region---------调整音量------
        /* 
        * 调整播放器声音
        */
        public void ChangeVideoVolume(int iVolume)
        {
            // The value goes straight to the player; iVolumeValue and the saved config are not
            // updated here.
            LogHelper.LogInfo(string.Format("调整音量{0}", iVolume));
            HyNewPlayer?.SetVolume(iVolume);
         
        }

        #endregion

        #region--------窗体大小改变通知播放器----

        public void NoticePlayerWndSizeChange()
        {
        }
        #endregion

        /* 与自己 连接断开事件 
        * @return null
        */
        private void ProcessMgr_EventDisConnected(object sender, EventArgs e)
        {
            try
            {
                // The returned value is not used; the call records the player visibility and
                // play-button state in the log.
                CanPlayVideo();

            }
            catch
            {

            }
        }

        #region 直播主播信息处理
        /// <summary>
        /// Returns true only when the player control exists and is visible, the play button is
        /// hidden and no opening ad is playing; any exception yields false.
        /// </summary>
        public bool CanPlayVideo()
        {
            bool bSucceed = false;
            try
            {
                bool bVisible = (HyBigCardPlayer != null) && HyBigCardPlayer.IsVisible;
                bSucceed = bVisible && !bPlayBtnVisible && !bOpenAdPlaying;


                LogHelper.LogInfo(string.Format("CanPlayVideo :HyBigCardPlayer {0}, HyBigCardPlayer.IsVisible:{1} bPlayBtnVisible:{2}", HyBigCardPlayer != null, bVisible, !bPlayBtnVisible));
            }
            catch { }

            return bSucceed;
        }

        /// <summary>
        /// Success resets vPlayerArea to (-1,-1); failure is handled on the UI thread with a
        /// two-step retry keyed on lLastErrorPid.
        /// </summary>
        public void OnPlayerBufferResult(bool bSuccess)
        {
            try
            {
                if (bSuccess)
                {
                    vPlayerArea = new Point(-1, -1);
                }
                else
                {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {

                            vPlayerArea = new Point(0.0, 0.0);

                            // Presenter 100 failing once stores 100 in lLastErrorPid and
                            // re-requests living info; a second failure for 100 marks kStreamError
                            // and asks for a big-card retry.
                            if (lLastErrorPid == this.BigCardInfo.lPresenterId)
                            {
                                this.eBigCardState = BigCardLiveStateType.kStreamError;
                                HomePageVM.Instance.RetryPlayBigCard();
                            }
                            else
                            {
                                // The first-failure path runs only while a player exists and a
                                // presenter is loaded; otherwise lLastErrorPid stays unchanged.
                                if (HyNewPlayer != null && lCurBigCardPid > 0)
                                {
                                    lLastErrorPid = BigCardInfo.lPresenterId;
                                    ReqBigCardLivingInfo(this.BigCardInfo.lPresenterId);
                                }
                            }
                        }
                        catch { }
                    });
                }
            }
            catch { }
        }

        /// <summary>
        /// async void, so callers cannot await it; delay is in milliseconds, and a later call with
        /// a shorter delay can finish first and then be overwritten by the earlier one.
        /// </summary>
        private async void Refresh_BigCardModel(int delay, CardInfo curSelectBigCard)
        {
            try
            {
                if (delay > 0)
                {
                    await Task.Delay(delay);
                }
                this.BigCardInfo = curSelectBigCard;

                // A cover image already loaded on the card is reused; otherwise the image is
                // fetched from the cover URL.
                if (this.BigCardInfo.BigCoverUrlImg != null)
                {
                    this.BigCoverUrlImg = this.BigCardInfo.BigCoverUrlImg;
                }
                else
                {
                    RefreshBigCardImage(this.BigCardInfo.sCoverUrl);
                }

                // A card that started without autoplay returns to the normal state once it is
                // refreshed.
                if (this.eBigCardState == BigCardLiveStateType.kStartUpNotAutoPlay)
                {
                    this.eBigCardState = BigCardLiveStateType.kNormal;
                }

                // The play button is hidden so that CanPlayVideo can return true for the new card.
                if (bPlayBtnVisible)
                {
                    bPlayBtnVisible = false;
                }


                LogHelper.LogInfo(string.Format("refhresh bigcard Info BigCardInfo:{0}/{1}", this.BigCardInfo.lPresenterId, this.BigCardInfo.sNick));
                StartReportTimer();

                // Playback of the new card starts from a living-info request rather than directly
                // from PlayMedia.
                this.ReqBigCardLivingInfo(this.BigCardInfo.lPresenterId);
                HyBigCardPlayer?.RefreshAnimation();

            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.ToString());
            }
        }
        #endregion

        #region 加载播放器配置
        /// <summary>
        /// 加载视频相关配置信息
        /// </summary>
        private void LoadConfig()
        {
            // A missing file leaves the current volume values untouched; an empty file or a null
            // result is logged and also leaves them untouched.
            try
            {

                string configPath = Path.Combine(FXService.Instance.AppConfigPath, "HomePageEx_config.json");
                if (!File.Exists(configPath))
                {
                    return;
                }
                string json = "";
                using (var stream = new StreamReader(configPath))
                {
                    json = stream.ReadToEnd();
                }
                if (string.IsNullOrEmpty(json))
                {
                    LogHelper.LogError("home page config json isEmpty");
                    return;
                }
                // Deserialization matches property names case-sensitively by default, which fits
                // the file written by SaveConfig from the same type; malformed JSON throws and
                // falls into the catch.
                var config = JsonSerializer.Deserialize<HomePageExSetting>(json);
                if (null == config)
                {
                    LogHelper.LogError("home page config is null");
                    return;
                }
                iVolumeValue = config.videoVolume;
                _iOldVolumeValue = config.oldVideoVolume;
            }
            catch
            {

            }
        }

        /// <summary>
        /// 保存视频相关配置信息
        /// </summary>
        private void SaveConfig()
        {
            // StreamWriter replaces the whole file, storing the current and the saved pre-mute
            // volume so LoadConfig can restore both.
            try
            {
                var hp = new HomePageExSetting();
                hp.videoVolume = iVolumeValue;
                hp.oldVideoVolume = _iOldVolumeValue;
                var configPath = Path.Combine(FXService.Instance.AppConfigPath, "HomePageEx_config.json");
                string json = JsonSerializer.Serialize(hp);
                using (var stream = new StreamWriter(configPath))
                {
                    stream.Write(json);
                }
            }
            catch
            {

            }
        }
        #endregion 加载播放器配置

        #endregion 大卡播放控制
        #region 网页公共相关

        /// <summary>
        /// Last URL sent to the web page by NavigatePage; Refresh reloads this value.
        /// </summary>
        public string CurOpenUrls
        {
            get { return _CurOpenUrls; }
            set { Set(ref _CurOpenUrls, value); }
        }

        /// <summary>
        /// Everything runs on the UI thread, where the host control and page are created once and
        /// reused by later calls.
        /// </summary>
        public void Navigate(string urls, bool preLoad = false)
        {
            BelvaTra.UI.Helper.FastInvokeOnUIAsync(() =>
            {
                try
                {
                    if (_webSiteCtrl == null)
                    {
                        _webSiteCtrl = new WebSiteCtrl();
                        // If pageEntry is null the control is created but not attached, and later
                        // calls will not create it again.
                        pageEntry?.WebSite.Children.Add(_webSiteCtrl);
                        if (_webSitePage == null)
                        {
                            _webSitePage = new WebsitePage();
                            _webSiteCtrl.WebSiteGrid.Children.Add(_webSitePage);
                        }
                    }

                    // Before the browser is initialized, each call adds its own handler to the
                    // ready event, so every queued navigation runs when the event is raised.
                    if (!bIsInitializeCef)
                    {
                        ActCefSharpInitializeReady += (s) => BelvaTra.UI.Helper.InvokeOnUIAsync(() => NavigatePage(urls, preLoad));
                    }
                    else
                    {
                        NavigatePage(urls, preLoad);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// Needs an initialized browser and a page already created by Navigate or PlayShortVideo.
        /// </summary>
        public void Refresh()
        {
            if (!bIsInitializeCef)
            {
                LogHelper.LogInfo(string.Format($"Refresh Error {bIsInitializeCef}"));
                return;
            }


            _webSitePage.RefreshPageAsync(CurOpenUrls);
        }

        public int iWebSiteCenterState
        {
            get { return _iWebSiteCenterState; }
            set { Set(ref _iWebSiteCenterState, value); }

        }
        public bool bIsInitializeCef
        {
            get { return _bIsInitializeCef; }
            set { Set(ref _bIsInitializeCef, value); }

        }

        /// <summary>
        /// Navigation is skipped when the target equals the current address, ignoring letter case,
        /// so repeated calls do not reload the page.
        /// </summary>
        private void NavigatePage(string urls, bool preLoad = false)
        {
            try
            {
                if (string.Compare(urls, _webSitePage.GetCurAddress(), true) != 0)
                {
                    CurOpenUrls = urls;
                    _webSitePage?.Navigate(CurOpenUrls, preLoad);
                    LogHelper.LogInfo("NavigatePage " + CurOpenUrls);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Does nothing until both the host control and the page exist.
        /// </summary>
        public void CleanPlayCache()
        {
            if (_webSiteCtrl == null || _webSitePage == null)
                return;
            _webSitePage.CleanWebsite();
        }
        #endregion 网页公共相关

        #region 导购相关

        /// <summary>
        /// 是否已经显示过引导
        /// </summary>
        /// <returns>没有显示过则返回false</returns>
        public bool IsShowedGuideByShortVideo()
        {
            // An empty value or "0" means the guide has not been shown; any other integer means it
            // has, and non-numeric text is caught and treated as not shown.
            try
            {
                string str = GetConfigString("ShowGuideByShortVideo", "");

                if (string.IsNullOrEmpty(str))
                {
                    return false;
                }
                return int.Parse(str) != 0;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Stores "1" so that IsShowedGuideByShortVideo returns true afterwards; the method returns
        /// false in every case.
        /// </summary>
        public bool SetShowGuideFlagByShortVideo()
        {
            try
            {
               SetConfigString("ShowGuideByShortVideo", "1");
            }
            catch
            {
            }
            return false;
        }

        #endregion 导购相关

        #region 短视频加载配置


        /// <summary>
        /// 播放短视频
        /// </summary>
        public void PlayShortVideo(RetMiniProgram? data = null)
        {
            // On the first call only the page is created and navigated to the short-video URL with
            // preLoad set; data is not passed to the page in that path.
            try
            {
                if (_webSiteCtrl == null)
                {
                    BelvaTra.UI.Helper.FastInvokeOnUIAsync(() =>
                    {
                        try
                        {
                            // Checked again because the UI-thread work runs later and another call
                            // may have created the control in between.
                            if (_webSiteCtrl == null)
                            {
                                _webSiteCtrl = new WebSiteCtrl();
                                pageEntry?.WebSite.Children.Add(_webSiteCtrl);
                                if (_webSitePage == null)
                                {
                                    _webSitePage = new WebsitePage();
                                    _webSiteCtrl.WebSiteGrid.Children.Add(_webSitePage);
                                }
                            }

                            if (!bIsInitializeCef)
                            {
                                ActCefSharpInitializeReady += (s) => BelvaTra.UI.Helper.InvokeOnUIAsync(() => NavigatePage(Instance.GetShortVideoPlayUrl(), true));
                            }
                            else
                            {
                                NavigatePage(Instance.GetShortVideoPlayUrl(), true);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                        // Set on the UI thread after the navigation attempt, even if that attempt
                        // threw.
                        Instance.eDataMode = DataMode.DATA_WEBSITE;
                    });
                    return;
                }
                // Once the page exists, data is forwarded directly; the data mode changes only
                // when data is non-null.
                _webSitePage?.PlayShortVideo(data);

                if (data != null)
                {
                    //因为公信卡暂无短视频，所以使用null作为不播放
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        Instance.eDataMode = DataMode.DATA_WEBSITE;
                    });
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }
        #endregion 短视频加载配置
        #region 地图引导配置

        /// <summary>
        /// Plain data holder for a tab navigation action: category id and name, action type, and
        /// start and end slot positions; the nested Action enum is separate from the TabAction type
        /// of eAction.
        /// </summary>
        public class ConfirmNaviInfo
        {
            /// <summary>
            /// 区域分类id（推荐也包含在内）
            /// </summary>
            public int iGameId { get; set; }

            /// <summary>
            /// 区域分类名称
            /// </summary>
            public string sGameName { get; set; }

            /// <summary>
            /// 操作类型枚举
            /// </summary>
            public TabAction eAction { get; set; }

            /// <summary>
            /// 操作起始的坑位indexPos
            /// </summary>
            public int iStartIndexpos { get; set; }

            /// <summary>
            /// 操作结束时的坑位indexPos
            /// </summary>
            public int iEndIndexpos { get; set; }

            /// <summary>
            /// 引航标签操作类型
            /// </summary>
            public enum Action
            {
                /// <summary>
                /// 移动
                /// </summary>
                move,

                /// <summary>
                /// 添加
                /// </summary>
                add,

                /// <summary>
                /// 删除
                /// </summary>
                delete,
            }
        }
    }
        #endregion 地图引导配置

}
