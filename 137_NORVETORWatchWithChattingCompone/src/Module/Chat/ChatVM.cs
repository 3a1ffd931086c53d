/*
 * Chat view model for a room: it collects chat messages, room notices and gift notices that arrive
 * on background threads and feeds them to the bound vPublicMsg list at a throttled rate. Init
 * registers message-bus handlers for room enter, room exit and prop-list updates, plus push
 * handlers for chat and gift notices. Those handlers only append to locked caches and start a 250
 * ms timer. On each tick, MakeupProp turns queued gift notices into at most five display items,
 * merging repeated combo gifts per sender, and then up to five cached messages move to vPublicMsg
 * on the UI thread. Entering or leaving a room empties the caches and the list.
 */
using NORVETOR.WatchWithChattingComponent.Module.Chat.Model;
using PeldaVo.Base;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using VelreNex.WelriVo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Timers;
using Wup;
using Wup.Jce;

namespace NORVETOR.WatchWithChattingComponent.Module.Chat
{
    /// <summary>
    /// Chat class
    /// </summary>
    public class ChatVM : ViewModelBase
    {
        /// <summary>
        /// Layout whose scrollTalk is scrolled to the end after each batch is appended; the
        /// null-conditional calls tolerate a null layout.
        /// </summary>
        private ChatLayout m_chatView = null;
        /// <summary>
        /// Message-bus client; Init fills in its registration list and callback before calling
        /// RegiserMsg.
        /// </summary>
        private MsgBusImpl musBusImpl_ { get; set; } = new MsgBusImpl();

        /// <summary>
        /// List bound to the chat view. Items reach it only through MsgTimer_Elapsed, and every
        /// change to it is marshalled with Helper.InvokeOnUIAsync because the producers run on push
        /// and timer threads.
        /// </summary>
        public ObservableCollection<PublicMsg> vPublicMsg { get; set; } = new ObservableCollection<PublicMsg>();

        /// 通用消息缓存，按时间轴添加
        private List<PublicMsg> msgCache = new List<PublicMsg>();

        /// 刷新消息定时器
        private System.Timers.Timer m_msgTimer = new System.Timers.Timer(250);

        /// 道具同步
        private readonly object propTableLock = new object();
        /// <summary>
        /// Maps prop id to PropItem and is used only to look up image URLs. OnUpdatePropList swaps
        /// in a new dictionary, so access is guarded by propTableLock rather than by this field,
        /// whose object changes.
        /// </summary>
        private Dictionary<int, PropItem> propTable = new Dictionary<int, PropItem>();
        /// <summary>
        /// Raw gift notices appended by the push handler and fully drained by MakeupProp on each
        /// timer tick; it is locked on itself.
        /// </summary>
        private List<ZENTERIX.HYAudioChatRoomSendItemNotice> propCache = new List<ZENTERIX.HYAudioChatRoomSendItemNotice>();
        /// <summary>
        /// FIFO of single gift items (iItemGroup 1 or less) waiting to be shown; MakeupProp pops
        /// them from the front.
        /// </summary>
        private List<PropSentItem> propAddList = new List<PropSentItem>();
        /// <summary>
        /// Combo gifts (iItemGroup above 1), keyed by sender uid and then by iItemCount. A repeat
        /// updates one entry instead of adding a line, and an entry is shown once it has gone 3
        /// seconds without an update.
        /// </summary>
        private Dictionary<long, Dictionary<int, PropSentItem>> propGroupCacheTable = new Dictionary<long, Dictionary<int, PropSentItem>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChatVM(ChatLayout chat)
        {
            try
            {
                m_chatView = chat;

                // The handler is attached before Init so it is in place by the time any push
                // handler starts the timer; the timer itself is not started here.
                m_msgTimer.Elapsed += MsgTimer_Elapsed;

                Init();
            }
            catch
            {

            }
        }

        #region public property

        #endregion

        #region public method

