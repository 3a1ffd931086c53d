/*
 * Displays a room's public chat screen, fed by three sources: server pushes of chat lines, server
 * pushes of prop-sent notices, and message-bus events for entering a room, leaving it and
 * receiving the prop list. Chat lines and the room announcement go straight into the locked FIFO
 * msgCache. Prop notices are first buffered in propCache. On each 250 ms tick, MakeupProp turns
 * them into a few display items, merging combo sends per sender and per item count. Each tick then
 * moves up to five queued messages to the UI thread and scrolls to the end. Locks guard the shared
 * lists because System.Timers.Timer raises Elapsed on a thread-pool thread.
 */
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Module.Chat;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel.Model;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Timers;
using Wup;
using static Zenterix.CloudGame.ViewModel.Model.PublicMsg;

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>
    /// Component behind ChatView. It is built with its view, and GetHostView hands that same view
    /// back.
    /// </summary>
    public class ChatViewModel : ViewModelBase, IComponent
    {
        /// <summary>
        /// 公屏消息
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PublicMsg> PublicMessage
        {
            get
            {
                return _publicMessage;
            }
            set
            {
                Set("PublicMessage", ref _publicMessage, value);
            }
        }
        /// <summary>
        /// Bound list of shown messages. It is only cleared or added to inside InvokeOnUIAsync
        /// callbacks.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<PublicMsg> _publicMessage = new System.Collections.ObjectModel.ObservableCollection<PublicMsg>();

        /// <summary>
        /// Messages waiting for display, in arrival order. Producers append under lock(msgCache),
        /// and the timer removes from the front, at most five per tick.
        /// </summary>
        private List<PublicMsg> msgCache = new List<PublicMsg>();
        /// <summary>
        /// 1000/4 gives a 250 ms interval, so four ticks per second. At five messages per tick, at
        /// most twenty messages a second reach the screen.
        /// </summary>
        private readonly Timer m_msgTimer = new Timer(1000d/4.0d);

        /// <summary>
        /// Bus subscriber whose registered type names come from MsgBusImpl.AllRegisters. Init sets
        /// its receive callback.
        /// </summary>
        private readonly MsgBusImpl _msgBus = new MsgBusImpl();

        private readonly ChatView _host;

        // 全体房间里的道具表
        private object propTableLock = new object();
        /// <summary>
        /// Maps an item type id to the prop entry whose sPropUrl GetPropUrl reads. OnUpdatePropList
        /// swaps it as a whole, always under propTableLock.
        /// </summary>
        private Dictionary<int, VelreNex.WelriVo.PropItem> propTable = new Dictionary<int, VelreNex.WelriVo.PropItem>();

        // radio的用户的发道具缓冲区
        private List<ZENTERIX.HYAudioChatRoomSendItemNotice> propCache = new List<ZENTERIX.HYAudioChatRoomSendItemNotice>();
        /// <summary>
        /// Single (non-combo) prop items waiting for display in arrival order. MakeupProp both
        /// appends and drains it under lock(propAddList).
        /// </summary>
        private List<PropSentItem> propAddList = new List<PropSentItem>();

        // 优化部分，云游戏下有大量游戏玩家操作，对公屏和游戏互动带来的影响，已经避免不了，只能尽量避免
        // 避免显示数据中的刷屏，每0.25秒显示道具消息
        // 按游戏用户的发送道具给房间主的方式进行缓存分组
        private Dictionary<long, Dictionary<int, PropSentItem>> propGroupCacheTable = new Dictionary<long, Dictionary<int, PropSentItem>>();

        public ChatViewModel( ChatView host )
        {
            try
            {
                _host = host;

                // The tick handler is attached before Init registers the pushes, so it is in place
                // before any push can start the timer.
                m_msgTimer.Elapsed += new ElapsedEventHandler(MsgTimer_Elapsed);

                Init();
            }
            catch( Exception ex )
            {
                // A failure here, including in Init, is only logged, and the object is still
                // constructed, possibly with some registrations missing.
                LogHelper.LogError( ex.Message );
            }
        }
        #region IComponent
        public System.Windows.FrameworkElement GetHostView( object param )
        {
            return _host;
        }

        /// <summary>
        /// Returns this only when name equals the full type name,
        /// Zenterix.CloudGame.ViewModel.ChatViewModel. Any other name gives null.
        /// </summary>
        public IComponent QueryInterface( string name )
        {
            if ( typeof( ChatViewModel ).ToString() != name )
                return null;
            return this;
        }
        #endregion
        #region ServerPush
        public void ServerPush( CYLANIA.CommChatRoomNotice notice )
        {
            
        }
        #endregion
        #region BusinessPush
        public void BusinessPush( ZENTERIX.ObroNiaClientCommNotice notice )
        {
           
        }
        #endregion
        #region Init
        private void Init()
        {
            // The callback is assigned before RegiserMsg, so a message delivered right after
            // registration already has a handler.
            _msgBus.InvokeBusRecv = _onBuscRecvMsg;
            _msgBus.RegiserMsg();

            // Push 1030 is decoded as a public chat notice and push 1032 as a prop-sent notice.
            // Both arrive as raw byte lists.
            PeldaVo.Base.PushService.Instance.RegisterServerPush(1030, OnChatMessageReceived);
            PeldaVo.Base.PushService.Instance.RegisterServerPush(1032, OnPropSentNoticeReceived);
        }
        #endregion
        #region MsgBusRecv
        private void _onBuscRecvMsg( Wup.Jce.JceStruct jce, IMsgBus bus )
        {
            try
            {
                // Dispatch compares full type-name strings. The three branches match the types
                // listed in MsgBusImpl.AllRegisters, and any other type falls through unhandled.
                if ( jce.GetType().ToString() == typeof( PeldaVo.Base.Protocal.Business.LoadTypeRoomContent ).ToString() )
                {
                    PeldaVo.Base.Protocal.Business.LoadTypeRoomContent rsp = WupHelper.JceToResp<PeldaVo.Base.Protocal.Business.LoadTypeRoomContent>( jce );

                    OnEnterRoom( rsp );
                }
                else if ( jce.GetType().ToString() == typeof( PeldaVo.Base.Protocal.Business.ExitRoomNotice ).ToString() )
                {
                    OnExitRoom();
                }
                else if ( jce.GetType().ToString() == typeof( VelreNex.WelriVo.BeginPropList ).ToString() )
                {
                    VelreNex.WelriVo.BeginPropList rsp = WupHelper.JceToResp<VelreNex.WelriVo.BeginPropList>( jce );

                    OnUpdatePropList( rsp );
                }
            }
            catch ( Exception ex )
            {
                LogHelper.LogError( ex.Message );
            }
        }

        /// <summary>
        /// Clears pending chat and prop notices so nothing from the previous room is shown. It then
        /// empties the screen and queues the room announcement, if one is set.
        /// </summary>
        private void OnEnterRoom( PeldaVo.Base.Protocal.Business.LoadTypeRoomContent param )
        {
            lock ( msgCache )
            {
                msgCache.Clear();
            }
            lock ( propCache )
            {
                propCache?.Clear();
            }

            BelvaTra.UI.Helper.InvokeOnUIAsync( () =>
            {
                try
                {
                    // The clear runs on the UI thread because PublicMessage is bound to the view.
                    PublicMessage.Clear();
                }
                catch ( Exception ex )
                {
                    LogHelper.LogError( ex.Message );
                }
            } );

            if ( !string.IsNullOrEmpty( RoomService.Instance.sNotice ) )
            {
                // 进入房间时需要公告，发布公告  20200824

                NoticeMsgItem noticeMsg = new NoticeMsgItem();
                // The announcement goes through msgCache like any other message, so it appears on
                // a later timer tick rather than immediately.
                noticeMsg.sNotice = "房间公告：" + RoomService.Instance.sNotice;
                AddPublicMessage( noticeMsg, MsgType.Type_Notice_Msg );
            }
        }

        /// <summary>
        /// Same reset as entering a room, without the announcement. propAddList and
        /// propGroupCacheTable are not cleared here.
        /// </summary>
        private void OnExitRoom()
        {
            lock ( msgCache )
            {
                msgCache.Clear();
            }
            lock ( propCache )
            {
                propCache?.Clear();
            }

            BelvaTra.UI.Helper.InvokeOnUIAsync( () =>
            {
                try
                {
                    PublicMessage.Clear();
                }
                catch ( Exception ex )
                {
                    LogHelper.LogError( ex.Message );
                }
            } );
        }

        /// <summary>
        /// A null vProps keeps the previous table. Otherwise the old dictionary is emptied and the
        /// received one is used directly, both under the lock GetPropUrl takes.
        /// </summary>
        private void OnUpdatePropList( VelreNex.WelriVo.BeginPropList param )
        {
            try
            {
                if ( param.vProps != null )
                {
                    lock ( propTableLock )
                    {
                        propTable?.Clear();
                        propTable = param.vProps;
                    }
                }
            }
            catch
            { }
        }
        #endregion
        #region OnServerPush

        private void OnChatMessageReceived( List<byte> packetBytes )
        {
            try
            {
                // A null decode result is logged and the notice dropped. Other decode failures
                // land in the catch below.
                var rsp = WupHelper.ByteToResp<HYAudioChatRoomPublicMessageNotice>( packetBytes.ToArray() );
                if ( rsp == null )
                {
                    LogHelper.LogError( "rsp == null" );
                    return;
                }

                LogHelper.LogInfo( $"lSenderUid={rsp.lSenderUid} sSenderName={rsp.sSenderName} sContent={rsp.sContent}" );

                // The sender is compared with the current user first. If the user is also the room
                // owner, their lines show as own messages, not owner messages.
                if ( rsp.lSenderUid == UserService.Instance.UserId().lUid )
                {
                    MyMsgItem chatItem = new MyMsgItem() { sNick = rsp.sSenderName, sMessage = rsp.sContent };
                    AddPublicMessage( chatItem, MsgType.Type_My_Msg );
                }
                else if ( rsp.lSenderUid == RoomService.Instance.lOwnerUid )
                {
                    RoomOwnerMsgItem chatItem = new RoomOwnerMsgItem() { lUid = rsp.lSenderUid, sNick = rsp.sSenderName, sMessage = rsp.sContent };
                    AddPublicMessage( chatItem, MsgType.Type_RoomOwner_Msg );
                }
                else
                {
                    OthersMsgItem chatItem = new OthersMsgItem() { lUid = rsp.lSenderUid, sNick = rsp.sSenderName, sMessage = rsp.sContent };
                    AddPublicMessage( chatItem, MsgType.Type_Others_Msg );
                }
            }
            catch ( Exception ex )
            {
                LogHelper.LogError( ex.Message );
            }
        }

        // 区别于房间主的发道具广播，会有累计数，所以不影响房间主的显示
        private void OnPropSentNoticeReceived( List<byte> packetBytes )
        {
            try
            {
                // Prop notices are only buffered here. MakeupProp processes them on the next tick,
                // and a new notice also starts the idle timer.
                var rsp = WupHelper.ByteToResp<ZENTERIX.HYAudioChatRoomSendItemNotice>( packetBytes.ToArray() );
                if ( rsp == null )
                {
                    LogHelper.LogError( "rsp == null" );
                    return;
                }

                LogHelper.LogInfo( $"lSenderUid={rsp.lSenderUid} lRecipientUid={rsp.lRecipientUid} iItemType={rsp.iItemType}x{rsp.iItemCount} sPayId={rsp.sPayId}");

                lock (propCache)
                {
                    propCache.Add(rsp);
                }

                if ( !m_msgTimer.Enabled )
                    m_msgTimer.Start();
            }
            catch ( Exception ex )
            {
                LogHelper.LogError( ex.Message );
            }
        }
        #endregion

        // 美化，整理
        private List<PropSentItem> MakeupProp( ref int iAllMaxCount )
        {
            try
            {
                List<PropSentItem> newList = new List<PropSentItem>();

                List<ZENTERIX.HYAudioChatRoomSendItemNotice> propSentList = null;
                lock (propCache)
                {
                    // propSentList is created only when something is buffered. If propCache is
                    // empty it stays null, and the merge step is skipped.
                    if ( propCache.Count > 0 )
                        propSentList = new List<ZENTERIX.HYAudioChatRoomSendItemNotice>();

                    while ( propCache.Count > 0 )
                    {
                        ZENTERIX.HYAudioChatRoomSendItemNotice item = propCache[0];

                        // 取完数据后移除
                        propCache.RemoveAt(0);
                        // Notices for a room owner other than the current one are dropped while
                        // draining.
                        if (item.lRoomOwnerUid == RoomService.Instance.lOwnerUid) // 接收的必然是游戏玩家送的道具
                        {
                            propSentList.Add(item);
                        }
                    }
                }

                if ( propSentList != null )
                {
                    foreach ( var sentItem in propSentList )
                    {
                        // A notice whose item type is not in propTable, or whose URL is empty, is
                        // discarded and never displayed.
                        string sPropUrl = GetPropUrl(sentItem.iItemType);
                        if (!string.IsNullOrEmpty(sPropUrl))
                        {
                            // 优化，刷屏的优化  20200825
                            // 游戏用户刷道具，道具哈玩具都是连击的 iItemGroup > 1
                            // 礼物是单个的 iItemGroupCount=1
                            if ( sentItem.iItemGroup >  1 )
                            {
                                // 按批量的计数，计算总的消耗量
                                lock (propGroupCacheTable)
                                {
                                    // Combo entries are keyed by sender, then by iItemCount. A
                                    // sender using different per-send counts therefore gets
                                    // separate entries.
                                    if ( propGroupCacheTable.ContainsKey( sentItem.lSenderUid ) &&
                                        propGroupCacheTable[ sentItem.lSenderUid ].ContainsKey( sentItem.iItemCount ) )
                                    {
                                        // 缓存缓冲区中已经存在对应的消息了，则需要对其中的接收者和数量进行修改

                                        var temp = propGroupCacheTable[sentItem.lSenderUid][sentItem.iItemCount];

                                        // 累计原则=(后来我的数量*我的连击)>(原来的数量*原来的连击)
                                        // ==>按时间方式累加 30秒内
                                        int iMyTotalCount = 0;
                                        try
                                        {
                                            iMyTotalCount = temp.iItemCount * temp.iItemGroup;
                                        }
                                        catch
                                        {
                                            iMyTotalCount = 0;
                                        }

                                        // The larger total wins and counts are never summed. For
                                        // example, a cached 10 x 5 (50) is replaced by a new 10 x
                                        // 8 (80), and a later 10 x 3 (30) leaves the group at 8.
                                        if ( ( sentItem.iItemCount * sentItem.iItemGroup ) > iMyTotalCount )
                                        {
                                            temp.iItemCount = sentItem.iItemCount;
                                            temp.sItemCount =  sentItem.iItemCount.ToString();
                                            temp.iItemGroup = sentItem.iItemGroup;
                                            temp.sItemGroup =  sentItem.iItemGroup > 1 ? (sentItem.iItemGroup.ToString() + "连击" ) : "";
                                        }
                                        // The timestamp is refreshed on every matching notice,
                                        // even when the totals are kept. An ongoing combo
                                        // therefore keeps postponing its display.
                                        temp.lTicks = DateTime.Now.Ticks;
                                    }
                                    else
                                    {
                                        // 避免是恶意的HACK攻击，导致缓存的表过大
                                        if ( propGroupCacheTable.Count < 3000 )
                                        {
                                            // Once 3000 senders are cached, new entries are not
                                            // stored. This includes a known sender with a new
                                            // count, because the check counts senders, not
                                            // entries.
                                            PropSentItem temp = new PropSentItem() {
                                                lRoomOwnerUid = sentItem.lRoomOwnerUid,
                                                lSenderUid = sentItem.lSenderUid,
                                                sSenderNick = sentItem.sSenderNick,
                                                lRecipientUid = sentItem.lRecipientUid,
                                                sRecipientNick = sentItem.sRecipientNick,
                                                iItemType = sentItem.iItemType,
                                                sPropUrl = sPropUrl,
                                                iItemCount = sentItem.iItemCount,
                                                sItemCount =  sentItem.iItemCount.ToString(),
                                                iItemGroup = sentItem.iItemGroup,
                                                sItemGroup =  sentItem.iItemGroup > 1 ? (sentItem.iItemGroup.ToString() + "连击" ) : "",
                                                bIsSentSpecify = true,
                                                lTicks = DateTime.Now.Ticks

                                            };

                                            // The first combo from a sender creates that sender's
                                            // inner dictionary.
                                            if ( !propGroupCacheTable.ContainsKey( sentItem.lSenderUid ) )
                                                propGroupCacheTable.Add( sentItem.lSenderUid, new Dictionary<int, PropSentItem>() );

                                            propGroupCacheTable[ sentItem.lSenderUid ].Add( sentItem.iItemCount, temp );
                                        }
                                    }
                                }
                            }
                            else
                            {
                                lock ( propAddList )
                                {
                                    // A single item is queued with no timestamp, because these
                                    // items do not wait for expiry.
                                    PropSentItem temp = new PropSentItem()
                                    {
                                        lRoomOwnerUid = sentItem.lRoomOwnerUid,
                                        lSenderUid = sentItem.lSenderUid,
                                        sSenderNick = sentItem.sSenderNick,
                                        lRecipientUid = sentItem.lRecipientUid,
                                        sRecipientNick = sentItem.sRecipientNick,
                                        iItemType = sentItem.iItemType,
                                        sPropUrl = sPropUrl,
                                        iItemCount = sentItem.iItemCount,
                                        sItemCount =  sentItem.iItemCount.ToString(),
                                        iItemGroup = sentItem.iItemGroup,
                                        sItemGroup =  sentItem.iItemGroup > 1 ? (sentItem.iItemGroup.ToString() + "连击" ) : ""
                                    };

                                    temp.bIsSentSpecify = true;

                                    propAddList.Add( temp );
                                }
                            }
                        }
                    }
                }

                // The per-call budget is 3 items, raised to 4 when more than 50 single items are
                // waiting.
                int iMaxCount = 3;
                lock ( propAddList )
                {
                    if ( propAddList.Count > 50 )
                        iMaxCount = 4;
                }

                // 单条内容的分组数据，进行显示处理
                lock ( propGroupCacheTable )
                {
                    // Iterates a copy because senders are removed from propGroupCacheTable inside
                    // the loop.
                    foreach ( var cell in new List<KeyValuePair<long, Dictionary<int, PropSentItem>>>( propGroupCacheTable ) )
                    {
                        // The scan stops only when both budgets are spent. With 5 from the timer
                        // and 3 here, up to five expired combos can be emitted, and after three of
                        // them no single items follow, since iMaxCount is then zero.
                        if ( iAllMaxCount <= 0 && iMaxCount <= 0 )
                            break;

                        // 移除超过30秒的道具，不然表会越来越大
                        PropSentItem oldItem = null;
                        foreach ( var item in cell.Value )
                        {
                            // 30,000,000 ticks of 100 ns each is three seconds. A combo entry is
                            // emitted once three seconds pass without a matching notice.
                            if ( ( DateTime.Now.Ticks - item.Value.lTicks ) > 30000000 )
                            {
                                oldItem = item.Value;
                                // 移除
                                cell.Value.Remove( item.Key );
                            }
                            // At most one expired entry per sender is taken per call. Breaking
                            // right after the removal also stops enumerating the dictionary that
                            // was just changed.
                            if ( oldItem != null )
                                break;
                        }

                        // 全部缓存中的数据移除后，需要移除缓存
                        if ( ( cell.Value.Count <= 0 ) )
                            propGroupCacheTable.Remove( cell.Key );

                        // An expired entry belonging to a different room owner is removed but not
                        // shown.
                        if ( oldItem != null && oldItem.lRoomOwnerUid == RoomService.Instance.lOwnerUid )
                        {
                            newList.Add( oldItem );

                            iAllMaxCount--;
                            iMaxCount--;
                        }
                    }
                }

                lock ( propAddList )
                {
                    // 这里的优化，是明显的发送间隔时间，过长，如何处理，发送__A->__B(x100) -> __A -> __C(x100) -> __A -> __D(x100)  ==>三个人每个人显示1次，太疏离了，应去掉这个发送者才显示

                    bool bIsMore = propAddList.Count >= 50;
                    // Single items are taken from the front while both budgets last. bIsMore is
                    // true with 50 or more waiting items and enables the filter below.
                    while ( ( propAddList.Count > 0 ) && ( iMaxCount > 0 ) )
                    {
                        if ( iAllMaxCount <= 0 )
                            break;

                        PropSentItem item = propAddList[0];

                        // With a large backlog, an item of type 4 with a count of at most 1 is
                        // removed without being shown and without using any budget.
                        propAddList.RemoveAt( 0 );

                        // 优化
                        // 冰糖，当开嗨指数的时候...多条数据显示在一屏，上下滚动会不能滚动
                        // 糖发射了一枚  嗨浪啵啵顿时满屏飘飘...一起来嗨翻全场喽~   [会造成极度的刷屏]
                        // 有可能游戏玩家的消息滞后了，有可能一直发送多个道具，比如被用户看中的时候，可能是连续发多次，会造成多次自动刷新 
                        if ( ( item.iItemType == 4 ) && ( item.iItemCount <= 1 ) && bIsMore )
                        {
                            // 滤掉连续的数字1次数超过的
                        }
                        else
                        {
                            // The owner is checked again here, so items queued for an earlier
                            // owner are dropped rather than shown.
                            if ( item.lRoomOwnerUid == RoomService.Instance.lOwnerUid )
                            {
                                newList.Add( item );

                                iAllMaxCount--;
                                iMaxCount--;
                            }
                        }
                    }
                }
                return newList;
            }
            catch
            {
                // Returning null makes the timer skip the prop batch for this tick. Items already
                // removed from the buffers are lost.
                return null;
            }
        }

        #region UI handle

        /// <summary>
        /// Only the exact empty string is ignored. Whitespace-only content is still sent.
        /// </summary>
        internal void SpeakContent( string content )
        {
            if ( content == "" )
                return;

            ReqSendContent(content);
        }
        #endregion

        #region Helper

        private void AddPublicMessage( object obj, MsgType msgType )
        {
            PublicMsg msgItem = new PublicMsg() { eMsgType = msgType, objMsg = obj };

            lock ( msgCache )
            {
                msgCache.Add( msgItem );
            }

            if ( !m_msgTimer.Enabled )
                m_msgTimer.Start();
        }

        /// <summary>
        /// Builds a request from the user id, room id and text, and packs it with "maui" and
        /// "sendHYAudioChatRoomPublicMessage". Nothing is added to the screen here; chat lines
        /// reach the screen only through OnChatMessageReceived.
        /// </summary>
        private async void ReqSendContent( string content )
        {
            ZENTERIX.SendHYAudioChatRoomPublicMessageReq req = new ZENTERIX.SendHYAudioChatRoomPublicMessageReq()
            {
                tId = UserService.Instance.UserId(),
                sRoomId = RoomService.Instance.sRoomId,
                sContent = content
            };

            var tafPacket = WupHelper.MakeupPacket<ZENTERIX.SendHYAudioChatRoomPublicMessageReq>( req,
                "maui",
                "sendHYAudioChatRoomPublicMessage" );

            TafRsp taf = await NetHelper.ReqAsync( tafPacket, ReqMode.Hybrid );

            // Only a response with iSuccess 0 is decoded. A null decode is logged, and the
            // response is not otherwise used.
            if ( taf.iSuccess == 0 )
            {
                var rsp = WupHelper.PacketToResp<ZENTERIX.SendHYAudioChatRoomPublicMessageRsp>( taf.rspPack );
                if ( rsp == null )
                {
                    LogUtils.Error( "MainFrame", "SendMsgCmd failed, rsp == null", 2 );
                    return;
                }
            }
        }

        /// <summary>
        /// Runs on every 250 ms tick. It first queues this tick's prop batch, then moves up to five
        /// queued messages to the screen.
        /// </summary>
        private void MsgTimer_Elapsed( object sender, ElapsedEventArgs args )
        {
            List<PublicMsg> tempMsg = null;
            try
            {
                // 返回实际符合条件的
                int iAllMaxCount = 5;
                // Only the returned list is used. The decremented iAllMaxCount is not read
                // afterwards.
                var propMsgList = MakeupProp( ref iAllMaxCount );
                if ( propMsgList != null && propMsgList.Count > 0 )
                {
                    // The whole prop batch becomes one PublicMsg. It counts as a single entry in
                    // the five-per-tick limit and is queued behind any earlier messages.
                    AddPublicMessage( propMsgList, MsgType.Type_PropSent_Msg );
                }

                lock ( msgCache )
                {
                    // Takes at most five messages from the front, leaving the rest for later ticks
                    // so a burst spreads over several ticks.
                    for ( int i = 0; i < 5 && msgCache.Count > 0; i++ )
                    {
                        if ( tempMsg == null )
                            tempMsg = new List<PublicMsg>();

                        PublicMsg item = msgCache[0];

                        msgCache.RemoveAt( 0 );

                        tempMsg?.Add( item );
                    }
                }

                if ( tempMsg != null )
                {
                    // tempMsg is a fresh list each tick, so the UI callback can iterate it after
                    // the msgCache lock is released.
                    BelvaTra.UI.Helper.InvokeOnUIAsync( () =>
                    {
                        try
                        {
                            foreach ( var item in tempMsg )
                            {
                                PublicMessage.Add( item );
                            }

                            // Scrolling to the end after each batch keeps the newest messages
                            // visible.
                            _host?.ScrollTalk?.ScrollToEnd();
                        }
                        catch ( Exception ex )
                        {
                            LogHelper.LogError( ex.Message );
                        }
                    } );
                }
            }
            catch ( Exception ex )
            {
                LogHelper.LogInfo( ex.Message );
            }
        }

        /// <summary>
        /// Returns the URL for an item type, or an empty string when the type is unknown or the
        /// lookup throws. MakeupProp treats an empty string as "do not display".
        /// </summary>
        private string GetPropUrl( int propId )
        {
            try
            {
                string sPropUrl = "";
                lock ( propTableLock )
                {
                    if ( propTable.ContainsKey( propId ) )
                    {
                        sPropUrl = propTable[ propId ].sPropUrl;
                    }
                }
                return sPropUrl;
            }
            catch
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Lists the full type names the bus delivers to _onBuscRecvMsg. They match the names that
        /// method compares against.
        /// </summary>
        private class MsgBusImpl : BaseMsgBus
        {
            public override List<string> AllRegisters()
            {
                return new List<string>()
                {
                    typeof( PeldaVo.Base.Protocal.Business.LoadTypeRoomContent ).ToString(),
                    typeof( PeldaVo.Base.Protocal.Business.ExitRoomNotice ).ToString(),
                    typeof( VelreNex.WelriVo.BeginPropList ).ToString(),
                };
            }
        }
    }
}
