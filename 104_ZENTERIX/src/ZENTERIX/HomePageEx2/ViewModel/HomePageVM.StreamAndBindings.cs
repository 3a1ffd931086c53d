/*
 * Drives the home page's big live card, from finding out what kind of room a presenter has through
 * to starting the video, and holds the properties the view binds to. ReqLiveRoomPayLimitInfo asks
 * the server whether the room has a viewing limit. For a normal room, HandleLivingStream picks a
 * stream through SelectPlayOutStream, and ReqStreamCdnUrl fetches a CDN token, builds the FLV url
 * and hands it to PlayMedia. Every reply is checked against lCurBigCardPid so a late answer for a
 * previous presenter is dropped. On failure, each step sets eBigCardState to kStreamError before
 * calling RetryPlayBigCard, and OnErrorRetry escalates repeated errors for the same presenter.
 * Power resume, session unlock and display changes each refresh the player.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BelvaTra;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.Config;
using Microsoft.Win32;
using System.Windows.Media.Effects;
using Wup.Jce;
using VelreNex.SolvoVo;
using BelvaTra.MsgBus;
using Wup;
using Zenterix.HomePageEx2.Model;
using BelvaTra.Report;
using BelvaTra.Net;
using System.Text.Json;
using System.Collections.Concurrent;
using VelreNex.SolvoVo;
using Zenterix.HomePageEx2.View;
using System.Windows.Media.Animation;
using Key = System.Windows.Input.Key;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        /// <summary>
        /// Sends a getLiveViewLimitInfo request for the notice's presenter. A limit type above zero
        /// makes the card a pay room with the player area collapsed. Any other value makes it a
        /// normal room and passes the same notice and bitrate on to HandleLivingStream. Exceptions
        /// while building or sending the request are swallowed by the outer catch, so nothing is
        /// retried in that case.
        /// </summary>
        private void ReqLiveRoomPayLimitInfo(ZENTERIX.BeginLiveNotice tNotice, int iLiveBitRate)
        {
            try
            {
                ZENTERIX.GetLiveViewLimitInfoReq req = new ZENTERIX.GetLiveViewLimitInfoReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = tNotice.lPresenterUid;
                TafReq reqPck = new TafReq();
                // The packet is addressed to "wupui" with function "getLiveViewLimitInfo", and the
                // reply is delivered later through OnCallRsp.
                reqPck.reqPack = WupHelper.MakeupPacket(req, "wupui", "getLiveViewLimitInfo");
                reqPck.OnCallRsp += new Action<TafRsp>(obj =>
                {
                    try
                    {
                        // The big card may switch presenter while this request is in flight. A
                        // reply whose requested pid no longer matches lCurBigCardPid returns
                        // before touching any card state.
                        if (req.lPid != lCurBigCardPid)
                        {
                            LogHelper.LogError(string.Format("recv live limit info, but pid change! pid:{0} ,cur pid:{1}", req.lPid, lCurBigCardPid));
                            return;
                        }

                        // A transport failure (iSuccess) and a non-zero server return code are
                        // handled alike: the card is marked kStreamError and a replay is
                        // requested.
                        if (obj.iSuccess != 0 || obj.retCode != 0)
                        {
                            eBigCardState = BigCardLiveStateType.kStreamError;

                            LogHelper.LogError(string.Format("req live limit info error! iSuccess:{0} ,retCode:{1}",
                                obj.iSuccess, obj.retCode));
                            Instance.RetryPlayBigCard();
                            return;
                        }

                        ZENTERIX.GetLiveViewLimitInfoRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetLiveViewLimitInfoRsp>(obj.rspPack);
                        // A reply that decodes to nothing, or has no limit info, counts as the
                        // same stream error as a failed call.
                        if (rsp == null || rsp.tLimitInfo == null)
                        {
                            eBigCardState = BigCardLiveStateType.kStreamError;

                            LogHelper.LogError(string.Format("GetLiveViewLimitInfoRsp is null! pid:{0}", req.lPid));
                            Instance.RetryPlayBigCard();
                            return;
                        }
                        //get define limit type
                        int iLimitType = rsp.tLimitInfo.iLimitType;

                        // Example: iLimitType 2 gives kPayRoom and no stream is requested; 0 or a
                        // negative value gives kNormalRoom and stream handling continues.
                        if (iLimitType > 0)
                        {
                            //pay live room
                            vPlayerArea = new System.Windows.Point(0, 0);
                            eBigCardRoomType = LiveRoomType.kPayRoom;
                        }
                        else
                        {
                            //normal live room
                            eBigCardRoomType = LiveRoomType.kNormalRoom;
                            HandleLivingStream(tNotice, iLiveBitRate);
                        }
                        LogHelper.LogInfo(string.Format("recv live limit info, pid:{0}, room type:{1}, limit type:{2}", req.lPid, eBigCardRoomType, iLimitType));
                    }
                    catch (Exception ex)
                    {
                        // An exception while parsing the reply or handling the stream is treated
                        // like a server error, so the card still gets a retry.
                        eBigCardState = BigCardLiveStateType.kStreamError;
                        Instance.RetryPlayBigCard();
                        LogHelper.LogError("exception=>" + ex.ToString());
                    }
                });
                // The reply may arrive before or after this info line is written.
                NetService.Instance.Req(reqPck);
                LogHelper.LogInfo(string.Format("req live limit info, pid:{0}, uid:{1}", req.lPid, FXService.Instance.lUid));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Gets the stream line for the notice, honouring bPlayerSupportH265, and picks one stream
        /// from it. It stores the card's nick and channel ids, records the bitrate of every stream
        /// on the line, then requests the CDN url. If CanPlayVideo is false at this point, one more
        /// check is scheduled 800 ms later.
        /// </summary>
        private void HandleLivingStream(ZENTERIX.BeginLiveNotice tNotice, int iLiveBitRate)
        {
            VideoStreamItem tempOutStream = null;
            try
            {
                VideoLineItem tempLineItem = StreamFunc.GetStreamLine(tNotice, iLiveBitRate, bPlayerSupportH265);

                // Null means the line had no usable stream or selection threw. The room type
                // becomes kNoLivingStream and a replay is requested.
                tempOutStream = SelectPlayOutStream(tempLineItem);
                if (tempOutStream == null)
                {
                    eBigCardRoomType = LiveRoomType.kNoLivingStream;
                    LogHelper.LogError(string.Format("SelectPlayOutStream return null! pid:{0}", tNotice.lPresenterUid));
                    Instance.RetryPlayBigCard();
                    return;
                }

                // These card fields are assigned only after a stream was found, so a failed
                // selection keeps the previous values.
                sBigCardNick = tNotice.sNick;
                lBigCardTid = tNotice.lChannelId;
                lBigCardSid = tNotice.lSubChannelId;

                // curStreamItem is the selected item itself, and its vLineBitrate is replaced by a
                // fresh list on every call.
                curStreamItem = tempOutStream;
                curStreamItem.vLineBitrate = new List<int>();
                // Each stream on the line adds one rate, and iBitRate 0 marks original quality
                // (原画), whose rate is LiveRate. Example: iBitRate 0 with LiveRate 8000, then 2000,
                // then 500 gives [8000, 2000, 500].
                foreach(var item in tempLineItem.vStreamItems)
                {
                    if(item.MultiStreamInfo.iBitRate == 0)
                    {
                        //原画
                        curStreamItem.vLineBitrate.Add(item.LiveRate);
                        continue;
                    }
                    curStreamItem.vLineBitrate.Add(item.MultiStreamInfo.iBitRate);
                }


                // kStartUpNotAutoPlay is promoted to kNormal only when playback is actually about
                // to start.
                if (CanPlayVideo())
                {
                    if (eBigCardState == BigCardLiveStateType.kStartUpNotAutoPlay)
                    {
                        eBigCardState = BigCardLiveStateType.kNormal;
                    }
                    // Situation 0 is passed on to PlayMedia; "HandleLivingStream" only tags the
                    // request log.
                    ReqStreamCdnUrl(tempOutStream, 0, "HandleLivingStream");

                }
                else
                {
                    // One delayed recheck, run on the UI thread. It captures tempOutStream, so it
                    // requests the stream chosen now even if curStreamItem changes meanwhile. If
                    // video still can't play, the area is collapsed and the outcome is only
                    // logged; no further attempt is scheduled from here.
                    DelayTaskHelp.Instance.AddTask((ulong)800, (s) =>
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(
                            new Action(() =>
                            {
                                try
                                {
                                    if (CanPlayVideo())
                                    {
                                        LogHelper.LogError("补枪成功");
                                        if (eBigCardState == BigCardLiveStateType.kStartUpNotAutoPlay)
                                        {
                                            eBigCardState = BigCardLiveStateType.kNormal;
                                        }
                                        ReqStreamCdnUrl(tempOutStream, 0, "HandleLivingStream");
                                        
                                    }
                                    else
                                    {
                                        LogHelper.LogError("补枪失败");
                                        vPlayerArea = new Point(0, 0);
                                        if (curStreamItem != null)
                                        {
                                            LogHelper.LogInfo(string.Format("handle living stream, but not play video! pid:{0}", curStreamItem.StreamInfo.lPresenterUid));
                                        }
                                        else
                                        {
                                            LogHelper.LogInfo(string.Format("handle living stream, but not play video! curStreamItem:null"));
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.LogError("exception=>" + ex.ToString());
                                }
                            }));

                    }, null);

                    // The area is collapsed at once, while the 800 ms check is still pending.
                    vPlayerArea = new System.Windows.Point(0, 0);

                    LogHelper.LogInfo(string.Format("handle living stream, but not play video! pid:{0}",
                        curStreamItem.StreamInfo.lPresenterUid));

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Requests a CDN token for the item's stream name. On the UI thread it drops replies for a
        /// presenter that is no longer current, turns failures into kStreamError plus a retry, and
        /// otherwise builds the FLV url and plays it if CanPlayVideo allows. iSituation is passed
        /// through to PlayMedia; sFrom only appears in the log.
        /// </summary>
        private void ReqStreamCdnUrl(VideoStreamItem item, int iSituation, string sFrom)
        {
            try
            {
                // The presenter id is captured before sending, so the callback compares it against
                // lCurBigCardPid as it stands when the reply arrives.
                long lReqPid = 0;
                // Incomplete stream data returns before any request is sent, with no state change
                // and no retry.
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    LogHelper.LogError("Req Cdn Url error, stream info is null!");
                    return;
                }
                var curRate = item.MultiStreamInfo.iBitRate;
                var cdnstreamName = item.StreamInfo.sStreamName;
                var cdnType = item.StreamInfo.sCdnType;
                var cdnFlvUrl = item.StreamInfo.sFlvUrl;
                lReqPid = item.StreamInfo.lPresenterUid;

                ZENTERIX.GetCdnTokenExReq tGetCdnTokenReq = new ZENTERIX.GetCdnTokenExReq();
                var bbitRate = item.MultiStreamInfo.iBitRate;
                    tGetCdnTokenReq.sStreamName = item.StreamInfo.sStreamName;
                tGetCdnTokenReq.tId = FXService.Instance.UserId();

                TafReq req = new TafReq();
                // The token request is addressed to "liveui" with function "getCdnTokenInfoEx".
                req.reqPack = WupHelper.MakeupPacket(tGetCdnTokenReq, "liveui", "getCdnTokenInfoEx");
                req.OnCallRsp = tafRsp =>
                {
                    try
                    {
                        // The reply is handled on the UI thread because it sets bound properties
                        // and starts the player.
                        BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
                        {
                            try
                            {
                                if (lReqPid != lCurBigCardPid)
                                {
                                    LogHelper.LogError(string.Format("recv cdn url info, but pid change! pid:{0} ,cur pid:{1}", lReqPid, lCurBigCardPid));
                                    return;
                                }

                                if (tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                                {
                                    eBigCardState = BigCardLiveStateType.kStreamError;
                                    LogHelper.LogError(string.Format("Req Cdn Url error! iSuccess:{0} ,retCode:{1}",
                                        tafRsp.iSuccess, tafRsp.retCode));
                                    Instance.RetryPlayBigCard();
                                    return;
                                }

                                var rsp = WupHelper.PacketToResp<ZENTERIX.GetCdnTokenExRsp>(tafRsp.rspPack);
                                if (rsp == null)
                                {
                                    eBigCardState = BigCardLiveStateType.kStreamError;
                                    Instance.RetryPlayBigCard();
                                    LogHelper.LogError(string.Format("GetCdnTokenExRsp is null! pid:{0}", lReqPid));
                                    return;
                                }
                                //根据播放清晰度拼接新的flv址
                                var rate = 0;
                                var newFlvUrl = "";

                                // Example with flv base A, stream S and token T: original quality
                                // gives "A/S.flv?T" with rate 0; iBitRate 2000 gives
                                // "A/S.flv?T&ratio=2000" with rate 2000.
                                if (item.MultiStreamInfo.iBitRate == 0)
                                {
                                    //原画
                                    newFlvUrl = item.StreamInfo.sFlvUrl + "/" + item.StreamInfo.sStreamName + ".flv?" +
                                                rsp.sFlvToken;
                                }
                                else
                                {
                                    rate = item.MultiStreamInfo.iBitRate;
                                    newFlvUrl = string.Format("{0}/{1}.flv?{2}&ratio={3}", item.StreamInfo.sFlvUrl,
                                        item.StreamInfo.sStreamName, rsp.sFlvToken, item.MultiStreamInfo.iBitRate);
                                }

                                // The token goes into the url and is also passed separately as
                                // sFlvAnticode; bIsH265 is set false for every url built here.
                                var playInfo = new VideoStartInfo();
                                playInfo.sFlvUrl = newFlvUrl;
								playInfo.bIsH265 = false;
                                playInfo.iBitRate = rate;
                                playInfo.sFlvAnticode = rsp.sFlvToken;

                                bool bIsPlayVideo = false;
                                // CanPlayVideo is checked again because it can change between
                                // sending the request and receiving the reply. Only a started play
                                // sets the report key for the current pid, game id and room id.
                                if (CanPlayVideo())
                                {
                                    PlayMedia(playInfo, item,iSituation);
                                    bIsPlayVideo = true;

                                    SetWelriToReportKey(true, lCurBigCardPid, BigCardInfo.iGameId, iBigCardRoomId);
                                }
                                else
                                {
                                    vPlayerArea = new System.Windows.Point(0, 0);
                                }
                                // The line's bitrate list is serialized to JSON only for this log
                                // line.
                                var jitem = System.Text.Json.JsonSerializer.Serialize(item.vLineBitrate);
                                LogHelper.LogInfo(string.Format("play video, pid:{0}, isPlayVideo:{1} ,bitRate:{2}, LineIndex={3}, ", lReqPid, bIsPlayVideo, rate, item.LineIndex)
                                    + string.Format("IsHEVCSupport={0}, HEVCBitRate={1}, flv={2},", item.StreamInfo.iIsHEVCSupport, item.MultiStreamInfo.iHEVCBitRate, newFlvUrl)+"vLineBitrate="+jitem);
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError("exception=>" + ex.ToString());
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                NetService.Instance.Req(req);
                LogHelper.LogInfo(string.Format("Req Cdn Url, pid:{0}, bitRate:{1} ,cdn_type={2},stream_name={3}, from:{4}",
                    lReqPid, curRate, cdnType, cdnstreamName, sFrom));
            }
            catch
            {

            }
        }

        //选择优先清晰度，如果切换失败选择服务器推荐清晰度
        private VideoStreamItem SelectPlayOutStream(VideoLineItem curSelectLine)
        {
            try
            {
                // The first item whose effective rate is at or below the limit is returned; the
                // effective rate is iBitRate, or LiveRate when iBitRate is 0. The limit is the
                // positive debug value "HomePageBitRate", else 3999. Items are scanned in the
                // order GetStreamLine produced them. Example: [8000, 4000, 2000] gives 2000.
                if (curSelectLine != null && curSelectLine.vStreamItems?.Count <= 0)
                {
                    return null;
                }

                // A debug value of zero or below leaves the default limit of 3999 in force.
                var dt = GetDebugValue("HomePageBitRate");
                var dbgSpecifiedBitRate = (dt > 0 ? dt : 3999);

                foreach (var item in curSelectLine.vStreamItems)
                {
                    var itemBitRate = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;
                    if (itemBitRate <= dbgSpecifiedBitRate)
                    {
                        return item;
                    }
                }

                //如主播方设置只支持1080P，客户端会找不到清晰度，造成无法播放。
                return curSelectLine.vStreamItems[curSelectLine.vStreamItems.Count - 1];
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Ignores cards with a presenter id of zero or below. Otherwise it stops the big card
        /// video, marks it paused, and posts an EnterWatch message carrying the card's pid, nick,
        /// trace id and server context for the room entry.
        /// </summary>
        public void EnterBigCardLiveRoom(CardInfo card)
        {
            try
            {
                if (card.lPresenterId <= 0)
                {
                    return;
                }

                StopVideo();
                bIsPaused = true;
                EnterWatch enterWatchEvt = new EnterWatch();
                enterWatchEvt.bEnter = true;
                enterWatchEvt.lPid = card.lPresenterId;
                enterWatchEvt.sNick = card.sNick;
                //拼接质量日志上报sContext值  RoomViewVideoQuality 第一个参数为EntryRoomToViewVideoStep  
                enterWatchEvt.BusinessName = "首页大卡";
                // The quality context is built for the kHome entry step with the card's presenter
                // id.
                enterWatchEvt.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.kHome, card.lPresenterId, "", "home page to live room");
                enterWatchEvt.sRecommendTraceId = card.sTraceId;
                enterWatchEvt.mpServerContext = card.mpContext;
                // mpContext is passed on unchanged either way; its presence only decides whether
                // an info or an error line is logged.
                if (card.mpContext != null && card.mpContext.Count > 0)
                {
                    LogHelper.LogInfo(string.Format("EnterCardLiveRoom 存在item.mpContext, count={0}, pid={1}", card.mpContext.Count, card.lPresenterId));
                }
                else
                {
                    LogHelper.LogError(string.Format("EnterCardLiveRoom 不存在item.mpContext, pid={0}", card.lPresenterId));
                }

                MsgService.PostMsg(enterWatchEvt);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Escalates in two steps. Example: presenter 42 errors for the first time, so
        /// lLastErrorPid becomes 42 and the living info for 42 is requested again. If 42 errors
        /// again, the card is set to kStreamError, the player is stopped and RetryPlayBigCard is
        /// called. The second branch also needs HyNewPlayer to exist and a positive presenter id.
        /// </summary>
        public void OnErrorRetry()
        {
            // 之前的逻辑，前端重试，是从本地播放器恢复原来的cache缓存的播放流，播放，现在不用这种方法了，而是重新让服务器下发播放流
            try
            {
                if (Instance.lLastErrorPid == BigCardInfo.lPresenterId)
                {
                    Instance.eBigCardState = BigCardLiveStateType.kStreamError;
                    HyNewPlayer.StopPlay();
                    Instance.RetryPlayBigCard();
                }

                else if (HyNewPlayer != null
                    && BigCardInfo.lPresenterId > 0)
                {
                    Instance.lLastErrorPid = BigCardInfo.lPresenterId;
                    Instance.ReqBigCardLivingInfo(BigCardInfo.lPresenterId);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        //获取直播封面图
        private void RefreshBigCardImage(string url = null)
        {
            try
            {
                // The loading image is shown at once in both branches; a null or empty url never
                // starts a download.
                if (string.IsNullOrEmpty(url))
                {
                    BigCoverUrlImg = LoadingImage;
                }
                else
                {
                     BigCoverUrlImg = LoadingImage;

                     // The image is fetched at width 800 and not saved to a file. The callback key
                     // is the url, which the callback compares with the card's current cover url.
                     ImageFunc.DownLoadImageInfo info = new ImageFunc.DownLoadImageInfo();
                     info.Url = url;
                     info.BusinessName = "";
                     info.SaveFile = false;
                     info.ImageWidth = 800;

                     ImageFunc.CallBackInfo callbackInfo = new ImageFunc.CallBackInfo();
                     callbackInfo.Key = url;
                                       ImageFunc.GetIconImageOnCallBack(info, (obj, img) =>
                     {
                         // Only the download for the big card's current cover may set it; one
                         // that finished late for an earlier url is dropped.
                         if (obj == null || obj.Key != BigCardInfo.sCoverUrl)
                         {
                             return;
                         }

                         // A failed download falls back to LoadingImage, not DefaultImage.
                         if (img != null)
                         {
                             //冻结流和相关对象，彻底释放资源防止内存泄露
                              img.Freeze();
                              BigCoverUrlImg = img;
                         }
                         else
                         {
                             BigCoverUrlImg = LoadingImage;
                         }
                     }, callbackInfo);
                  
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Only resume from sleep refreshes the player; suspend is only logged and other power
        /// modes are ignored.
        /// </summary>
        private void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case PowerModes.Resume:
                    LogHelper.LogInfo("睡眠恢复,刷新播放器");
                    RefreshBigCardPlayer();
                    break;
                case PowerModes.Suspend:
                    LogHelper.LogInfo("睡眠");
                    break;
            }
        }

        /// <summary>
        /// Unlocking the session refreshes the player; locking is only logged, and other switch
        /// reasons do nothing.
        /// </summary>
        private void OnSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            switch (e.Reason)
            {
                case SessionSwitchReason.SessionLock:
                    LogHelper.LogInfo("锁屏");
                    break;
                case SessionSwitchReason.SessionUnlock:
                    LogHelper.LogInfo("锁屏恢复,刷新播放器");

                    RefreshBigCardPlayer();
                    break;
            }
        }

        /// <summary>
        /// Any display settings change refreshes the player.
        /// </summary>
        private void OnDisplaySettingsChanged(object sender, EventArgs e)
        {
            try
            {
                LogHelper.LogInfo("显示器恢复,刷新播放器");
                RefreshBigCardPlayer();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }

        #region 推荐Tab部分数据

        public ICollectionView RecommendCollectionView
        {
            get { return _RecommendCollectionView; }
            // Raises PropertyChanged by name on every assignment, rather than going through Set
            // like the other properties.
            set
            {
                _RecommendCollectionView = value;
                RaisePropertyChanged("RecommendCollectionView");
            }
        }

        public bool bShowOrderMoudle
        {
            get { return _bShowOrderMoudle; }
            set { Set(ref _bShowOrderMoudle, value); }
        }

        public System.ComponentModel.ICollectionView LiveCardsCollectionView
        {
            get { return _LiveCardsCollectionView; }
            set { Set(ref _LiveCardsCollectionView, value); }
        }

        /// <summary>
        /// A plain auto-property: later assignments raise no change notification, so bindings see
        /// only the value present when they read it.
        /// </summary>
        public double insideGridMarginTop { get; set; }

        public double dVirVisibleHeight
        {
            get { return _dVirVisibleHeight; }
            set { Set(ref _dVirVisibleHeight, value); }
        }

        public double dVirExtendHeight
        {
            get { return _dVirExtendHeight; }
            set { Set(ref _dVirExtendHeight, value); }
        }

        /// <summary>
        /// 所有榜单的标题
        /// </summary>
        public string sHomePageAllGameTitle
        {
            get { return _sHomePageAllGameTitle; }
            set { Set(ref _sHomePageAllGameTitle, value); }
        }

        public bool bScrolling
        {
            get { return _bScrolling; }
            set { Set(ref _bScrolling, value); }
        }

        private bool bReqFaceAdv { get; set; }

        #endregion

        #region 分类
        /// <summary>
        /// Also a plain auto-property without change notification.
        /// </summary>
        public bool bNaviSelected { get; set; } = false;


        public int iNavShowIndex
        {
            get { return _iNavShowIndex; }
            set { Set(ref _iNavShowIndex, value); }
        }

        /// <summary>
        /// 列表页的类别id
        /// </summary>
        public int iNaviSelectedGameId
        {
            get { return _iNaviSelectedGameId; }
            set { Set(ref _iNaviSelectedGameId, value); }
        }

        /// <summary>
        /// 列表页的类别名
        /// </summary>
        public string sGameName
        {
            get { return _sGameName; }
            set { Set(ref _sGameName, value); }
        }

        public string sNaviUrl
        {
            get { return _sNaviUrl; }
            set { Set(ref _sNaviUrl, value); }
        }

        public List<NaviStruct.ClassItem> vClassItems
        {
            get { return _vClassItems; }
            set { Set(ref _vClassItems, value); }
        }

        //收藏的分类
        public ObservableCollection<NaviStruct.GameItem> vGameItems
        {
            get { return _vGameItems; }
            set { Set(ref _vGameItems, value); }
        }

        public ICollectionView AllGameCollectionView
        {
            get { return _AllGameCollectionView; }
            set { Set(ref _AllGameCollectionView, value); }
        }

        //全部分类
        public ObservableCollection<NaviStruct.GameItem> vAllGameItems
        {
            get { return _vAllGameItems; }
            set { Set(ref _vAllGameItems, value); }
        }

        //游戏分类
        public ObservableCollection<NaviStruct.CategoryItem> vCategory
        {
            get { return _vCategory; }
            set { Set(ref _vCategory, value); }
        }

        //游戏详情,只用第一个
        public ObservableCollection<NaviStruct.GameItem> vNaviGameItems
        {
            get { return _vNaviGameItems; }
            set { Set(ref _vNaviGameItems, value); }
        }

        public int iCategoryId
        {
            // Read-only; the category id changes only through its backing field.
            get { return _iCategoryId; }
        }

        public string sSearchGame
        {
            get { return _sSearchGame; }
            set { Set(ref _sSearchGame, value); }
        }

        /// <summary>
        /// Plain auto-property starting at 0, with no change notification.
        /// </summary>
        public int iNaviGameItemsNum
        {
            get; set;
        } = 0;

        public int iCatagoryPageNum
        {
            get
            {
                return _iPageNum;
            }

            set
            {
                Set(ref _iPageNum, value);
            }
        }

        public int iCatagoryPageMaxNum
        {
            get
            {
                return _iPageMaxNum;
            }
            set
            {
                Set(ref _iPageMaxNum, value);
            }
        }

        public bool bNaviWarning
        {
            get { return _bNaviWarning; }
            // Setting true (re)starts a 5000 ms timer that sets the warning back to false. A
            // pending timer is removed first, so every new warning is shown for a full 5 s.
            // Setting false does not cancel a pending timer.
            set
            {
                Set(ref _bNaviWarning, value);
                if (bNaviWarning == true)
                {
                    if (_lNaviWarningask != 0)
                    {
                        DelayTaskHelp.Instance.RemoveTaskId(_lNaviWarningask);
                        _lNaviWarningask = 0;
                    }
                    _lNaviWarningask = DelayTaskHelp.Instance.AddTask(5000, (o) =>
                    {
                        bNaviWarning = false;
                    }, null);
                }
            }
        }
        #endregion


        //背景图
        public BitmapImage imgBigCardBackground
        {
            get { return _imgBigCardBackground; }
            set { Set(ref _imgBigCardBackground, value); }
        }

        public string sHomePageUrls
        {
            get { return _sHomePageUrls; }
            set { Set(ref _sHomePageUrls, value); }
        }

        public bool bHaveHomepageUrls
        {
            get { return _bHaveHomepageUrls; }
            set { Set(ref _bHaveHomepageUrls, value); }
        }

        public ObservableCollection<CardInfo> vBigCardList
        {
            get { return _vBigCardList; }
            set { Set(ref _vBigCardList, value); }
        }

        public CardInfo BigCardInfo
        {
            get { return _BigCardInfo; }
            set { Set(ref _BigCardInfo, value); }
        }

        public int iHoverBigCardIndex
        {
            get { return _iHoverBigCardIndex; }
            set { Set(ref _iHoverBigCardIndex, value); }
        }

        public long lHoverPresenterId
        {
            get { return _lHoverPresenterId; }
            set { Set(ref _lHoverPresenterId, value); }
        }

        public int iBigCardPlayIndex
        {
            get { return _iBigCardPlayIndex; }
            set { Set(ref _iBigCardPlayIndex, value); }
        }
     

        public Point vPlayerArea
        {
            get { return _vPlayerArea; }
            // A negative coordinate also hides the blur image. The (0,0) used to collapse the
            // player area doesn't trigger that.
            set
            {
                Set(ref _vPlayerArea, value);
                if (vPlayerArea.X < 0 || vPlayerArea.Y < 0)
                {                  
                    bBlurImageShow = false;
                }
            }
        }

        public Rect tVideoBackRect
        {
            get { return _tVideoBackRect; }
            set { Set(ref _tVideoBackRect, value); }
        }

        public Rect tVideoAllRect
        {
            get { return _tVideoAllRect; }
            set { Set(ref _tVideoAllRect, value); }
        }

        public int iVideoTitleMaxWidth
        {
            get { return _iVideoTitleMaxWidth; }
            set { Set(ref _iVideoTitleMaxWidth, value); }
        }

        public bool bBlurImageShow
        {
            get { return _bBlurImageShow; }
            set { Set(ref _bBlurImageShow, value); }
        }

        /// <summary>
        /// Set to kPayRoom or kNormalRoom from the limit-info reply, and to kNoLivingStream when no
        /// stream can be selected.
        /// </summary>
        public LiveRoomType eBigCardRoomType
        {
            get { return _eBigCardRoomType; }
           set 
            {
                Set(ref _eBigCardRoomType, value); 
            }
        }

        public BigCardLiveStateType eBigCardState
        {
            get
            {
                return _eBigCardState;
            }
            // Failure paths set kStreamError before asking for a retry. HandleLivingStream and its
            // delayed check promote kStartUpNotAutoPlay to kNormal only when playback starts.
            set
            {
                Set(ref _eBigCardState, value);
            }
        }

        public bool bHoverBigCard
        {
            get
            {
                return _bHoverBigCard;
            }
            set
            {
                Set(ref _bHoverBigCard, value);
            }
        }

        /// <summary>
        /// 默认封面图
        /// </summary>
        public BitmapImage DefaultImage
        {
            get { return _defaultImage; }
        }

        /// <summary>
        /// 加载中封面图
        /// </summary>
        public BitmapImage LoadingImage
        {
            // Placeholder that RefreshBigCardImage shows while a cover downloads and when a
            // download yields no image.
            get { return _loadingImage; }
        }

        #region 壳面相关

        //推荐数据列表
        public List<CardInfo> vRecommendCardList
        {
            // vRecommendCardList is a List, so adding or removing items raises no notification;
            // only replacing the whole list does.
            get { return _vRecommendCardList; }
            set { Set(ref _vRecommendCardList, value); }
        }

        public ObservableCollection<CardInfo> vCardList
        {
            get { return _vCardList; }
            set { Set(ref _vCardList, value); }
        }

        public int iOneRowCount
        {
            get { return _iOneRowCount; }
            set { Set(ref _iOneRowCount, value); }
        }

        public double CardWidth
        {
            get { return _cardWidth; }
            set { Set(ref _cardWidth, value); }
        }

        public double CardHeight
        {
            get { return _cardHeight; }
            set { Set(ref _cardHeight, value); }
        }

        public Thickness CardMargin
        {
            get { return _cardMargin; }
            set { Set(ref _cardMargin, value); }
        }

        public Thickness ScrollerMargin
        {
            get { return _scrollerMargin; }
            set { Set(ref _scrollerMargin, value); }
        }

        //大卡背景大小
        public double dBigCardBackViewWidth
        {
            get { return _dBigCardBackViewWidth; }
            set { Set(ref _dBigCardBackViewWidth, value); }
        }

        //大卡背景大小
        public double dBigCardBackViewHeight
        {
            get { return _dBigCardBackViewHeight; }
            set { Set(ref _dBigCardBackViewHeight, value); }
        }

        //大卡大小
        public double dBigCardViewWidth
        {
            get { return _dBigCardViewWidth; }
            set { Set(ref _dBigCardViewWidth, value); }
        }

        //大卡大小
        public double dBigCardViewHeight
        {
            get { return _dBigCardViewHeight; }
            set { Set(ref _dBigCardViewHeight, value); }
        }

        //到顶大小
        public double dEpcViewHeight
        {
            get { return _dEpcViewHeight; }
            set { Set(ref _dEpcViewHeight, value); }
        }

        //大卡上部文本区域高度
        public double dBigCardTopTextHeight
        {
            // Height of the big card's upper text area, per the field's own label.
            get { return _dBigCardTopTextHeight; }
            set { Set(ref _dBigCardTopTextHeight, value); }
        }

        //大卡上部功能区域高度
        public double dBigCardTopBtnHeight
        {
            get { return _dBigCardTopBtnHeight; }
            set { Set(ref _dBigCardTopBtnHeight, value); }
        }

        public double dBigCardEnterBtnHeight
        {
            get { return _dBigCardEnterBtnHeight; }
            set { Set(ref _dBigCardEnterBtnHeight, value); }
        }

        //大卡上部游戏录播已结束备播画面播放出错区域高度
        public double dBigCardErroInfoHeight
        {
            // Height of the big card's upper area used for ended, replay, standby and
            // playback-error states.
            get { return _dBigCardErroInfoHeight; }
            set { Set(ref _dBigCardErroInfoHeight, value); }
        }

        //视频层高度
        public double dVideoCardViewHeight
        {
            get { return _dVideoCardViewHeight; }
            set { Set(ref _dVideoCardViewHeight, value); }
        }

        //视频层宽度
        public double dVideoCardViewWidth
        {
            get { return _dVideoCardViewWidth; }
            set { Set(ref _dVideoCardViewWidth, value); }
        }

        //大卡区间
        public Thickness tPageGridMargin
        {
            get { return _tPageGridMargin; }
            set { Set(ref _tPageGridMargin, value); }
        }

        //创建两行推荐卡片区域
        public double dRecommendTwoLineHeight
        {
            // Height of the area that holds two rows of recommendation cards.
            get { return _dRecommendTwoLineHeight; }
            set { Set(ref _dRecommendTwoLineHeight, value); }
        }
        #endregion
    }
}