        private void Init()
        {
            try
            {
                // Registration runs on a background thread so the constructor does not wait on the
                // bus or the push service; IsBackground keeps this thread from holding the process
                // open.
                new System.Threading.Thread(() =>
                {
                    try
                    {
                        var propregisters = new List<string>()
                        {
                            typeof(LoadTypeRoomContent).ToString(),
                            typeof(ExitRoomNotice).ToString(),
                            
                            typeof(BeginPropList).ToString(),
                        };
                        // The list and the callback are assigned before RegiserMsg is called; the
                        // callback is _onBuscRecvMsg, which handles exactly these three types.
                        musBusImpl_.vRegisters = propregisters;
                        musBusImpl_.InvokeBusRecv = _onBuscRecvMsg;
                        musBusImpl_.RegiserMsg();

                        // 消息服务
                        // 收到聊天消息
                        PushService.Instance.RegisterServerPush(1030, OnChatMessageReceived);
                        // 收到道具消费广播
                        PushService.Instance.RegisterServerPush(1032, OnPropSentNoticeReceived);
                    }
                    catch
                    {

                    }
                }) { IsBackground = true }.Start();
            }
            catch
            {

            }
        }

        private void _onBuscRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                // Dispatch compares full type names as strings; a struct of any other type falls
                // through and is ignored.
                if (jce.GetType().ToString() == typeof(LoadTypeRoomContent).ToString())
                {
                    var entry = WupHelper.JceToResp<LoadTypeRoomContent>(jce);
                    OnEnterRoom(entry);
                }
                else if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                {
                    OnExitRoom();
                }

