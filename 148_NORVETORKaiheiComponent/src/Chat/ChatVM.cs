/*
 * Collects public chat messages and prop-gift notices for a chat room and feeds them to a bound
 * ObservableCollection in throttled batches. Chat pushes and the room notice are wrapped as
 * PublicMsg entries in msgCache, while raw prop notices go to propCache, and both paths start a
 * 250 ms timer. On each tick MakeupProp turns pending prop notices into at most five display
 * items, merging repeated combo sends per sender, and the result is queued as one more PublicMsg.
 * The tick then moves up to five queued messages onto the UI thread and scrolls the view. Room
 * enter and exit, and prop catalogue updates, arrive over a message bus and reset or refresh the
 * shared caches.
 */
using PeldaVo.Base;
using PeldaVo.Base.Protocal.Business;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows;
using NORVETOR.KaiheiComponent.Chat.Model;
using BelvaTra.Log;
using Wup;
using Wup.Jce;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using VelreNex.WelriVo;

using ZENTERIX;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;

namespace NORVETOR.KaiheiComponent.Chat
{
    /// <summary>
    /// View model behind ChatLayout; each method catches its own exceptions, mostly without
    /// logging, so a failure never reaches the caller.
    /// </summary>
    public class ChatVM : ViewModelBase
    {
        private ChatLayout m_chatView;
        /// <summary>
        /// Bound list shown by the view; it is changed only inside Helper.InvokeOnUIAsync
        /// callbacks, since WPF bindings expect collection changes on the UI thread.
        /// </summary>
        public ObservableCollection<PublicMsg> vPublicMsg { get; set; } = new ObservableCollection<PublicMsg>();
        /// <summary>
        /// Messages waiting for the timer; filled from push, bus and timer threads, so every access
        /// locks on the list itself.
        /// </summary>
        private List<PublicMsg> msgCache = new List<PublicMsg>();
        /// <summary>
        /// Once started, fires every 250 ms on a thread-pool thread; AutoReset keeps its default of
        /// true, so ticks continue after the first Start.
        /// </summary>
        private System.Timers.Timer m_msgTimer = new Timer(250);
        MsgBusImpl musBusImpl_ { get; set; } = new MsgBusImpl();

        // 道具字典
        Object propTableLock = new Object();
        /// <summary>
        /// Prop id to catalogue entry; replaced as a whole by OnUpdatePropList and read by
        /// GetPropUrl, both under propTableLock rather than the dictionary, because the reference
        /// itself is swapped.
        /// </summary>
        Dictionary<int, PropItem> propTable = new Dictionary<int, PropItem>();
        // 道具消息
        List<HYAudioChatRoomSendItemNotice> propCache = new List<HYAudioChatRoomSendItemNotice>();
        /// <summary>
        /// Built single-send items wait here until a tick has budget for them; leftovers carry over
        /// to later ticks.
        /// </summary>
        List<PropSentItem> propAddList = new List<PropSentItem>();  // 本次要发给UI的非连击类型消息
        // 道具连击消息
        Dictionary<long, Dictionary<int, PropSentItem>> propGroupCacheTable = new Dictionary<long, Dictionary<int, PropSentItem>>();

        /// <summary>
        /// The tick handler is attached before Init, so it is in place before any push handler can
        /// start the timer.
        /// </summary>
        public ChatVM(ChatLayout chat)
        {
            try
            {
                m_chatView = chat;
                m_msgTimer.Elapsed += MsgTimer_Elapsed;
                Init();
            }
            catch
            {
            }
        }

        private void Init()
        {
            try
            {
                // Bus and push registration runs on a background thread, so the constructor
                // returns before the handlers are in place.
                System.Threading.Thread thread1 = new System.Threading.Thread(delegate ()
                {
                    try
                    {
                        List<string> ListRegiser = new List<string>
                        {
                            typeof(LoadTypeRoomContent).ToString(),
                            typeof(ExitRoomNotice).ToString(),
                            typeof(BeginPropList).ToString()
                        };
                        // These type names match the ones _onBuscRecvMsg dispatches on.
                        musBusImpl_.vRegisters = ListRegiser;
                        musBusImpl_.InvokeBusRecv = _onBuscRecvMsg;
                        musBusImpl_.RegiserMsg();

                        // Each push id routes raw packet bytes to a handler that decodes them as a
                        // chat notice or a prop notice respectively.
                        PushService.Instance.RegisterServerPush(1030, OnChatMessageReceived);
                        PushService.Instance.RegisterServerPush(1032, OnPropSentNoticeReceived);
                    }
                    catch
                    {
                    }
                });
                thread1.IsBackground = true;
                thread1.Start();
            }
            catch
            {
            }
        }

