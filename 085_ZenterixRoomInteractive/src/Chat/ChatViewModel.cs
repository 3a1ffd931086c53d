/*
 * Turns room notices that arrive as Jce byte payloads into PublicMessage items for a chat list and
 * for a floating enter banner. Handlers registered with NetImpl decode each payload and check the
 * room's filter settings where they apply. Each handler then appends its item, under a lock, to a
 * cache list for its kind, and several handlers route the current user's own items to a shared
 * priority list instead. Two System.Timers timers are started and stopped through the InvokeChat
 * dispatch: one moves a bounded batch into vPublicMsg on the UI thread on each tick, and the other
 * feeds the floating enter banner and the high-noble message slot. Chat lines also get their badge
 * and icon widths summed, so that leading spaces can push the text past the nick and icons.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using BelvaTra.Dispatcher;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using Zenterix.Converter;
using Zenterix.Converter.Interface;
using Zenterix.MsgBus;
using Zenterix.RoomInteractive.Activity;
using Zenterix.RoomInteractive.BannerFlyout;
using Zenterix.RoomInteractive.Model;
using Zenterix.RoomInteractive.Module.Effect;
using Zenterix.RoomInteractive.UPInter;
using Zenterix.RoomInteractive.Ui;
using Zenterix.RoomInteractive.ViewModel;
using Wup;
using Timer = System.Timers.Timer;

namespace Zenterix.RoomInteractive.Chat
{
    /// <summary>
    /// Hands itself to CustomPendantMgr as the download delegate in the constructor. The cache
    /// lists below are written by network handlers and read by timer threads, so each of them is
    /// touched only inside a lock on that same list.
    /// </summary>
    public class ChatViewModel : ViewModelBase, ICustomPendantDownloadDelegate
    {
        /// <summary>
        /// Lazy&lt;T&gt; with only a factory uses its thread-safe default mode, so the first read
        /// of Instance builds the shared object once.
        /// </summary>
        private static readonly Lazy<ChatViewModel> lazy = new Lazy<ChatViewModel>(() => new ChatViewModel());

        #region 属性

        /// <summary>
        /// DoOnInvokeActivity sets this true when an enter request arrives before SetActivityManger
        /// has supplied a manager. It sets it false when the request reaches a manager.
        /// </summary>
        public bool IsUnInitActivity { get; set; } = true;

        public void OnDownloadFail(object callbackObj, string sImageUrl)
        {
        }

        public void OnDownloadSuccess(object callbackObj, string sImageUrl)
        {
        }

        /// <summary>
        /// Invoked on the UI thread right after each batch is appended to vPublicMsg.
        /// </summary>
        public Action ActScrollToEnd { get; set; }

        private bool _bAutoScrollToEnd = true;

        public bool bAutoScrollToEnd
        {
            get => _bAutoScrollToEnd;
            set
            {
                _bAutoScrollToEnd = value;
                RaisePropertyChanged("bAutoScrollToEnd");
            }
        }

        /// <summary>
        /// msgInsertTimer starts at 150 ms and then switches between 100 and 140 ms; it fills
        /// vPublicMsg. floatTimer runs every 240 ms and drives the floating banner and the
        /// high-noble slot. Both handlers stop their own timer first and start it again only when
        /// their work is done, so the next tick is counted from the end of the current one.
        /// </summary>
        private Timer msgInsertTimer, floatTimer;

        /// <summary>
        /// Chat lines from other users, room manager notices and other users' new-noble notices.
        /// Handlers trim it at 50 by dropping the oldest 25, except the new-noble path, which adds
        /// without trimming.
        /// </summary>
        private readonly List<PublicMessage> vMsgCache = new List<PublicMessage>();
        /// <summary>
        /// Priority list holding the current user's own chat, gift, lottery, TV, broadcast, noble
        /// and noble-enter items, plus the system notice. OnMsgInsertElapsed takes up to three of
        /// these before any other cache on every tick.
        /// </summary>
        private readonly List<PublicMessage> vSpecialCache = new List<PublicMessage>();
        /// <summary>
        /// Other users' noble or ride-pet enter notices. OnFloatElapsed reads these before
        /// vJiaoYouCache when choosing the next floating enter item.
        /// </summary>
        private readonly List<PublicMessage> vNobelCache = new List<PublicMessage>();

        /// <summary>
        /// Extra references to chat messages whose sender has noble level 4 to 6. OnFloatElapsed
        /// publishes them one at a time through Nobel3SendMsg.
        /// </summary>
        private readonly List<PublicMessage> vNobel3Cache = new List<PublicMessage>();
        /// <summary>
        /// Single gifts, lottery results, and enter items that OnFloatElapsed decides to write as
        /// chat lines rather than float.
        /// </summary>
        private readonly List<PublicMessage> vPropCache = new List<PublicMessage>();
        private readonly List<PublicMessage> vBroadCastCache = new List<PublicMessage>();
        /// <summary>
        /// Grouped gifts (iItemGroup above 1), keyed by sender uid, so a repeat from the same
        /// sender updates one entry instead of adding lines. An entry is released to the chat list
        /// once 3 seconds pass without an update.
        /// </summary>
        private readonly Dictionary<long, PublicMessage> dictPropCache = new Dictionary<long, PublicMessage>();
        /// <summary>
        /// Multi-audio room enter messages. The float logic uses them only when vNobelCache has
        /// nothing to offer.
        /// </summary>
        private List<PublicMessage> vJiaoYouCache = new List<PublicMessage>();
        private readonly List<PublicMessage> vTVCache = new List<PublicMessage>();
        private readonly List<PublicMessage> vEmoticonCache = new List<PublicMessage>();

        /// <summary>
        /// Collection bound to the chat view. New items are appended in the UI-thread callback of
        /// OnMsgInsertElapsed. It is emptied completely when it grows past 4000 items or when chat
        /// is left.
        /// </summary>
        private ObservableCollection<PublicMessage> _vPublicMsg =
            new ObservableCollection<PublicMessage>();

        public ObservableCollection<PublicMessage> vPublicMsg
        {
            get => _vPublicMsg;
            set
            {
                _vPublicMsg = value;
                RaisePropertyChanged("vPublicMsg");
            }
        }

        /// <summary>
        /// Current message in the high-noble slot. It is replaced at most once every 2 seconds
        /// while bHasNobel3Msg is true.
        /// </summary>
        private PublicMessage _nobel3SendMsg = new PublicMessage();

        public PublicMessage Nobel3SendMsg
        {
            get => _nobel3SendMsg;
            set => Set(() => Nobel3SendMsg, ref _nobel3SendMsg, value);
        }

        /// <summary>
        /// True while the float banner shows an item that had others queued behind it. It decides
        /// which of the two branches OnFloatElapsed uses to pick the next item.
        /// </summary>
        private bool _bHasFloatNobelEnterItem;

        public bool bHasFloatNobelEnterItem
        {
            get => _bHasFloatNobelEnterItem;
            set => Set(() => bHasFloatNobelEnterItem, ref _bHasFloatNobelEnterItem, value);
        }

        /// <summary>
        /// True while a high-noble message is on show. It makes OnFloatElapsed wait 2 seconds
        /// before replacing it, and it is cleared when a wait ends with nothing queued.
        /// </summary>
        private bool _bHasNobel3Msg;

        public bool bHasNobel3Msg
        {
            get => _bHasNobel3Msg;
            set => Set(() => bHasNobel3Msg, ref _bHasNobel3Msg, value);
        }

        /// <summary>
        /// Times in DateTime ticks (100 ns units): the last float banner pick, the last high-noble
        /// pick, and the last TV barrage that was accepted.
        /// </summary>
        private long lastNobelFloatTime;
        private long lastNobel3MsgTime;
        private long lLastTVTime;

        private PublicMessage _FloatNobelEnterMsg = new PublicMessage();

        public PublicMessage FloatNobelEnterMsg
        {
            get => _FloatNobelEnterMsg;
            set => Set(() => FloatNobelEnterMsg, ref _FloatNobelEnterMsg, value);
        }

        /// <summary>
        /// Item most recently placed in the float banner. When the queues later run dry, the
        /// first-item branch of OnFloatElapsed adds it once to vPropCache so it also shows as a
        /// chat line, then clears it.
        /// </summary>
        private PublicMessage _lastFloatEnterMsg;
        /// <summary>
        /// Font used by MeasureNickShowWidth, which measures nicks at size 14.
        /// </summary>
        private Typeface _typeface = new Typeface(new FontFamily("微软雅黑"), FontStyles.Normal, default, FontStretches.Normal);
        /// <summary>
        /// URLs already handed to a background download by GetImageCachePathByUrl, so a repeated
        /// icon does not start a second download. DownLoadImage removes a URL only after its file
        /// has been written.
        /// </summary>
        private readonly List<string> DownLoadIngImage = new List<string>();

        private bool _bShowMore;

        public bool bShowMore
        {
            get => _bShowMore;
            set => Set(() => bShowMore, ref _bShowMore, value);
        }

        /// <summary>
        /// Supplied through SetActivityManger. DoOnInvokeActivity forwards enter and leave requests
        /// to it.
        /// </summary>
        private ActivityMangerFunc activityMgr;

        public static ChatViewModel Instance => lazy.Value;

        #endregion

        #region 构造函数

        /// <summary>
        /// Builds the two timers without starting them; DoOnInvokeChat starts them when chat is
        /// entered. All steps share one try block, so an exception in an early step silently skips
        /// the later ones, including InitActions.
        /// </summary>
        public ChatViewModel()
        {
            try
            {
                CustomPendantMgr.Instance().SetDownloadDelegate(this);
                msgInsertTimer = new Timer(150.0);
                msgInsertTimer.Elapsed += OnMsgInsertElapsed;

                floatTimer = new Timer(240.0);
                floatTimer.Elapsed += OnFloatElapsed;

                // Room manager notices from the watch-room role object now flow into
                // OnActRoomMgrNotice and from there into the normal chat queue.
                CenterInfo.Instance.WatchRoomInfo.UserRoomRole.ActRoomMgrNotice = OnActRoomMgrNotice;


                InitActions();
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Queues the fixed platform notice in vSpecialCache, the first cache drained.
        /// DoOnInvokeChat calls it after starting the timers on each enter, so the notice shows on
        /// the first insert tick.
        /// </summary>
        public void InsertSystemMessage()
        {
            try
            {
                var msg = new PublicMessage
                {
                    kMsgKind = PublicMessage.MsgKind.IsSystemNotice,
                    Nick = "",
                    SpeakContent =
                        "系统消息：本平台对直播内容进行24小时巡查，禁止任何传播违法、违规、低俗、暴力等不良信息的行为。请勿轻信各类代练、代抽、刷钻、刷皮肤，购买礼包码、游戏币等广告信息。切勿与他人私下交易，以免上当受骗。",
                };
                lock (vSpecialCache)
                {
                    vSpecialCache.Add(msg);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Trims before adding. With 51 items queued, the oldest 25 are removed and the notice is
        /// appended, leaving 27.
        /// </summary>
        private void OnActRoomMgrNotice(string content)
        {
            try
            {
                var msg = new PublicMessage
                {
                    kMsgKind = PublicMessage.MsgKind.IsRoomMgrNotice,
                    SpeakContent = content
                };
                lock (vMsgCache)
                {
                    if (vMsgCache.Count > 50)
                    {
                        vMsgCache.RemoveRange(0, 25);
                    }

                    vMsgCache.Add(msg);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wires the event sources: a filter-change callback, two UIDispatcher keys and the network
        /// signal handlers. Two signals are registered at once; the rest are registered on a task
        /// scheduled on SchedulerHelper.Current.
        /// </summary>
        private void InitActions()
        {
            try
            {
                var wr = CenterInfo.Instance.WatchRoomInfo;
                // When the viewer changes filters, caches of the now-filtered kinds are emptied at
                // once, so items already queued stop appearing. Filtering enter items also resets
                // the float banner state, so OnFloatElapsed starts from its first-item branch with
                // no last message to write back.
                wr.ActEffectFilterChange += new Action(() =>
                {
                    try
                    {
                        // A null setting leaves every cache untouched.
                        var setting = (Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo).GetFilterSetting();
                        if (setting != null)
                        {
                            if (setting.FilterGift)
                            {
                                lock (dictPropCache)
                                {
                                    dictPropCache.Clear();
                                }

                                lock (vPropCache)
                                {
                                    vPropCache.Clear();
                                }
                            }

                            if (setting.FilterEnter)
                            {
                                lock (vNobelCache)
                                {
                                    vNobelCache.Clear();
                                }

                                lock (vJiaoYouCache)
                                {
                                    vJiaoYouCache.Clear();
                                }

                                if (bHasFloatNobelEnterItem)
                                {
                                    bHasFloatNobelEnterItem = false;
                                }

                                _lastFloatEnterMsg = null;
                            }

                            if (setting.FilterTV)
                            {
                                lock (vTVCache)
                                {
                                    vTVCache.Clear();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // Dispatcher messages are keyed by the type's full name string. The as-cast
                // ignores any payload of another type under the same key.
                UIDispatcher.Instance.Register(typeof(InvokeChat).ToString(), obj =>
                {
                    try
                    {
                        var msg = obj as InvokeChat;
                        if (msg != null)
                        {
                            DoOnInvokeChat(msg.bEnter);
                        }

                        return;
                    }
                    catch
                    {
                    }
                });
                UIDispatcher.Instance.Register(typeof(InvokeActivity).ToString(), obj =>
                {
                    try
                    {
                        var msg = obj as InvokeActivity;
                        if (msg != null)
                        {
                            DoOnInvokeActivity(msg.bEnter);
                        }

                        return;
                    }
                    catch
                    {
                    }
                });
                // Each registration passes a signal id, a handler that receives the raw payload
                // bytes, and a lambda that reads an InteractiveVM receive flag. The handlers
                // decode the bytes into typed notices themselves.
                NetImpl.RegisterSignal(6110, OnCallNobelNotice,
                    () => InteractiveVM.Instance.bRecvVipEnterNotice);
                NetImpl.RegisterSignal(6115, OnCallAudioRoomEnter, () => InteractiveVM.Instance.bRecvChatNotice);
                // Registration of the remaining signals runs on a task scheduled on
                // SchedulerHelper.Current. Its exceptions are swallowed inside the task.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        NetImpl.RegisterSignal(1400, OnCallMessageNotice,
                            () => InteractiveVM.Instance.bRecvChatNotice);
                        NetImpl.RegisterSignal(6501, OnCallPropNotice,
                            () => InteractiveVM.Instance.bRecvPropNotice);
                        NetImpl.RegisterSignal(6605, OnCallBroadcast,
                            () => InteractiveVM.Instance.bRecvChatNotice);
                        NetImpl.RegisterSignal(6298, OnCallTV, () => InteractiveVM.Instance.bRecvChatNotice);
                        NetImpl.RegisterSignal(6616, OnCallLottery, () => InteractiveVM.Instance.bRecvChatNotice);
                        NetImpl.RegisterSignal(1001, OnCallNewNobel, () => InteractiveVM.Instance.bRecvChatNotice);
                        NetImpl.RegisterSignal(1420, OnCallEmoticonNotice,
                            () => InteractiveVM.Instance.bRecvChatNotice);
                    }
                    catch
                    {
                    }
                }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch
            {
            }
        }

        /// <summary>
        /// An enter request with no manager only records IsUnInitActivity = true and runs nothing.
        /// A leave request is forwarded only when a manager exists.
        /// </summary>
        private void DoOnInvokeActivity(bool bEnter)
        {
            if (bEnter)
            {
                if (activityMgr == null)
                {
                    IsUnInitActivity = true;
                    return;
                }

                IsUnInitActivity = false;
                activityMgr.DoRunActivity(bEnter);
            }
            else
            {
                activityMgr?.DoRunActivity(bEnter);
            }
        }

        /// <summary>
        /// Entering starts both timers if they are idle and queues the system notice. Leaving stops
        /// both timers, empties every cache, resets the float and high-noble flags, clears the
        /// bound list, and asks the effect views to clean up.
        /// </summary>
        private void DoOnInvokeChat(bool bEnter)
        {
            try
            {
                if (bEnter)
                {
                    // Checking Enabled first means a repeated enter leaves a running timer alone.
                    // It still queues another system notice each time.
                    if (!msgInsertTimer.Enabled)
                    {
                        msgInsertTimer.Start();
                    }

                    if (!floatTimer.Enabled)
                    {
                        floatTimer.Start();
                    }

                    InsertSystemMessage();
                }
                else
                {
                    if (msgInsertTimer.Enabled)
                    {
                        msgInsertTimer.Stop();
                    }

                    if (floatTimer.Enabled)
                    {
                        floatTimer.Stop();
                    }

                    // Caches are cleared after the timers stop, so a tick that is already running
                    // may still move a few items before the clear.
                    try
                    {
                        lock (vPropCache)
                        {
                            vPropCache.Clear();
                        }

                        lock (dictPropCache)
                        {
                            dictPropCache.Clear();
                        }

                        lock (vNobelCache)
                        {
                            vNobelCache.Clear();
                        }

                        lock (vNobel3Cache)
                        {
                            vNobel3Cache.Clear();
                        }

                        lock (vMsgCache)
                        {
                            vMsgCache.Clear();
                        }

                        lock (vTVCache)
                        {
                            vTVCache.Clear();
                        }

                        lock (vJiaoYouCache)
                        {
                            vJiaoYouCache.Clear();
                        }

                        lock (vBroadCastCache)
                        {
                            vBroadCastCache.Clear();
                        }

                        lock (vEmoticonCache)
                        {
                            vEmoticonCache.Clear();
                        }

                        lock (vSpecialCache)
                        {
                            vSpecialCache.Clear();
                        }
                    }
                    catch
                    {
                    }

                    // Without these resets, the next enter would resume in the replace-the-banner
                    // branch of OnFloatElapsed and re-queue an old float item.
                    _lastFloatEnterMsg = null;
                    bHasFloatNobelEnterItem = false;
                    bHasNobel3Msg = false;
                    vPublicMsg.Clear();
                    // BannerFlyoutViewModel is cleaned only when gift effects are not filtered.
                    // EffectViewModel is cleaned unless both gift effects and enter effects are
                    // filtered.
                    var setting = (Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo).GetFilterSetting();
                    if (!setting.FilterGiftEffect)
                    {
                        BannerFlyoutViewModel.Instance().CleanAll();
                    }

                    if (!setting.FilterGiftEffect || !setting.FilterEnter)
                    {
                        EffectViewModel.Instance.CleanAll();
                    }
                }
            }
            catch
            {
            }
        }

        #region 缓存图片处理

        /// <summary>
        /// Fills up to three CustomVest slots of msg from its custom vest URL list. Cached images
        /// also supply height, width and bytes; uncached ones are requested from CustomPendantMgr
        /// with the message as the callback object.
        /// </summary>
        private void InsertPendant(ref PublicMessage msg)
        {
            try
            {
                var iIndex = 0;
                var util = CustomPendantMgr.Instance();
                var listNeedDown = new List<string>();
                // Empty URLs are skipped without using a slot, so slots follow the non-empty URLs.
                // For ["", a, b], a fills CustomVest1 and b fills CustomVest2. A fourth non-empty
                // URL is never reached because of the break at three.
                foreach (var sImageUrl in msg.vCustomVestImageUrlList)
                {
                    if (sImageUrl.Length > 0)
                    {
                        var imageObj = util.GetCachePendantImage(sImageUrl);
                        switch (iIndex)
                        {
                            case 0:
                                msg.CustomVest1.sImageUrl = sImageUrl;
                                if (imageObj != null)
                                {
                                    msg.CustomVest1.iImageHeight = imageObj.iHeight;
                                    msg.CustomVest1.iImageWidth = imageObj.iWidth;
                                    msg.CustomVest1.ImageData = imageObj.dataBytes;
                                }

                                break;
                            case 1:
                                msg.CustomVest2.sImageUrl = sImageUrl;
                                if (imageObj != null)
                                {
                                    msg.CustomVest2.iImageHeight = imageObj.iHeight;
                                    msg.CustomVest2.iImageWidth = imageObj.iWidth;
                                    msg.CustomVest2.ImageData = imageObj.dataBytes;
                                }

                                break;
                            case 2:
                                msg.CustomVest3.sImageUrl = sImageUrl;
                                if (imageObj != null)
                                {
                                    msg.CustomVest3.iImageHeight = imageObj.iHeight;
                                    msg.CustomVest3.iImageWidth = imageObj.iWidth;
                                    msg.CustomVest3.ImageData = imageObj.dataBytes;
                                }

                                break;
                        }

                        if (imageObj == null)
                        {
                            listNeedDown.Add(sImageUrl);
                        }

                        iIndex++;
                        if (iIndex >= 3)
                        {
                            break;
                        }
                    }
                }

                // Download requests are sent after the loop, one per URL that had no cached image.
                // A slot without image data still keeps its sImageUrl.
                foreach (var url in listNeedDown)
                {
                    util.DownLoadImage(msg, url);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 相爱相杀

        /// <summary>
        /// Decodes a multi-audio room enter notice into an enter message for the float logic. A uid
        /// above 0 marks a logged-in user, so uid 0 or a negative value gives IsLoginUser = false.
        /// </summary>
        private void OnCallAudioRoomEnter(List<byte> vData)
        {
            try
            {
                var js = new Wup.Jce.JceInputStream(vData.ToArray());
                var rsp = new MultiAudioRoomEnterMsg();
                rsp.ReadFrom(js);
                var msg = new PublicMessage
                {
                    kMsgKind = PublicMessage.MsgKind.IsMakeFriendRoomUserEnter
                };

                msg.Nick = rsp.tDecorationInfo.tUserInfo.sNickName;
                msg.Uid = rsp.tDecorationInfo.tUserInfo.lUid;
                if (rsp.tDecorationInfo.tUserInfo.lUid > 0)
                {
                    msg.IsLoginUser = true;
                }
                else
                {
                    msg.IsLoginUser = false;
                }

                // The cap is larger here. At 101 items the oldest 40 are dropped, leaving 61 plus
                // the new one.
                lock (vJiaoYouCache)
                {
                    if (vJiaoYouCache.Count > 100)
                    {
                        vJiaoYouCache.RemoveRange(0, 40);
                    }

                    vJiaoYouCache.Add(msg);
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Builds a dynamic emoji chat line from the first emoticon in the notice and ignores any
        /// others. A notice with a null or empty emoticon list is dropped.
        /// </summary>
        private void OnCallEmoticonNotice(List<byte> vData)
        {
            try
            {
                var js = new Wup.Jce.JceInputStream(vData.ToArray());
                var rsp = new ExpressionEmoticonNotice();
                rsp.ReadFrom(js);
                if (rsp.vEmoticon == null || rsp.vEmoticon.Count < 1)
                {
                    return;
                }

                // The local image path comes from the emoticon id together with its frame index in
                // text form.
                var sEmoji = LocalPathToImageConvertForDynamicEmoji.EmojiIDToLocalPath(
                    rsp.vEmoticon[0].sEmoticonId, rsp.vEmoticon[0].iFrameIdx.ToString());
                var msg = new PublicMessage();
                // A MessageNotice is assembled from the decoration fields only so that InsertVest
                // and InsertVestSuffix can fill badges, noble data and custom vest URLs. The width
                // they add up in len is not used further here.
                var msgNotice = new MessageNotice
                {
                    lPid = rsp.lPid,
                    vDecorationPrefix = rsp.tDecoration.vDecorationPrefix,
                    vDecorationSuffix = rsp.tDecoration.vDecorationSuffix,
                    vBulletPrefix = rsp.tDecoration.vBulletPrefix,
                    tUserInfo = rsp.tDecoration.tUserInfo
                };
                msg.Nick = msgNotice.tUserInfo.sNickName;
                msg.kMsgKind = PublicMessage.MsgKind.IsDynamicEmoji;
                msg.sDynamicEmojiPath = sEmoji;
                msg.Uid = rsp.tDecoration.tUserInfo.lUid;
                var len = 0;
                InsertVest(ref msgNotice, ref msg, ref len);
                InsertVestSuffix(ref msgNotice, ref msg, ref len);

                // InsertMsg does not run for emoji lines, so InsertPendant attaches the custom
                // vest images instead, without the line-width layout.
                InsertPendant(ref msg);
                lock (vEmoticonCache)
                {
                    if (vEmoticonCache.Count > 30)
                    {
                        vEmoticonCache.RemoveRange(0, 15);
                    }

                    vEmoticonCache.Add(msg);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// New or renewed noble notice for this room. It is dropped when enter items are filtered
        /// or when its pid differs from the watched room's pid.
        /// </summary>
        private void OnCallNewNobel(List<byte> vData)
        {
            try
            {
                if (CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterEnter)
                {
                    return;
                }

                var js = new Wup.Jce.JceInputStream(vData.ToArray());
                var rsp = new NobleNotice();
                rsp.ReadFrom(js);
                if (rsp.tNobleInfo.lPid != CenterInfo.Instance.lRoomPid)
                {
                    return;
                }

                // An iOpenFlag of 2 marks a renewal; any other value is treated as a new opening.
                var msg = new PublicMessage
                {
                    kMsgKind = PublicMessage.MsgKind.IsNewNoble,
                    bIsRenew = rsp.tNobleInfo.iOpenFlag == 2,
                    Noble = rsp.tNobleInfo,
                    Uid = rsp.tNobleInfo.lUid,
                    Nick = rsp.tNobleInfo.sNickName
                };
                // The current user's own notice goes to the priority list. Others go to vMsgCache,
                // which is not trimmed on this path.
                if (rsp.tNobleInfo.lUid == CenterInfo.Instance.UserId().lUid)
                {
                    lock (vSpecialCache)
                    {
                        vSpecialCache.Add(msg);
                    }
                }
                else
                {
                    lock (vMsgCache)
                    {
                        vMsgCache.Add(msg);
                    }
                }
                // The effect view is told in both cases, after the chat item is queued.
                EffectViewModel.Instance.DoNewNobleNotice(rsp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gift lottery result. It is dropped when gifts are filtered, and the current user's own
        /// results go to the priority list.
        /// </summary>
        private void OnCallLottery(List<byte> vData)
        {
            try
            {
                if (CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterGift)
                {
                    return;
                }

                var js = new Wup.Jce.JceInputStream(vData.ToArray());
                var rsp = new ItemLotterySubNotice();
                rsp.ReadFrom(js);
                var msg = new PublicMessage
                {
                    kMsgKind = PublicMessage.MsgKind.IsPropertyLottery,
                    Nick = rsp.sSenderNick,
                    PropId = rsp.iItemType,
                    PropCount = rsp.iItemCount,
                    Uid = rsp.lSenderUid,
                    GetGiftNick = rsp.sPidNick,
                    GetGiftUid = rsp.lPid,
                    iLotteryPropId = rsp.iLotteryItemType,
                    iLotteryPropCount = rsp.iLotteryItemCount
                };
                // The displayed prop name comes from the lottery item type, not from iItemType
                // stored in PropId.
                msg.sPropName = PropertyImpl.GetPropName(msg.iLotteryPropId);
                if (rsp.lSenderUid == CenterInfo.Instance.UserId().lUid)
                {
                    lock (vSpecialCache)
                    {
                        vSpecialCache.Add(msg);
                    }
                }
                else
                {
                    lock (vPropCache)
                    {
                        vPropCache.Add(msg);
                    }
                }
            }
            catch
            {
            }
        }

        #region 特效房

        /// <summary>
        /// TV barrage notice, dropped when TV items are filtered.
        /// </summary>
        private void OnCallTV(List<byte> vData)
        {
            try
            {
                if (CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterTV)
                {
                    return;
                }

                var js = new Wup.Jce.JceInputStream(vData.ToArray());
                var rsp = new OnTVBarrageNotice();
                rsp.ReadFrom(js);
                // 1,000,000 ticks is 0.1 s. A notice arriving 50 ms after the last accepted one is
                // parsed and then discarded. lLastTVTime moves only when a notice is accepted, so
                // a steady stream passes about ten per second.
                if (DateTime.Now.Ticks - lLastTVTime > 1000000)
                {
                    lLastTVTime = DateTime.Now.Ticks;
                    // The fans badge counts only when its level is above 0 and its name is not
                    // empty. Noble data is set through the nested initializer on the message's
                    // existing Noble object.
                    var msg = new PublicMessage
                    {
                        kMsgKind = PublicMessage.MsgKind.IsTVBarrage,
                        IsHasFans = rsp.iBadgeLevel > 0 && rsp.sBadgeName != "",
                        Fans = new BadgeInfo
                        {
                            iBadgeLevel = rsp.iBadgeLevel,
                            sBadgeName = rsp.sBadgeName,
                            lBadgeId = rsp.lBadgeId,
                            tSuperFansInfo = new SuperFansInfo
                            {
                                iSFFlag = rsp.iSFFlag
                            }
                        },
                        Nick = rsp.sNickName,
                        SpeakContent = rsp.tBarrage.sContent,
                        iTVColor = rsp.tBarrage.iTVColor,
                        IsHasNoble = rsp.iNobleLevel > 0,
                        Noble =
                        {
                            iLevel = rsp.iNobleLevel,
                            tLevel = rsp.tNobleLv
                        }
                    };
                    if (rsp.lUid == CenterInfo.Instance.UserId().lUid)
                    {
                        lock (vSpecialCache)
                        {
                            vSpecialCache.Add(msg);
                        }
                    }
                    else
                    {
                        // Trimmed at 20 to the newest 10 before adding.
                        lock (vTVCache)
                        {
                            if (vTVCache.Count > 20)
                            {
                                vTVCache.RemoveRange(0, 10);
                            }

                            vTVCache.Add(msg);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Builds a treasure lottery result as a five-piece colored text line: the winner's nick, a
        /// linking word, the starter's nick, a second linking word, and the prize name.
        /// </summary>
        private void OnCallBroadcast(List<byte> vData)
        {
            try
            {
                var js = new Wup.Jce.JceInputStream(vData.ToArray());
                var rsp = new TreasureLotteryResultNoticePacket();
                rsp.ReadFrom(js);
                var col = new TextInfoCollection();
                col.Add(new TextInfo("#FF8800", rsp.sUserNick));
                // The linking words are black in the light skin and semi-transparent white
                // (#B3FFFFFF) otherwise. The three names keep the fixed orange color.
                col.Add(new TextInfo(
                    AppSettingImpl.iSkinStyle == SkinStyle.Light ? "#000000" : "#B3FFFFFF",
                    " 获得 "));
                col.Add(new TextInfo("#FF8800", rsp.sStarterNick));
                col.Add(new TextInfo(AppSettingImpl.iSkinStyle == SkinStyle.Light
                    ? "#000000"
                    : "#B3FFFFFF",
                    " 派送的 "));
                col.Add(new TextInfo("#FF8800", rsp.sPrizeName));
                var msg = new PublicMessage
                {
                    kMsgKind = PublicMessage.MsgKind.IsTextCollection,
                    textCollection = col
                };
                if (rsp.lUserUid == CenterInfo.Instance.UserId().lUid)
                {
                    lock (vSpecialCache)
                    {
                        vSpecialCache.Add(msg);
                    }
                }
                else
                {
                    // Other users' results are trimmed at 30 to the newest 15 before adding.
                    lock (vBroadCastCache)
                    {
                        if (vBroadCastCache.Count > 30)
                        {
                            vBroadCastCache.RemoveRange(0, 15);
                        }

                        vBroadCastCache.Add(msg);
                    }
                }
            }
            catch
            {
            }
        }

        #region 贵族

        /// <summary>
        /// Noble or ride-pet enter banner, dropped when enter items are filtered. Accepted items
        /// feed the float logic in OnFloatElapsed through vNobelCache, or the priority list for the
        /// current user.
        /// </summary>
        internal void OnCallNobelNotice(List<byte> vData)
        {
            try
            {
                try
                {
                    if (CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterEnter)
                    {
                        return;
                    }

                    var js = new Wup.Jce.JceInputStream(vData.ToArray());

                    var rsp = new VipEnterBanner();
                    rsp.ReadFrom(js);
                    // && binds tighter than ||, so either a noble level from 1 to 6 or a positive
                    // ride pet id is enough. For example, a level 7 noble without a pet is
                    // dropped, while a pet rider with no noble info is kept.
                    if (rsp.tNobleInfo != null && rsp.tNobleInfo.iNobleLevel > 0 && rsp.tNobleInfo.iNobleLevel < 7 ||
                        rsp.tRidePetInfo != null && rsp.tRidePetInfo.lPetId > 0)
                    {
                        // tLevel is created up front so the level fields can be filled below. In
                        // the pet-only case it stays at its defaults while IsHasNoble is still
                        // true.
                        var msg = new PublicMessage
                        {
                            kMsgKind = PublicMessage.MsgKind.IsNobleEnter,
                            Uid = rsp.lUid,
                            IsHasNoble = true,
                            Noble =
                            {
                                tLevel = new NobleLevelInfo()
                            }
                        };

                        if (rsp.tNobleInfo != null)
                        {
                            msg.Noble.iLevel = rsp.tNobleInfo.iNobleLevel;
                            msg.Noble.tLevel.iNobleLevel = rsp.tNobleInfo.iNobleLevel;
                            if (rsp.tNobleInfo.tLevelAttr != null)
                            {
                                msg.Noble.tLevel.iAttrType = rsp.tNobleInfo.tLevelAttr.iAttrType;
                            }
                        }

                        msg.Nick = rsp.sNickName;
                        if (rsp.tRidePetInfo != null)
                        {
                            msg.lDiyPetId = rsp.tRidePetInfo.lPetId;
                        }


                        if (rsp.lUid == CenterInfo.Instance.UserId().lUid)
                        {
                            lock (vSpecialCache)
                            {
                                vSpecialCache.Add(msg);
                            }
                        }
                        else
                        {
                            // Trimmed at 20 to the newest 10 before adding.
                            lock (vNobelCache)
                            {
                                if (vNobelCache.Count > 20)
                                {
                                    vNobelCache.RemoveRange(0, 10);
                                }

                                vNobelCache.Add(msg);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 弹幕

        /// <summary>
        /// Main chat line handler. It decodes the notice, filters it, lays out badges and text,
        /// queues the line, and also copies high-noble senders' lines into vNobel3Cache.
        /// </summary>
        private void OnCallMessageNotice(List<byte> bytes)
        {
            try
            {
                var rsp = WupHelper.ByteToResp<MessageNotice>(bytes.ToArray());
                // Show mode 2 is never written to the list.
                if (rsp == null || rsp.iShowMode == 2)
                {
                    return;
                }

                // The keyword filter applies only to other users' messages. The current user
                // always sees their own text.
                if (rsp.tUserInfo != null && rsp.tUserInfo.lUid != CenterInfo.Instance.UserId().lUid &&
                    CenterInfo.Instance.WatchRoomInfo.BulletScreenFilterKeywords.IsContainKeyword(rsp.sContent))
                {
                    return;
                }

                if (rsp.tUserInfo.lUid == 1)
                {
                    rsp.sContent = rsp.sContent.Replace('\u0001', ' ');
                }

                var msg = new PublicMessage();

                // The order matters. InsertVest sums badge widths into len, InsertVestSuffix adds
                // the V logo width and collects custom vest URLs, and InsertMsg then uses both to
                // place the nick, icons and text.
                var len = 0;
                InsertVest(ref rsp, ref msg, ref len);

                InsertVestSuffix(ref rsp, ref msg, ref len);

                InsertMsg(ref rsp, ref msg, ref len);

                if (rsp.tUserInfo.lUid == CenterInfo.Instance.UserId().lUid)
                {
                    lock (vSpecialCache)
                    {
                        vSpecialCache.Add(msg);
                    }
                }
                else
                {
                    lock (vMsgCache)
                    {
                        if (vMsgCache.Count > 50)
                        {
                            vMsgCache.RemoveRange(0, 25);
                        }

                        vMsgCache.Add(msg);
                    }
                }

                // Noble is set only when InsertVest found a noble decoration. Lines from level 4
                // to 6 are also queued for the high-noble slot, trimmed at 30 to the newest 15.
                if (msg.Noble != null)
                {
                    if (msg.Noble.iLevel >= 4 && msg.Noble.iLevel <= 6)
                    {
                        lock (vNobel3Cache)
                        {
                            if (vNobel3Cache.Count > 30)
                            {
                                vNobel3Cache.RemoveRange(0, 15);
                            }

                            vNobel3Cache.Add(msg);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gift broadcast. Unless gifts are filtered, it becomes either a grouped entry in
        /// dictPropCache or a single chat item. Gift banners and effects are triggered separately,
        /// based only on FilterGiftEffect.
        /// </summary>
        private void OnCallPropNotice(List<byte> bytes)
        {
            try
            {
                var rsp = WupHelper.ByteToResp<SendItemSubBroadcastPacket>(bytes.ToArray());
                if (rsp == null)
                {
                    return;
                }

                if (!CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterGift)
                {
                    // Grouped sends from one sender merge into one entry. Each repeat overwrites
                    // count and group and restarts the 3 second release window through lTicks.
                    // These entries do not take the current user's priority route.
                    if (rsp.iItemGroup > 1)
                    {
                        lock (dictPropCache)
                        {
                            if (dictPropCache.ContainsKey(rsp.lSenderUid))
                            {
                                dictPropCache[rsp.lSenderUid].PropCount = rsp.iItemCount;
                                dictPropCache[rsp.lSenderUid].PropGroup = rsp.iItemGroup;
                                dictPropCache[rsp.lSenderUid].lTicks = DateTime.Now.Ticks;
                            }
                            else
                            {
                                // New senders are no longer tracked once 5000 grouped entries are
                                // pending. Updates to existing senders still apply.
                                if (dictPropCache.Count < 5000)
                                {
                                    var cMsg = new PublicMessage
                                    {
                                        kMsgKind = PublicMessage.MsgKind.IsGift,
                                        Nick = rsp.sSenderNick,
                                        PropId = rsp.iItemType,
                                        PropCount = rsp.iItemCount,
                                        PropGroup = rsp.iItemGroup,
                                        Uid = rsp.lSenderUid,
                                        GetGiftNick = rsp.sPresenterNick,
                                        GetGiftUid = rsp.lPresenterUid,
                                        IsMakeFriendsGift = CenterInfo.Instance.iRoomSourceType == 10,
                                        lTicks = DateTime.Now.Ticks
                                    };
                                    dictPropCache[rsp.lSenderUid] = cMsg;
                                }
                            }
                        }
                    }
                    else
                    {
                        var msg = new PublicMessage
                        {
                            kMsgKind = PublicMessage.MsgKind.IsGift,
                            Nick = rsp.sSenderNick,
                            PropId = rsp.iItemType,
                            PropCount = rsp.iItemCount,
                            Uid = rsp.lSenderUid,
                            GetGiftNick = rsp.sPresenterNick,
                            GetGiftUid = rsp.lPresenterUid,
                            IsMakeFriendsGift = CenterInfo.Instance.iRoomSourceType == 10
                        };
                        if (rsp.lSenderUid == CenterInfo.Instance.UserId().lUid)
                        {
                            lock (vSpecialCache)
                            {
                                vSpecialCache.Add(msg);
                            }
                        }
                        else
                        {
                            lock (vPropCache)
                            {
                                // While the cache holds 20 items or fewer, everything is added.
                                // Above 20, an item with PropId 4 and count 1 is skipped. After
                                // adding, a cache over 100 drops its oldest 20.
                                if (vPropCache.Count <= 20 || msg.PropId != 4 || msg.PropCount != 1)
                                {
                                    vPropCache.Add(msg);
                                }

                                if (vPropCache.Count > 100)
                                {
                                    vPropCache.RemoveRange(0, 20);
                                }
                            }
                        }
                    }
                }

                // Banner and effect dispatch happen even when the chat item was filtered, as long
                // as gift effects are not filtered.
                if (!CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterGiftEffect)
                {
                    BannerFlyoutViewModel.Instance().DoBannerFlyout(rsp);
                    EffectViewModel.Instance.DoItemConsumSubNotify(rsp);
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Drains the caches in a fixed order into one batch of at most six items and appends the
        /// batch to vPublicMsg on the UI thread. The next interval is set from whether the budget
        /// was used up.
        /// </summary>
        private void OnMsgInsertElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                msgInsertTimer.Stop();
                // Shared budget for this tick. Each cache below lowers it and stops taking items
                // when it reaches 0, so caches later in the order may get nothing on a busy tick.
                var iAllMaxCount = 6;
                var insertMsgList = new List<PublicMessage>();
                lock (vSpecialCache)
                {
                    // Up to three priority items first. ElementAtOrDefault(0) with Remove takes
                    // the oldest item.
                    for (var i = 0; iAllMaxCount > 0 && vSpecialCache.Count > 0 && i < 3; i++)
                    {
                        var msg = vSpecialCache.ElementAtOrDefault(0);
                        vSpecialCache.Remove(msg);
                        if (msg != null)
                        {
                            insertMsgList.Add(msg);
                        }

                        iAllMaxCount--;
                    }
                }

                // Releases at most one grouped gift per tick, the first entry found that has gone
                // 3 seconds (30,000,000 ticks) without an update.
                lock (dictPropCache)
                {
                    foreach (var data in dictPropCache)
                    {
                        PublicMessage sMsg = null;
                        if (DateTime.Now.Ticks - data.Value.lTicks > 30000000)
                        {
                            sMsg = data.Value;
                            // The loop breaks right after this removal in both paths below, so the
                            // dictionary is not enumerated again after being changed. When gifts
                            // are filtered, the entry is removed and dropped without using budget.
                            dictPropCache.Remove(data.Key);
                        }

                        if (sMsg != null)
                        {
                            if (CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterGift)
                            {
                                break;
                            }

                            insertMsgList.Add(sMsg);
                            iAllMaxCount--;
                            break;
                        }
                    }
                }

                lock (vMsgCache)
                {
                    // Takes four lines when more than 50 are waiting, otherwise three, within the
                    // remaining budget.
                    var count = vMsgCache.Count > 50 ? 4 : 3;
                    for (var i = 0; i < count && vMsgCache.Count > 0 && iAllMaxCount > 0; i++)
                    {
                        var msg = vMsgCache.ElementAtOrDefault(0);
                        vMsgCache.Remove(msg);
                        if (msg != null)
                        {
                            insertMsgList.Add(msg);
                        }

                        iAllMaxCount--;
                    }
                }

                lock (vPropCache)
                {
                    // Takes three gift items when more than 10 are waiting, otherwise two, within
                    // the remaining budget.
                    var count = vPropCache.Count > 10 ? 3 : 2;
                    for (var i = 0; i < count && vPropCache.Count > 0 && iAllMaxCount > 0; i++)
                    {
                        var msg = vPropCache.ElementAtOrDefault(0);
                        vPropCache.Remove(msg);
                        if (msg != null)
                        {
                            insertMsgList.Add(msg);
                        }

                        iAllMaxCount--;
                    }
                }

                // Broadcast, TV and emoticon caches give at most one item each per tick, in that
                // order.
                lock (vBroadCastCache)
                {
                    if (vBroadCastCache.Count > 0 && iAllMaxCount > 0)
                    {
                        var msg = vBroadCastCache.ElementAtOrDefault(0);
                        vBroadCastCache.Remove(msg);
                        if (msg != null)
                        {
                            insertMsgList.Add(msg);
                        }

                        iAllMaxCount--;
                    }
                }

                lock (vTVCache)
                {
                    if (vTVCache.Count > 0 && iAllMaxCount > 0)
                    {
                        var msg = vTVCache.ElementAtOrDefault(0);
                        vTVCache.Remove(msg);
                        // Unlike the other caches, the TV item is added without a null check.
                        insertMsgList.Add(msg);
                        iAllMaxCount--;
                    }
                }

                lock (vEmoticonCache)
                {
                    if (vEmoticonCache.Count > 0 && iAllMaxCount > 0)
                    {
                        var msg = vEmoticonCache.ElementAtOrDefault(0);
                        vEmoticonCache.Remove(msg);

                        if (msg != null)
                        {
                            insertMsgList.Add(msg);
                        }

                        iAllMaxCount--;
                    }
                }

                // Example trace: 3 priority items, 1 released group gift and 10 chat lines give
                // 3+1+2 = 6, after which gifts, broadcast, TV and emoticon wait for a later tick.
                if (insertMsgList.Count > 0)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            // Above 4000 items the list is emptied completely before this batch is
                            // added, rather than trimmed.
                            if (vPublicMsg.Count > 4000)
                            {
                                vPublicMsg.Clear();
                            }

                            foreach (var msg in insertMsgList)
                            {
                                vPublicMsg.Add(msg);
                            }

                            ActScrollToEnd?.Invoke();
                            // The timer is restarted only after the batch is on screen. It uses
                            // 140 ms when the budget of six was fully used and 100 ms otherwise.
                            if (!msgInsertTimer.Enabled)
                            {
                                if (iAllMaxCount == 0)
                                {
                                    msgInsertTimer.Interval = 140;
                                }
                                else
                                {
                                    msgInsertTimer.Interval = 100;
                                }

                                msgInsertTimer.Start();
                            }
                        }
                        catch
                        {
                        }
                    });
                }
                else
                {
                    // With nothing to insert, the timer restarts at once with its last interval.
                    if (!msgInsertTimer.Enabled)
                    {
                        msgInsertTimer.Start();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs every 240 ms. It picks the next item for the floating enter banner at most once
        /// every 0.8 seconds, and updates the high-noble slot.
        /// </summary>
        private void OnFloatElapsed(object sender, ElapsedEventArgs e)
        {
            floatTimer.Stop();

            #region 头上气泡

            PublicMessage argsEnter = null;
            // 8,000,000 ticks is 0.8 s. lastNobelFloatTime changes only when an item is taken, so
            // an idle wait does not delay the next item.
            if (DateTime.Now.Ticks - lastNobelFloatTime > 8000000)
            {
                // A banner with a queue behind it is showing. The next item replaces it, taken
                // from noble enters first and multi-audio enters second. When both queues are
                // empty the flag is cleared, so the next pick uses the first-item branch.
                if (bHasFloatNobelEnterItem)
                {
                    lock (vNobelCache)
                    {
                        if (vNobelCache.Count > 0)
                        {
                            argsEnter = vNobelCache.ElementAtOrDefault(0);
                            vNobelCache.Remove(argsEnter);
                            lastNobelFloatTime = DateTime.Now.Ticks;
                        }
                    }

                    if (argsEnter == null)
                    {
                        lock (vJiaoYouCache)
                        {
                            if (vJiaoYouCache.Count > 0)
                            {
                                argsEnter = vJiaoYouCache.ElementAtOrDefault(0);
                                vJiaoYouCache.Remove(argsEnter);
                                lastNobelFloatTime = DateTime.Now.Ticks;
                            }
                            else
                            {
                                bHasFloatNobelEnterItem = false;
                            }
                        }
                    }

                    // The banner property is set through a synchronous UI call. With enter items
                    // filtered, the taken item is dropped.
                    if (argsEnter != null)
                    {
                        if (!CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterEnter)
                        {
                            _lastFloatEnterMsg = argsEnter;
                            DispatcherHelper.InvokeOnUI(() =>
                            {
                                FloatNobelEnterMsg = argsEnter;
                            });
                        }
                    }
                }
                else
                {
                    // No queued banner is showing. The item taken is floated only if more remain
                    // behind it in the same cache; a lone item goes to vPropCache as a chat line
                    // instead.
                    var bHasJiaoYouHead = false;

                    lock (vNobelCache)
                    {
                        if (vNobelCache.Count > 0)
                        {
                            // Counted before removal, so a count of 2 means one more remains after
                            // this item.
                            bHasJiaoYouHead = vNobelCache.Count > 1;
                            argsEnter = vNobelCache.ElementAtOrDefault(0);
                            vNobelCache.Remove(argsEnter);
                            lastNobelFloatTime = DateTime.Now.Ticks;
                        }
                    }

                    if (argsEnter == null)
                    {
                        lock (vJiaoYouCache)
                        {
                            if (vJiaoYouCache.Count > 0)
                            {
                                bHasJiaoYouHead = vJiaoYouCache.Count > 1;
                                argsEnter = vJiaoYouCache.ElementAtOrDefault(0);
                                vJiaoYouCache.Remove(argsEnter);
                                lastNobelFloatTime = DateTime.Now.Ticks;
                            }
                        }
                    }

                    if (!CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterEnter)
                    {
                        if (argsEnter != null)
                        {
                            // For three queued noble enters A, B and C, A starts the float and
                            // sets the flag, B and C then replace it 0.8 s apart, and once both
                            // queues are empty the flag is cleared.
                            if (bHasJiaoYouHead)
                            {
                                _lastFloatEnterMsg = argsEnter;
                                DispatcherHelper.InvokeOnUI(() =>
                                {
                                    FloatNobelEnterMsg = argsEnter;
                                    bHasFloatNobelEnterItem = true;
                                });
                            }
                            else
                            {
                                lock (vPropCache)
                                {
                                    vPropCache.Add(argsEnter);
                                }
                            }
                        }
                        else
                        {
                            // Nothing is queued, so the last floated item is written once as a
                            // chat line and cleared. In the A, B, C example that is C.
                            if (_lastFloatEnterMsg != null)
                            {
                                lock (vPropCache)
                                {
                                    vPropCache.Add(_lastFloatEnterMsg);
                                    _lastFloatEnterMsg = null;
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            #region 3等级贵族

            if (bHasNobel3Msg)
            {
                // 20,000,000 ticks is 2 s between high-noble replacements. Finding the cache empty
                // after that wait clears the flag.
                if (DateTime.Now.Ticks - lastNobel3MsgTime > 20000000)
                {
                    PublicMessage args = null;
                    lock (vNobel3Cache)
                    {
                        if (vNobel3Cache.Count == 0)
                        {
                            bHasNobel3Msg = false;
                        }
                        else
                        {
                            args = vNobel3Cache.ElementAtOrDefault(0);
                            vNobel3Cache.Remove(args);
                            lastNobel3MsgTime = DateTime.Now.Ticks;
                        }
                    }

                    if (args != null)
                    {
                        if (!CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterEnter)
                        {
                            DispatcherHelper.InvokeOnUI(() => { Nobel3SendMsg = args; });
                        }
                    }
                }
            }
            else
            {
                // With nothing on show, the first high-noble message is published at once and the
                // flag is set on the UI thread.
                PublicMessage args = null;
                lock (vNobel3Cache)
                {
                    if (vNobel3Cache.Count > 0)
                    {
                        args = vNobel3Cache.ElementAtOrDefault(0);
                        vNobel3Cache.Remove(args);
                        lastNobel3MsgTime = DateTime.Now.Ticks;
                    }
                }

                if (args != null)
                {
                    DispatcherHelper.InvokeOnUI(() =>
                    {
                        Nobel3SendMsg = args;
                        bHasNobel3Msg = true;
                    });
                }
            }

            #endregion

            // Restarted only at the end, so a slow synchronous UI call delays the next tick.
            floatTimer.Start();
        }

        #region MsgNotice相关
        /// <summary>
        /// Width in device-independent units of the nick as rendered at size 14 with _typeface,
        /// plus 3. A failure returns -1, which sends InsertMsg to its character-count estimate.
        /// </summary>
        private int MeasureNickShowWidth(string sNick)
        {
            try
            {
                return (int)(new FormattedText(sNick, System.Globalization.CultureInfo.CurrentUICulture,
                                 FlowDirection.LeftToRight, _typeface, 14, Brushes.White,
                                 BelvaTra.UILibrary.Wnd.Utils.SystemHelper.dWndDIP)
                             .Width + 1 +
                             2);
            }
            catch
            {
            }

            return -1;
        }

        /// <summary>
        /// Streams url to LocalImgPath in 8 KB reads with a 3 second request timeout. A response
        /// without a positive content length writes nothing.
        /// </summary>
        private void DownLoadImage(string url, string LocalImgPath)
        {
            Stream resStream = null;
            Stream fileStream = null;
            var bIsSuccess = false;
            try
            {
                if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(LocalImgPath))
                {
                    return;
                }

                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 3000;
                var res = (HttpWebResponse)request.GetResponse();
                if (res.ContentLength > 0)
                {
                    resStream = res.GetResponseStream();
                    fileStream = new FileStream(LocalImgPath, FileMode.Create);
                    var buffer = new byte[8192];
                    // 下载图片
                    var bytesRead = resStream?.Read(buffer, 0, buffer.Length) ?? 0;
                    while (bytesRead > 0)
                    {
                        fileStream.Write(buffer, 0, bytesRead);
                        bytesRead = resStream?.Read(buffer, 0, buffer.Length) ?? 0;
                    }

                    bIsSuccess = true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Only a completed write releases the URL from DownLoadIngImage.
                if (bIsSuccess)
                {
                    if (DownLoadIngImage.Contains(url))
                    {
                        DownLoadIngImage.Remove(url);
                    }
                }

                resStream?.Close();
                fileStream?.Close();
                // A file that was opened but not fully written is deleted, so
                // GetImageCachePathByUrl never finds a partial file as a cache hit.
                if (!bIsSuccess && fileStream != null)
                {
                    try
                    {
                        File.Delete(LocalImgPath);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Adds one custom vest image's width to the running line length iShowLen. It sets
        /// bHandleMuline once the content no longer fits on the first line. Noble levels 1 to 6
        /// reduce the line width from 310 to 285.
        /// </summary>
        private void HandleCustomVestImage(ref bool bHandleMuline, ref PendantImageInfo imageInfo,
            ref int iShowLen, int iNobleLevel)
        {
            var iOneLineWidth = kOneLineWidth;
            if (iNobleLevel > 0 && iNobleLevel < 7)
            {
                iOneLineWidth -= 25;
            }

            if (bHandleMuline)
            {
                iShowLen += imageInfo.iWidth;
            }
            else
            {
                if (iShowLen > iOneLineWidth)
                {
                    bHandleMuline = true;
                    iShowLen += imageInfo.iWidth;
                }
                else
                {
                    // When an image would cross the edge, it is counted as starting the second
                    // line. With a width of 310, iShowLen 290 and an image of 30, the result is
                    // 310 + 30 = 340, not 320.
                    if (iShowLen + imageInfo.iWidth > iOneLineWidth)
                    {
                        bHandleMuline = true;
                        iShowLen = iOneLineWidth + imageInfo.iWidth;
                    }
                    else
                    {
                        iShowLen += imageInfo.iWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the local cache file for an icon URL if it has been downloaded. The file is
        /// named by the MD5 string of the URL inside a fixed temp subfolder. Otherwise it queues
        /// one background download and returns "", so callers show a packaged fallback image until
        /// a later message finds the file.
        /// </summary>
        private string GetImageCachePathByUrl(string url)
        {
            string LocalImgPath;
            try
            {
                // Empty or non-absolute URLs return "" without touching the disk.
                if (string.IsNullOrEmpty(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return "";
                }

                var strTmpFolder = Path.Combine(Path.GetTempPath(),@"zenterix_pc\Cache\ZenterixDiamondFans");
                if (!Directory.Exists(strTmpFolder))
                {
                    Directory.CreateDirectory(strTmpFolder);
                }

                var tmps = BelvaTra.Kit.Md5.GetStringMD5(url);
                if (string.IsNullOrEmpty(tmps))
                {
                    return "";
                }

                LocalImgPath = Path.Combine(strTmpFolder,tmps);

                if (File.Exists(LocalImgPath))
                {
                    return LocalImgPath;
                }

                if (!DownLoadIngImage.Contains(url))
                {
                    DownLoadIngImage.Add(url);
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            DownLoadImage(url, LocalImgPath);
                        }
                        catch (Exception)
                        {
                        }
                    });
                }

                return "";
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception(e.Message);
            }

            return "";
        }

        /// <summary>
        /// Reads each prefix decoration by its app id into the message's badge, guard, noble,
        /// manager and guild fields. It adds each shown item's display width to nLen so InsertMsg
        /// can place the nick after them. Payloads of 10 bytes or fewer (5 for the guild card) are
        /// skipped.
        /// </summary>
        private void InsertVest(ref MessageNotice rsp, ref PublicMessage msg, ref int nLen)
        {
            try
            {
                foreach (var st in rsp.vDecorationPrefix)
                {
                    switch (st.iAppId)
                    {
                        case 10400:
                            var reader1 = new BadgeInfo();
                            if (st.vData.Count > 10 && WupHelper.ReadJceStruct(reader1, st.vData))
                            {
                                msg.Fans = reader1;
                                msg.IsHasFans = true;
                                var imgWidth = 0;
                                var sfLevel = 0;
                                if (reader1.tSuperFansInfo != null)
                                {
                                    sfLevel = reader1.tSuperFansInfo.iSFFlag;
                                }

                                imgWidth = SpecialFansImpl.GetBageShowWidth(reader1.lBadgeId, reader1.iBadgeLevel,
                                    sfLevel, reader1.iBadgeType);
                                // The fans badge width comes from SpecialFansImpl plus 4 of
                                // spacing. A missing super-fans info counts as level 0.
                                nLen += imgWidth + 4;
                            }

                            break;
                        case 10300: //粉丝守护
                            var reader2 = new GuardInfo();
                            if (st.vData.Count > 10 && WupHelper.ReadJceStruct(reader2, st.vData))
                            {
                                msg.Guard = reader2;
                                msg.IsHasGuard = true;
                                nLen += 21;
                            }

                            break;
                        case 10200:
                            var reader3 = new NobleBase();
                            if (st.vData.Count > 10 && WupHelper.ReadJceStruct(reader3, st.vData))
                            {
                                msg.Noble = reader3;
                                msg.IsHasNoble = true;
                                nLen += 3; //3表示等级与昵称之间空3个字符
                            }

                            break;
                        case 10100:
                            var reader4 = new GetUserTypeRsp();
                            if (st.vData.Count > 10 && WupHelper.ReadJceStruct(reader4, st.vData))
                            {
                                // Only manager types 1 and 2 take width. Other types are stored
                                // but add nothing.
                                msg.RoomMgrType = reader4.iType;
                                if (msg.RoomMgrType == 1 || msg.RoomMgrType == 2)
                                {
                                    nLen += 23; //23 管理名称，主播名称长度 
                                }
                            }

                            break;
                        case 10210:
                            var reader5 = new MsgCommDecoIcon();
                            if (st.vData.Count > 10 && WupHelper.ReadJceStruct(reader5, st.vData))
                            {
                                msg.IsGuildVip = true;
                                if (!string.IsNullOrEmpty(reader5.sUrl) &&
                                    reader5.sUrl.LastIndexOf('.') != -1)
                                {
                                    var iconFilePath = "";
                                    // The icon URL gets "_13" before its last dot, for example
                                    // "a/b.png" becomes "a/b_13.png". Until that file is cached,
                                    // the packaged guild logo is shown.
                                    var newUrl = reader5.sUrl.Insert(reader5.sUrl.LastIndexOf('.'), "_13");
                                    iconFilePath = GetImageCachePathByUrl(newUrl);
                                    msg.GuildVipLogo = iconFilePath == ""
                                        ? "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/guildVip.png"
                                        : iconFilePath;
                                }
                                else
                                {
                                    msg.GuildVipLogo =
                                        "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/guildVip.png";
                                }

                                nLen += 23;
                            }

                            break;
                        case 10090:
                            var reader6 = new GuildCard();
                            if (st.vData.Count > 5 && WupHelper.ReadJceStruct(reader6, st.vData))
                            {
                                if (reader6.iPos != 0)
                                {
                                    msg.IsGuildMgr = true;
                                    nLen += 23;
                                }
                            }

                            break;
                        default:
                            break;
                    }
                }

                // A guild manager who is also a room manager of type 1 or 2 has 23 added twice
                // above. One 23 is taken back so the pair counts as 23 in total, whatever order
                // the decorations came in.
                if (msg.IsGuildMgr)
                {
                    if (msg.RoomMgrType == 1 || msg.RoomMgrType == 2)
                    {
                        nLen -= 23;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads suffix decorations of view type 2 and ignores app id 10800. App id 10400 sets the
        /// V logo and adds 25 to the line width. Any other app id adds a "_13" custom vest URL
        /// while fewer than three are collected.
        /// </summary>
        private void InsertVestSuffix(ref MessageNotice rsp, ref PublicMessage msg,
            ref int nlen)
        {
            try
            {
                foreach (var st in rsp.vDecorationSuffix)
                {
                    if (st.iViewType == 2 && st.iAppId != 10800)
                    {
                        if (st.iAppId == 10400)
                        {
                            var reader = new MsgCommDecoIcon();
                            if (st.vData.Count > 10 && WupHelper.ReadJceStruct(reader, st.vData))
                            {
                                msg.IsVFlag = true;
                                if (!string.IsNullOrEmpty(reader.sUrl) &&
                                    reader.sUrl.LastIndexOf('.') != -1)
                                {
                                    var iconFilePath = "";
                                    var newUrl = reader.sUrl.Insert(reader.sUrl.LastIndexOf('.'), "_13");
                                    iconFilePath = GetImageCachePathByUrl(newUrl);
                                    // An empty cache path means the icon is not downloaded yet, so
                                    // the packaged logo is shown for this message.
                                    if (iconFilePath == "")
                                    {
                                        msg.VLogo =
                                            "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/diamond_3.png";
                                    }
                                    else
                                    {
                                        msg.VLogo = iconFilePath;
                                    }
                                }
                                else
                                {
                                    msg.VLogo =
                                        "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/diamond_3.png";
                                }


                                nlen += 25;
                            }
                        }
                        else if (msg.vCustomVestImageUrlList.Count < 3)
                        {
                            var reader = new MsgCommDecoIcon();
                            if (st.vData.Count > 10)
                            {
                                if (WupHelper.ReadJceStruct(reader, st.vData))
                                {
                                    var s = reader.sUrl;
                                    // A dot at position 0 or no dot leaves the URL unchanged,
                                    // since nIdx must be above 0.
                                    var nIdx = s.LastIndexOf(".", StringComparison.Ordinal);
                                    if (nIdx > 0)
                                    {
                                        var sTmpFront = s.Substring(0, nIdx);
                                        var sTmpEnd = s.Substring(nIdx);
                                        var sTmpFinal = sTmpFront + "_13" + sTmpEnd;
                                        msg.vCustomVestImageUrlList.Add(sTmpFinal);
                                    }
                                    else
                                    {
                                        msg.vCustomVestImageUrlList.Add(s);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the sender fields and then builds the line's text. The text is prefixed with enough
        /// spaces, and a line break if needed, to clear the badges, nick and custom vest images
        /// drawn over its start. Text containing "/{" is split into text and emoji parts.
        /// </summary>
        private void InsertMsg(ref MessageNotice rsp, ref PublicMessage msg, ref int nLen)
        {
            try
            {
                msg.kMsgKind = PublicMessage.MsgKind.IsTalk;
                msg.Nick = rsp.tUserInfo.sNickName;
                msg.Uid = rsp.tUserInfo.lUid;
                msg.YYImid = rsp.tUserInfo.lImid;
                if (rsp.tFormat != null)
                {
                    msg.iNickNameColor = rsp.tFormat.iNickNameFontColor;
                }

                var iNickWidth = MeasureNickShowWidth(msg.Nick);
                // Fallback estimate when measuring fails: 8 per Latin letter or digit and 15 for
                // anything else. For example, "ab12" gives 32 and a two-character CJK nick gives
                // 30.
                if (iNickWidth < 0)
                {
                    iNickWidth = 0;
                    var sTmp = msg.Nick;
                    sTmp = sTmp.ToLower();
                    for (var j = 0; j < sTmp.Length; j++)
                    {
                        if ((sTmp[j] >= 'a' && sTmp[j] <= 'z') || (sTmp[j] >= '0' && sTmp[j] <= '9'))
                        {
                            iNickWidth += 8;
                        }
                        else
                        {
                            iNickWidth += 15;
                        }
                    }
                }

                // Nick width is capped at 120, and the width after it adds 2 for the separator.
                iNickWidth = Math.Min(iNickWidth, 120);
                msg.iNickShowWidth = iNickWidth;
                nLen += iNickWidth;

                nLen += 2; //2分表示分隔线距离
                var iNobleLevel = 0;
                if (msg.Noble != null)
                {
                    iNobleLevel = msg.Noble.iLevel;
                }

                // Width before custom vest images. Only cached images add to it below, since an
                // image still downloading has no size yet.
                msg.iTotalWidthExcludeCustomVest = nLen;
                var iShowLen = nLen; //占据的长度根据消息类型变化
                var iIdx = 0;
                var util = CustomPendantMgr.Instance();
                var bHandleMuline = false;
                var listNeedDown = new List<string>();
                foreach (var sImageUrl in msg.vCustomVestImageUrlList)
                {
                    if (sImageUrl.Length > 0)
                    {
                        var imageObj = util.GetCachePendantImage(sImageUrl);
                        switch (iIdx)
                        {
                            case 0:
                                msg.CustomVest1.sImageUrl = sImageUrl;
                                if (imageObj != null)
                                {
                                    msg.CustomVest1.iImageHeight = imageObj.iHeight;
                                    msg.CustomVest1.iImageWidth = imageObj.iWidth;
                                    msg.CustomVest1.ImageData = imageObj.dataBytes;
                                }

                                break;
                            case 1:
                                msg.CustomVest2.sImageUrl = sImageUrl;
                                if (imageObj != null)
                                {
                                    msg.CustomVest2.iImageHeight = imageObj.iHeight;
                                    msg.CustomVest2.iImageWidth = imageObj.iWidth;
                                    msg.CustomVest2.ImageData = imageObj.dataBytes;
                                }

                                break;
                            case 2:
                                msg.CustomVest3.sImageUrl = sImageUrl;
                                if (imageObj != null)
                                {
                                    msg.CustomVest3.iImageHeight = imageObj.iHeight;
                                    msg.CustomVest3.iImageWidth = imageObj.iWidth;
                                    msg.CustomVest3.ImageData = imageObj.dataBytes;
                                }

                                break;
                        }

                        if (imageObj != null)
                        {
                            HandleCustomVestImage(ref bHandleMuline, ref imageObj, ref iShowLen, iNobleLevel);
                        }
                        else
                        {
                            listNeedDown.Add(sImageUrl);
                        }

                        iIdx++;
                        if (iIdx >= 3)
                        {
                            break;
                        }
                    }
                }

                // The line width is 310, or 285 for noble levels 1 to 6. A total over that width
                // starts the text on a second line, counted from that line's start.
                var nLenNULL = "";
                var iOneLineWidth = kOneLineWidth;
                if (iNobleLevel > 0 && iNobleLevel < 7)
                {
                    iOneLineWidth -= 25;
                }

                iShowLen += 8;
                if (iShowLen > iOneLineWidth)
                {
                    iShowLen -= iOneLineWidth;
                    nLenNULL += "\r\n";
                }

                // About 4.13 width per space. A total of 114 gives 114 / 4.13 + 1 ≈ 28.6, so the
                // loop adds 29 spaces. A total of 348 on a 310 line leaves 38, giving a line break
                // and then 10 spaces.
                var nShowNum = iShowLen / 4.13 + 1;
                for (var i = 0; i < nShowNum; i++)
                {
                    nLenNULL += " ";
                }

                var sConnect = nLenNULL + rsp.sContent;
                msg.RealContent = rsp.sContent;
                // Only texts containing "/{" are split. If no known emoji is found, vSp still
                // holds the whole text as one part, so vContent is used in either case.
                if (sConnect.Length > 3 && sConnect.IndexOf("/{", StringComparison.Ordinal) != -1)
                {
                    var vSp = new List<StructContent>();
                    SpliteMessage(sConnect, ref vSp);

                    if (vSp.Count > 0)
                    {
                        msg.IsContent = false;
                        msg.vContent = vSp;
                    }
                }
                else
                {
                    msg.SpeakContent = sConnect;
                }

                foreach (var needNeed in listNeedDown)
                {
                    util.DownLoadImage(msg, needNeed);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Splits s into alternating text and emoji parts. At each "/{" it tries each code length
        /// listed in the emoji dictionary and takes the first length whose substring is a known
        /// code. Zero-width spaces are removed from text parts.
        /// </summary>
        private void SpliteMessage(string s, ref List<StructContent> vMessage)
        {
            try
            {
                if (string.IsNullOrEmpty(s))
                {
                    return;
                }

                var iNormalPos = 0;
                var index = 0;

                while ((index = s.IndexOf("/{", index, StringComparison.Ordinal)) >= 0)
                {
                    var bFind = false;
                    // The outer dictionary maps a code length to the set of codes of that length.
                    // Each candidate is read from index, so a code must begin with "/{" itself.
                    foreach (var data in EmojiConverter.GetIntToEscapeToLocalPathDict())
                    {
                        if (index + data.Key <= s.Length)
                        {
                            var sEmojiName = s.Substring(index, data.Key);
                            if (data.Value.ContainsKey(sEmojiName))
                            {
                                // An emoji at the very start of s, or right after another emoji,
                                // still adds a text part, which is empty.
                                var content1 = new StructContent
                                {
                                    IsText = true,
                                    sContent = s.Substring(iNormalPos, index - iNormalPos)
                                };
                                content1.sContent = content1.sContent.Replace("\u200B", "");
                                vMessage.Add(content1);
                                var content = new StructContent
                                {
                                    IsText = false,
                                    sEmoji = sEmojiName
                                };
                                vMessage.Add(content);
                                iNormalPos = index = index + data.Key;
                                bFind = true;
                                break;
                            }
                        }
                    }

                    // When no code matches, the search resumes two characters later, just past
                    // this "/{".
                    if (!bFind)
                    {
                        index += 2;
                    }
                }

                // Any text after the last emoji, or the whole string when no emoji matched,
                // becomes the final text part.
                if (iNormalPos < s.Length)
                {
                    var content = new StructContent
                    {
                        IsText = true,
                        sContent = s.Substring(iNormalPos, s.Length - iNormalPos)
                    };
                    content.sContent = content.sContent.Replace("\u200B", "");
                    vMessage.Add(content);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Stores the manager used by DoOnInvokeActivity. An enter request received before this
        /// call is not replayed; IsUnInitActivity only records it.
        /// </summary>
        public void SetActivityManger(ActivityMangerFunc mgr)
        {
            activityMgr = mgr;
        }

        /// <summary>
        /// Usable width of one chat line in the same units as the nick and icon widths.
        /// HandleCustomVestImage and InsertMsg both reduce it by 25 for noble levels 1 to 6.
        /// </summary>
        private static int kOneLineWidth = 310;
    }
}