                else if (jce.GetType().ToString() == typeof(BeginPropList).ToString())
                {
                    var player = WupHelper.JceToResp<BeginPropList>(jce);
                    OnUpdatePropList(player);
                }
            }
            catch
            {

            }
        }

        private void OnEnterRoom(LoadTypeRoomContent param)
        {
            try
            {
                // The caches are cleared under their locks because the push handlers and the timer
                // thread also use them; queued text and gifts from the previous room are dropped.
                lock (msgCache)
                {
                    msgCache.Clear();
                }
                
                lock (propCache)
                {
                    propCache?.Clear();
                }

                // The bound list is cleared on the UI thread without waiting for it.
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

                // 公告
                if (!string.IsNullOrEmpty(RoomService.Instance.sNotice))
                {
                    // Only a non-empty room notice is queued, with a fixed label prefixed, as a
                    // Type_Notice_Msg.
                    NoticeMsgItem noticeItem = new NoticeMsgItem();
                    noticeItem.sNotice = "房间公告：" + RoomService.Instance.sNotice;
                    AddPublicMessage(noticeItem, PublicMsg.MsgType.Type_Notice_Msg);
                }
            }
            catch
            {

            }
        }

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

        private void OnUpdatePropList(BeginPropList param)
        {
            try
            {
                // A prop list without vProps is ignored, and the previous table stays in use.
                if (param.vProps != null)
                {
                    lock (propTableLock)
                    {
                        propTable?.Clear();
                        // The field is pointed at the received dictionary itself; the old one is
                        // emptied first under the same lock.
                        propTable = param.vProps;
                    }
                }
            }
            catch
            {

            }
        }

        // 收到聊天消息
        private void OnChatMessageReceived(List<byte> packetBytes)
        {
            try
            {
                // Packets that fail to decode are logged and dropped.
                var rsp = WupHelper.ByteToResp<HYAudioChatRoomPublicMessageNotice>(packetBytes.ToArray());
                if (rsp == null)
                {
                    LogUtils.Error("WatchWithChattingCom", "rsp == null");
                    return;
                }

                LogUtils.Log("WatchWithChattingCom", $"lSenderUid={rsp.lSenderUid} sSenderName={rsp.sSenderName} sContent={rsp.sContent}");
                // The current user's uid is tested before the owner's, so when the current user is
                // the room owner, their lines still show as Type_My_Msg.
                if (rsp.lSenderUid == UserService.Instance.UserId().lUid)
                {
                    MyMsgItem myMsg = new MyMsgItem();
                    myMsg.sNick = rsp.sSenderName;
                    myMsg.sMessage = rsp.sContent;
                    AddPublicMessage(myMsg, PublicMsg.MsgType.Type_My_Msg);
                }
                else if (rsp.lSenderUid == RoomService.Instance.lOwnerUid)
                {
                    RoomOwnerMsgItem roomOwnerMsg = new RoomOwnerMsgItem();
                    roomOwnerMsg.lUid = rsp.lSenderUid;
                    roomOwnerMsg.sNick = rsp.sSenderName;
                    roomOwnerMsg.sMessage = rsp.sContent;
                    AddPublicMessage(roomOwnerMsg, PublicMsg.MsgType.Type_RoomOwner_Msg);
                }
                else
                {
                    OthersMsgItem otherMsg = new OthersMsgItem();
                    otherMsg.lUid = rsp.lSenderUid;
                    otherMsg.sNick = rsp.sSenderName;
                    otherMsg.sMessage = rsp.sContent;
                    AddPublicMessage(otherMsg, PublicMsg.MsgType.Type_Others_Msg);
                }
            }
            catch
            {

            }
        }

        // 收到礼物消息
        private void OnPropSentNoticeReceived(List<byte> packetBytes)
        {
            try
            {
                // Decoded gift notices are only queued here; filtering by room, prop lookup and
                // merging happen later in MakeupProp on the timer thread.
                var rsp = WupHelper.ByteToResp<ZENTERIX.HYAudioChatRoomSendItemNotice>(packetBytes.ToArray());
                if (rsp == null)
                {
                    LogUtils.Error("WatchWithChattingCom", "rsp == null");
                    return;
                }

                LogUtils.Log("WatchWithChattingCom", $"lSenderUid={rsp.lSenderUid} lRecipientUid={rsp.lRecipientUid} iItemType={rsp.iItemType}x{rsp.iItemCount} sPayId={rsp.sPayId}");

                lock (propCache)
                {
                    propCache.Add(rsp);
                }

                // The first queued item starts the timer; with AutoReset left at its default, the
                // timer then fires every 250 ms.
                if (!m_msgTimer.Enabled)
                {
                    m_msgTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("WatchWithChattingCom", ex.Message);
            }
        }

        /// <summary>
        /// Builds up to iAllMaxCount display items per call from queued gift notices and returns
        /// them, or returns null on an exception. iAllMaxCount is decremented for each item taken,
        /// so the caller can see what is left.
        /// </summary>
        private List<PropSentItem> MakeupProp(ref int iAllMaxCount)
        {
            var addList = new List<PropSentItem>();

            try
            {
                List<ZENTERIX.HYAudioChatRoomSendItemNotice> multiMsgList = null;
                // All queued notices are taken under the lock in arrival order; those whose
                // lRoomOwnerUid differs from the current room owner are discarded.
                lock (propCache)
                {
                    if (propCache.Count > 0)
                    {
                        multiMsgList = new List<ZENTERIX.HYAudioChatRoomSendItemNotice>();

                        while (propCache.Count > 0)
                        {
                            var entry = propCache[0];
                            propCache.RemoveAt(0);

                            if (entry.lRoomOwnerUid == RoomService.Instance.lOwnerUid)
                            {
                                multiMsgList.Add(entry);
                            }
                        }
                    }
                }

                if (multiMsgList != null)
                {
                    foreach (var data in multiMsgList)
                    {
                        // 是否需要显示
                        string propUrl = GetPropUrl(data.iItemType);
                        // A notice whose item type has no URL in propTable, or an empty one, is
                        // skipped and never shown.
                        if (string.IsNullOrEmpty(propUrl))
                        {
                            continue;
                        }

                        // Combo notices are merged into propGroupCacheTable; all others are
                        // appended to propAddList.
                        if (data.iItemGroup > 1)
                        {
                            lock (propGroupCacheTable)
                            {
                                if (propGroupCacheTable.ContainsKey(data.lSenderUid) && propGroupCacheTable[data.lSenderUid].ContainsKey(data.iItemCount))
                                {
                                    var entry = propGroupCacheTable[data.lSenderUid][data.iItemCount];

                                    int count = 0;
                                    try
                                    {
                                        count = entry.iItemCount * entry.iItemGroup;
                                    }
                                    catch
                                    {
                                        count = 0;
                                    }
                                    // The entry keeps the larger count times group. Example: if
                                    // the cached entry is 10 x 2 = 20 and the new notice is 10 x 3
                                    // = 30, the entry becomes group 3 with a group label of 3.
                                    if (data.iItemCount * data.iItemGroup > count)
                                    {
                                        entry.iItemCount = data.iItemCount;
                                        entry.sItemCount = data.iItemCount.ToString();

                                        entry.iItemGroup = data.iItemGroup;
                                        entry.sItemGroup = (data.iItemGroup > 1) ? ($"{data.iItemGroup}连击") : "";
                                    }

                                    // Each matching notice refreshes the timestamp, even one with
                                    // a smaller total, which postpones display by another 3
                                    // seconds.
                                    entry.lTicks = DateTime.Now.Ticks;
                                }
                                else if (propGroupCacheTable.Count < 3000)
                                {
                                    PropSentItem entry = new PropSentItem();
                                    entry.lRoomOwnerUid = data.lRoomOwnerUid;
                                    entry.lSenderUid = data.lSenderUid;
                                    entry.sSenderNick = data.sSenderNick;
                                    entry.lRecipientUid = data.lRecipientUid;
                                    entry.sRecipientNick = data.sRecipientNick;
                                    entry.iItemType = data.iItemType;
                                    entry.sPropUrl = propUrl;

                                    entry.iItemCount = data.iItemCount;
                                    entry.sItemCount = data.iItemCount.ToString();

                                    entry.iItemGroup = data.iItemGroup;
                                    entry.sItemGroup = (data.iItemGroup > 1) ? ($"{data.iItemGroup}连击") : "";
                                    entry.bIsSentSpecify = true;
                                    entry.lTicks = DateTime.Now.Ticks;

                                    if (!propGroupCacheTable.ContainsKey(data.lSenderUid))
                                    {
                                        propGroupCacheTable.Add(data.lSenderUid, new Dictionary<int, PropSentItem>());
                                    }

                                    propGroupCacheTable[data.lSenderUid].Add(data.iItemCount, entry);
                                }
                            }
                        }
                        else
                        {
                            lock (propAddList)
                            {
                                PropSentItem entry = new PropSentItem();
                                entry.lRoomOwnerUid = data.lRoomOwnerUid;
                                entry.lSenderUid = data.lSenderUid;
                                entry.sSenderNick = data.sSenderNick;
                                entry.lRecipientUid = data.lRecipientUid;
                                entry.sRecipientNick = data.sRecipientNick;
                                entry.iItemType = data.iItemType;
                                entry.sPropUrl = propUrl;

                                entry.iItemCount = data.iItemCount;
                                entry.sItemCount = data.iItemCount.ToString();

                                entry.iItemGroup = data.iItemGroup;
                                entry.sItemGroup = (data.iItemGroup > 1) ? ($"{data.iItemGroup}连击") : "";
                                entry.bIsSentSpecify = true;

                                propAddList.Add(entry);
                            }
                        }
                    }
                }

                // Per-call budget: 3 items, or 4 when more than 50 singles are waiting. Example:
                // 60 queued gives 4.
                int addMaxCount = 3;
                lock (propAddList)
                {
                    addMaxCount = (propAddList.Count <= 50) ? 3 : 4;
                }

                lock (propGroupCacheTable)
                {
                    // The loop iterates over a copy because empty sender buckets are removed from
                    // the table inside it. It ends only when both budgets are spent, so up to five
                    // expired combos can be emitted, and single items get whatever addMaxCount has
                    // left.
                    foreach (var kvPair in new List<KeyValuePair<long, Dictionary<int, PropSentItem>>>(propGroupCacheTable))
                    {
                        if (iAllMaxCount <= 0 && addMaxCount <= 0)
                        {
                            break;
                        }

                        PropSentItem findItem = null;
                        foreach (var entry in kvPair.Value)
                        {
                            // 30,000,000 ticks is 3 seconds. At most one expired entry per sender
                            // is taken per call, and the break right after Remove stops
                            // enumeration of the modified dictionary.
                            if ((DateTime.Now).Ticks - entry.Value.lTicks > (20000000 + 10000000))
                            {
                                findItem = entry.Value;
                                kvPair.Value.Remove(entry.Key);
                            }

                            if (findItem != null)
                            {
                                break;
                            }
                        }

                        if (kvPair.Value.Count <= 0)
                        {
                            propGroupCacheTable.Remove(kvPair.Key);
                        }

                        // The owner is checked again at emission, so entries cached before the
                        // room owner changed are removed without being shown.
                        if (findItem != null && findItem.lRoomOwnerUid == RoomService.Instance.lOwnerUid)
                        {
                            addList.Add(findItem);
                            iAllMaxCount--;
                            addMaxCount--;
                        }
                    }
                }

                lock (propAddList)
                {
                    // With 50 or more singles queued, items of type 4 with a count of 1 or less
                    // are dequeued and discarded without using budget. Example: exactly 50 queued
                    // gives a budget of 3 with this filter on.
                    bool bIsMore = (propAddList.Count >= 50) ? true : false;
                    while (propAddList.Count > 0 && addMaxCount > 0)
                    {
                        if (iAllMaxCount <= 0)
                        {
                            break;
                        }

                        var entry = propAddList[0];
                        propAddList.RemoveAt(0);

                        if (!(entry.iItemType == 4 && entry.iItemCount <= 1) || !bIsMore)
                        {
                            if (entry.lRoomOwnerUid == RoomService.Instance.lOwnerUid)
                            {
                                addList.Add(entry);
                                iAllMaxCount--;
                                addMaxCount--;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception yields null, which MsgTimer_Elapsed treats like an empty result.
                return null;
            }

            return addList;
        }

        public void SpeakContent(string content)
        {
            try
            {
                // Only the exact empty string is skipped; whitespace-only text is sent.
                if (content != "")
                {
                    ReqSendContent(content);
                }
            }
            catch
            {

            }
        }
        #endregion

        #region private method
        /// 添加信息
        private void AddPublicMessage(object obj, PublicMsg.MsgType msgType)
        {
            try
            {
                // Wraps a model item with its type, queues it for the coming timer ticks and
                // starts the timer if it is idle.
                PublicMsg pubMsg = new PublicMsg();
                pubMsg.eMsgType = msgType;
                pubMsg.objMsg = obj;

                lock(msgCache)
                {
                    msgCache.Add(pubMsg);
                }

                if(!m_msgTimer.Enabled)
                {
                    m_msgTimer.Start();
                }
            }
            catch
            {

            }
        }

        private async void ReqSendContent(string content)
        {
            try
            {
                // 发送消息
                var req_sendMsg = new SendHYAudioChatRoomPublicMessageReq()
                {
                    tId = UserService.Instance.UserId(),
                    sRoomId = RoomService.Instance.sRoomId,
                    sContent = content
                };

                // Fire-and-forget: the reply is only checked for null and logged. Nothing is added
                // to the list here; the user's own text appears only through
                // OnChatMessageReceived, when a chat push with their uid arrives.
                var rsq_sendMsg = await ReqApis.SendContent(req_sendMsg);
                if (rsq_sendMsg == null)
                {
                    LogUtils.Error("WatchWithChattingCom", "SendMsgCmd failed, rsp == null");
                    return;
                }
            }
            catch
            {

            }
        }

        private void MsgTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Gift items built this tick, at most five, go into msgCache as a single
                // Type_PropSent_Msg whose objMsg is the List<PropSentItem>.
                int iMaxCount = 5;
                var prodAddList = MakeupProp(ref iMaxCount);
                if (prodAddList != null && prodAddList.Count > 0)
                {
                    AddPublicMessage(prodAddList, PublicMsg.MsgType.Type_PropSent_Msg);
                }

                List<PublicMsg> tempMsg = null;
                lock (msgCache)
                {
                    // Up to five messages move to the view per tick in arrival order; at 250 ms
                    // per tick that is at most 20 per second, and the rest wait in msgCache.
                    for (int i = 0; i < 5 && msgCache.Count > 0; i++)
                    {
                        if (tempMsg == null)
                        {
                            tempMsg = new List<PublicMsg>();
                        }
                        var data = msgCache[0];
                        msgCache.RemoveAt(0);

                        tempMsg?.Add(data);
                    }
                }

                if (tempMsg != null)
                {
                    // Appending and scrolling happen together on the UI thread so the newest lines
                    // stay visible.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            foreach (var data in tempMsg)
                            {
                                vPublicMsg.Add(data);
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

        /// 通过道具ID获取图片
        private string GetPropUrl(int propId)
        {
            try
            {
                // An empty string means the prop is unknown or the lookup failed; MakeupProp then
                // skips the notice.
                string propUrl = "";

                lock (propTableLock)
                {
                    if (propTable.ContainsKey(propId))
                    {
                        propUrl = propTable[propId].sPropUrl;
                    }
                }

                return propUrl;
            }
            catch
            {
                return "";
            }
        }
        #endregion
    }
}