        private void _onBuscRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                // Dispatch compares full type names as strings, then converts the struct with
                // JceToResp into the concrete type; any other type falls through untouched.
                if (jce.GetType().ToString() == typeof(LoadTypeRoomContent).ToString())
                {
                    var x = jce.JceToResp<LoadTypeRoomContent>();
                    OnEnterRoom(x);
                }
                else if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                {
                    OnExitRoom();
                }
                else if (jce.GetType().ToString() == typeof(BeginPropList).ToString())
                {
                    var x = jce.JceToResp<BeginPropList>();
                    OnUpdatePropList(x);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Entering a room drops queued chat messages and raw prop notices so they are not shown in
        /// the new room; the visible list is cleared asynchronously on the UI thread.
        /// </summary>
        private void OnEnterRoom(LoadTypeRoomContent param)
        {
            try
            {
                lock (msgCache)
                {
                    msgCache.Clear();
                }
                lock (propCache)
                {
                    propCache?.Clear();
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        vPublicMsg.Clear();
                    }
                    catch
                    {
                    }
                });

                // A non-empty room notice is queued right after the clear and reaches the view on
                // the next tick.
                if (!string.IsNullOrEmpty(RoomService.Instance.sNotice))
                {
                    var msgItem = new NoticeMsgItem
                    {
                        sNotice = "房间公告：" + RoomService.Instance.sNotice,
                    };
                    AddPublicMessage(msgItem, PublicMsg.MsgType.Type_Notice_Msg);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same clearing as on entry, without adding a notice.
        /// </summary>
        private void OnExitRoom()
        {
            try
            {
                lock (msgCache)
                {
                    msgCache.Clear();
                }
                lock (propCache)
                {
                    propCache?.Clear();
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        vPublicMsg.Clear();
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// A null prop list leaves the catalogue unchanged; otherwise the old dictionary is emptied
        /// and the received one is used as-is, so GetPropUrl returns an empty string for ids
        /// missing from it.
        /// </summary>
        private void OnUpdatePropList(BeginPropList param)
        {
            try
            {
                if (param.vProps!=null)
                {
                    lock (propTableLock)
                    {
                        propTable?.Clear();
                        propTable = param.vProps;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Decodes a public chat push and classifies it by sender: the current user first, then the
        /// room owner, then everyone else, so a user who owns the room gets own-message styling.
        /// </summary>
        private void OnChatMessageReceived(List<byte> packetBytes)
        {
            try
            {
                HYAudioChatRoomPublicMessageNotice rsp = WupHelper.ByteToResp<HYAudioChatRoomPublicMessageNotice>(packetBytes.ToArray());
                if (rsp == null)
                {
                    LogUtils.Error("KaiheiCom", "rsp == null");
                    return;
                }
                LogUtils.Log("KaiheiCom", $"lSenderUid={rsp.lSenderUid} sSenderName={rsp.sSenderName} sContent={rsp.sContent}");
                if (rsp.lSenderUid == UserService.Instance.UserId().lUid)
                {
                    var msgItem = new MyMsgItem
                    {
                        sNick = rsp.sSenderName,
                        sMessage = rsp.sContent,
                        sAvatarUri = rsp.sSenderIcon
                    };
                    AddPublicMessage(msgItem, PublicMsg.MsgType.Type_My_Msg);
                }
                else if (rsp.lSenderUid == RoomService.Instance.lOwnerUid)
                {
                    var msgItem = new RoomOwnerMsgItem
                    {
                        lUid = rsp.lSenderUid,
                        sNick = rsp.sSenderName,
                        sMessage = rsp.sContent,
                        sAvatarUri = rsp.sSenderIcon,
                    };
                    AddPublicMessage(msgItem, PublicMsg.MsgType.Type_RoomOwner_Msg);
                }
                else
                {
                    var msgItem = new OthersMsgItem
                    {
                        lUid = rsp.lSenderUid,
                        sNick = rsp.sSenderName,
                        sMessage = rsp.sContent,
                        sAvatarUri = rsp.sSenderIcon,
                    };
                    AddPublicMessage(msgItem, PublicMsg.MsgType.Type_Others_Msg);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prop notices are only queued here; conversion, filtering and combo merging happen in
        /// MakeupProp on the next tick.
        /// </summary>
        private void OnPropSentNoticeReceived(List<byte> packetBytes)
        {
            try
            {
                HYAudioChatRoomSendItemNotice rsp = WupHelper.ByteToResp<HYAudioChatRoomSendItemNotice>(packetBytes.ToArray());
                if (rsp == null)
                {
                    LogUtils.Error("KaiheiCom", "rsp == null");
                    return;
                }
                LogUtils.Log("KaiheiCom", $"lSenderUid={rsp.lSenderUid} lRecipientUid={rsp.lRecipientUid} iItemType={rsp.iItemType}x{rsp.iItemCount} sPayId={rsp.sPayId}");
                lock (propCache)
                {
                    propCache.Add(rsp);
                }

                if (!m_msgTimer.Enabled)
                {
                    m_msgTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("KaiheiCom", ex.Message);
            }
        }

        /// <summary>
        /// Builds at most iAllMaxCount display items from pending prop notices and lowers the
        /// caller's counter for each item taken. Returns an empty list when nothing is ready and
        /// null only after a caught exception.
        /// </summary>
        private List<PropSentItem> MakeupProp(ref int iAllMaxCount)
        {
            try
            {
                List<PropSentItem> listDst = new List<PropSentItem>();
                List<HYAudioChatRoomSendItemNotice> listOwnerPropCache = null;

                lock (propCache)
                {
                    // The staging list is created only when notices exist, so it stays null on an
                    // empty queue and the conversion step is skipped.
                    if (propCache.Count > 0)
                    {
                        listOwnerPropCache = new List<HYAudioChatRoomSendItemNotice>();
                    }
                    while (propCache.Count > 0)
                    {
                        var obj = propCache[0];
                        propCache.RemoveAt(0);
                        // Notices whose lRoomOwnerUid differs from the current room owner are
                        // removed from the queue and dropped.
                        if (obj.lRoomOwnerUid == RoomService.Instance.lOwnerUid)
                        {
                            listOwnerPropCache?.Add(obj);
                        }
                    }
                }

                // 封装为业务侧结构
                if (listOwnerPropCache != null)
                {
                    foreach (var p in listOwnerPropCache)
                    {
                        var sPropUrl = GetPropUrl(p.iItemType);
                        // 获取道具图片地址失败的忽略
                        if (string.IsNullOrEmpty(sPropUrl))
                        {
                            continue;
                        }

                        // An iItemGroup above 1 marks a combo send, merged per sender and per
                        // iItemCount; single sends go straight to propAddList.
                        if (p.iItemGroup > 1)
                        {
                            lock (propGroupCacheTable)
                            {
                                // An existing entry for the same sender and count is updated in
                                // place instead of producing a new item. Example: cached 5 x 2 =
                                // 10, incoming 5 x 3 = 15, so the entry takes group 3 and its
                                // label is rebuilt.
                                if (propGroupCacheTable.ContainsKey(p.lSenderUid) && propGroupCacheTable[p.lSenderUid].ContainsKey(p.iItemCount))
                                {
                                    PropSentItem itemObj = propGroupCacheTable[p.lSenderUid][p.iItemCount];


                                    // 如果送的道具个数等于1且组连击数量不大于3时，第一个道具与后面连击的道具主动写文本“1连击”、“2连击”，导致第1个道具产生几率性的连击效果
                                    // 此时外界从数据包仍无法辨识到1是否为连击，需要做特殊处理，只有当前连击数大于原有缓存数时才更新缓存
                                    int iCacheMaxCount = 0;
                                    try
                                    {
                                        iCacheMaxCount = itemObj.iItemCount * itemObj.iItemGroup;
                                    }
                                    catch
                                    {
                                        iCacheMaxCount = 0;
                                    }

                                    if (p.iItemCount * p.iItemGroup > iCacheMaxCount)
                                    {
                                        itemObj.iItemCount = p.iItemCount;
                                        itemObj.sItemCount = $"{p.iItemCount}";
                                        itemObj.iItemGroup = p.iItemGroup;
                                        itemObj.sItemGroup = (p.iItemGroup > 1) ? $"{p.iItemGroup}连击" : "";
                                    }

                                    // 时间戳每次更新，连击状态下不主动超时
                                    itemObj.lTicks = DateTime.Now.Ticks;
                                    // A merged notice produces no new item; the cached one is
                                    // emitted only after it has been idle for three seconds.
                                    continue;
                                }
                                else if (propGroupCacheTable.Count < 3000)
                                {
                                    // New combo entries are added only while fewer than 3000
                                    // senders are tracked; past that, a combo notice with no
                                    // existing entry is dropped.
                                    PropSentItem itemObj = new PropSentItem
                                    {
                                        lRoomOwnerUid = p.lRoomOwnerUid,
                                        lSenderUid = p.lSenderUid,
                                        sSenderNick = p.sSenderNick,
                                        lRecipientUid = p.lRecipientUid,
                                        sRecipientNick = p.sRecipientNick,
                                        iItemType = p.iItemType,
                                        sPropUrl = sPropUrl,

                                        iItemCount = p.iItemCount,
                                        sItemCount = $"{p.iItemCount}",
                                        iItemGroup = p.iItemGroup,
                                        sItemGroup = (p.iItemGroup > 1) ? $"{p.iItemGroup}连击" : "",

                                        bIsSentSpecify = true,
                                        lTicks = DateTime.Now.Ticks,
                                    };
                                    if (!propGroupCacheTable.ContainsKey(p.lSenderUid))
                                    {
                                        propGroupCacheTable.Add(p.lSenderUid, new Dictionary<int, PropSentItem>() { });
                                    }
                                    // Add cannot meet a duplicate key here, because an existing
                                    // sender-and-count pair is handled by the branch above.
                                    propGroupCacheTable[p.lSenderUid].Add(p.iItemCount, itemObj);
                                }
                            }
                        }
                        else
                        {
                            // Single sends carry no lTicks and wait in propAddList in arrival
                            // order.
                            lock (propAddList)
                            {
                                PropSentItem itemObj = new PropSentItem
                                {
                                    lRoomOwnerUid = p.lRoomOwnerUid,
                                    lSenderUid = p.lSenderUid,
                                    sSenderNick = p.sSenderNick,
                                    lRecipientUid = p.lRecipientUid,
                                    sRecipientNick = p.sRecipientNick,
                                    iItemType = p.iItemType,
                                    sPropUrl = sPropUrl,

                                    iItemCount = p.iItemCount,
                                    sItemCount = $"{p.iItemCount}",
                                    iItemGroup = p.iItemGroup,
                                    sItemGroup = (p.iItemGroup > 1) ? $"{p.iItemGroup}连击" : "",

                                    bIsSentSpecify = true,
                                };
                                propAddList.Add(itemObj);
                            }
                        }
                    }
                }

                // 每次最多推送多少个道具
                int iAddNum = 3;
                lock (propAddList)
                {
                    // Per-tick budget shared by both output loops: 3 normally, 4 when more than 50
                    // single sends are waiting.
                    iAddNum = (propAddList.Count > 50) ? 4 : 3;
                }

                // 优先保证连击道具展示
                lock (propGroupCacheTable)
                {
                    // Iterates a snapshot so sender keys can be removed inside the loop.
                    foreach (var item in propGroupCacheTable.ToList())
                    {
                        // 如果当前已经没有道具发送到前端（超过前端最大数量）且没有连击道具达到输出阀值，就可以不用继续了
                        if (iAllMaxCount <= 0 && iAddNum <= 0)
                        {
                            // The loop stops only when both counters are at or below zero. Example
                            // with 5 and 3: five combos can be emitted, leaving iAddNum at -2 and
                            // nothing for single sends.
                            break;
                        }

                        PropSentItem tempItem = null;
                        // At most one entry per sender is emitted per tick: the first one idle for
                        // more than 3 seconds, which is 30,000,000 ticks of 100 ns.
                        foreach (var combo in item.Value)
                        {
                            // 超时3秒
                            if (DateTime.Now.Ticks - combo.Value.lTicks > 30000000L)
                            {
                                tempItem = combo.Value;
                                item.Value.Remove(combo.Key);
                            }

                            // 一次只输出一个
                            if (tempItem != null)
                            {
                                // Breaking right after Remove also ends the enumeration of
                                // item.Value, which would throw on its next step because the
                                // dictionary changed.
                                break;
                            }
                        }
                        // 如果该次连击数为0了，可以删除键值对了
                        if (item.Value.Count <= 0)
                        {
                            // Senders with no remaining combos leave the table, freeing room under
                            // the 3000-sender limit.
                            propGroupCacheTable.Remove(item.Key);
                        }

                        // 可能一个玩家同时送礼物给两个及以上的主播，故判断一下，只包含主播自身的
                        if (tempItem != null && tempItem.lRoomOwnerUid == RoomService.Instance.lOwnerUid)
                        {
                            // Timed-out entries for another room owner were still removed above
                            // but are neither emitted nor counted.
                            listDst.Add(tempItem);

                            // 记录数量
                            iAllMaxCount--;
                            iAddNum--;
                        }
                    }
                }

                // 兼顾非连击类型的道具展示
                lock (propAddList)
                {
                    // Captured before the loop: while 50 or more single sends are queued, single
                    // Revenge props with a count of 1 are consumed without being shown.
                    bool bFifty = (propAddList.Count >= 50);
                    // Example: two combos emitted leave iAllMaxCount 3 and iAddNum 1, so only one
                    // single send is taken this tick and the rest wait.
                    while (propAddList.Count > 0 && iAddNum > 0)
                    {
                        if (iAllMaxCount <= 0)
                        {
                            break;
                        }
                        var item = propAddList[0];
                        propAddList.RemoveAt(0);
                        if ((item.iItemType == (int)EMCPropType.EMCPropType_Revenge && item.iItemCount <= 1 && bFifty))
                        {
                            continue;
                        }

                        // Items for another room owner are consumed without using up the budget.
                        if (item.lRoomOwnerUid == RoomService.Instance.lOwnerUid)
                        {
                            listDst.Add(item);

                            // 记录数量
                            iAllMaxCount--;
                            iAddNum--;
                        }
                    }
                }

                // 如果listDst为空，默认空就可以了
                return listDst;
            }
            catch
            {
            }
            // Reached only after a caught exception; the timer treats null like an empty result.
            return null;
        }

        /// <summary>
        /// Only the empty string is rejected; any other text is sent without trimming.
        /// </summary>
        public void SpeakContent(string content)
        {
            try
            {
                if (content != "")
                {
                    ReqSendContent(content);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wraps any payload with its type tag, queues it behind earlier messages and makes sure
        /// the timer is running; callers include push handlers, the bus handler and the timer
        /// itself.
        /// </summary>
        void AddPublicMessage(Object obj,PublicMsg.MsgType msgType)
        {
            try
            {
                PublicMsg publicUserMsg = new PublicMsg();
                publicUserMsg.eMsgType = msgType;
                publicUserMsg.objMsg = obj;
                lock (msgCache)
                {
                    msgCache.Add(publicUserMsg);
                }
                if (!m_msgTimer.Enabled)
                {
                    m_msgTimer.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fire-and-forget send whose response is only checked for null; nothing is added to the
        /// list here, so the user's own text is shown only through OnChatMessageReceived.
        /// </summary>
        private async void ReqSendContent(string content)
        {
            try
            {
                HYAudioChatRoomSendPublicMsgRsp rsp = await ReqApis.SendContent(new SendHYAudioChatRoomPublicMessageReq
                {
                    tId = UserService.Instance.UserId(),
                    sRoomId = RoomService.Instance.sRoomId,
                    sContent = content
                });
                if (rsp == null)
                {
                    LogUtils.Error("KaiheiCom", $"SendMsgCmd failed, rsp == null");
                    return;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 横幅公告消息定时向上返回
        /// </summary>
        private void MsgTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            List<PublicMsg> tempMsg;
            try
            {
                // 道具
                int iMaxCount = 5;
                // Prop items, capped at five per tick, are queued as a single PublicMsg whose
                // payload is the whole list, so they reach the view after any messages already
                // waiting.
                var propList = MakeupProp(ref iMaxCount);
                if (propList != null && propList.Count > 0)
                {
                    AddPublicMessage(propList, PublicMsg.MsgType.Type_PropSent_Msg);
                }

                tempMsg = null;
                lock (msgCache)
                {
                    // At most five messages leave the queue per tick, so a burst of 20 messages is
                    // shown over four ticks, about one second.
                    for (int i = 0; i < 5; i++)
                    {
                        if (msgCache.Count <= 0)
                        {
                            break;
                        }
                        if (tempMsg==null)
                        {
                            tempMsg = new List<PublicMsg>();
                        }
                        var x = msgCache[0];
                        msgCache.RemoveAt(0);
                        tempMsg?.Add(x);
                    }
                }

                // 最后一次性添加一批消息
                if (tempMsg!=null)
                {
                    // The batch is appended in one UI-thread callback and the view then scrolls to
                    // the newest entry; tempMsg stays null when nothing was queued, which skips
                    // the UI call.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            foreach (PublicMsg publicUserMsg in tempMsg)
                            {
                                vPublicMsg.Add(publicUserMsg);
                            }
                            m_chatView?.scrollTalk?.ScrollToEnd();
                        }
                        catch
                        {
                        }
                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks up a prop's image URL in the current catalogue; unknown ids and errors give an
        /// empty string, which makes MakeupProp skip the notice.
        /// </summary>
        private string GetPropUrl(int propId)
        {
            try
            {
                string sPropUrl = "";
                lock (propTableLock)
                {
                    if (propTable.ContainsKey(propId))
                    {
                        sPropUrl = propTable[propId].sPropUrl;
                    }
                }
                return sPropUrl;
            }
            catch
            {
                return "";
            }
        }
    }
}
