/*
 * Holds subscription state for the current room as a process-wide singleton: whether the logged-in
 * user is subscribed, the room's subscriber count, the button text, and whether the title-bar
 * button is visible. The private constructor wires it to center events (login changes,
 * subscription updates, full-screen notices) and registers message-bus handlers so other modules
 * can query or set the subscription. Each network call builds a request packet, attaches a
 * callback and hands it to NetImpl, and the callback updates the bound properties when the
 * response arrives. After a change, Subscribe and DelSubscribe raise ActUpdateSubscribe, and this
 * class's own handler for that event re-queries the server through ReqSubscribeState.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CMD.CmdLive;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Linq;
using Wup;
using Wup.Jce;
using ZENTERIX;
using MsgBus.LocalCenter;

namespace Zenterix.LiveInfoContainer.ViewModel
{
    public class SubscribeVM : ViewModelBase
    {
        /// <summary>
        /// Subscriber count for the room: adjusted locally by one after an add or delete, and
        /// replaced outright by server responses and push notices.
        /// </summary>
        private int _iSubCount = 0;
        private bool _bSubscribe=false;
        /// <summary>
        /// Initial button text matches the not-subscribed state; the bSubscribe setter keeps it in
        /// step afterwards.
        /// </summary>
        private string _sSubscribe = "订阅";
        private bool _bTitleBarSubBtnVisible = false;
        private RelayCommand _SubscribeBtnCmd = null;

        private static SubscribeVM _instance = null;
        private static object LockInstance = new object();

        /// <summary>
        /// Double-checked lock: the outer test skips locking once the instance exists, and the
        /// inner test stops two threads that both saw null from building two instances.
        /// </summary>
        internal static SubscribeVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new SubscribeVM();
                    }
                    return _instance;
                }
            }
            return _instance;
        }
        public int iSubCount
        {
            get { return _iSubCount; }
            set
            {
                base.Set<int>(() => iSubCount, ref _iSubCount, value);
            }
        }
        public bool bSubscribe
        {
            get { return _bSubscribe; }
            set
            {
                // Every write to bSubscribe also rewrites sSubscribe, so the button text follows
                // the flag; a direct write to sSubscribe holds only until the next bSubscribe
                // write.
                base.Set<bool>(() => bSubscribe, ref _bSubscribe, value);
                sSubscribe = _bSubscribe ? "已订阅" : "订阅";
            }
        }
        public string sSubscribe
        {
            get { return _sSubscribe; }
            set
            {
                base.Set<string>(() => sSubscribe, ref _sSubscribe, value);
            }
        }
        public bool bTitleBarSubBtnVisible
        {
            get { return _bTitleBarSubBtnVisible; }
            set
            {
                base.Set<bool>(() => bTitleBarSubBtnVisible, ref _bTitleBarSubBtnVisible, value);
            }
        }

        /// <summary>
        /// Runs only once, on the first Instance() call, so the event and bus registrations below
        /// are made once per process.
        /// </summary>
        private SubscribeVM()
        {
            CenterInfo.Instance().Register(LocalCenterDefine.DEF_LOCAL_CENTER_NOTIFY_FULL_SCREEN, OnNotifyFullScreen);

            // Any subscription change, whether from this class or elsewhere, triggers a fresh
            // server query for the current room instead of relying on the local flag; exceptions
            // are swallowed.
            CenterInfo.Instance().ActUpdateSubscribe += (bool b)=> 
            {
                try
                {
                    ReqSubscribeState(CenterInfo.Instance().lRoomPid);
                }
                catch { }
            };

            // On login, reload the relation for the current room; on logout, show not-subscribed
            // at once because there is no user to query for.
            CenterInfo.Instance().ActLoginState += (long l, bool b) => 
            {
                if (b)
                {
                    ReqSubscribeState(CenterInfo.Instance().lRoomPid);
                }
                else
                {
                    bSubscribe = false;
                }
            };

            // Bus query: answers through the caller's Act callback with the cached flag, without a
            // network round trip.
            CommImpl.Impl.Register(typeof(GetSubscribeState), (object o) =>
            {
                GetSubscribeState gs;
                if ((gs = o as GetSubscribeState) != null)
                {
                    gs.Act?.Invoke(bSubscribe);
                }
            });

            // Bus command: a request that already matches the current flag is ignored, so repeated
            // set requests send no duplicate add or delete calls.
            CommImpl.Impl.Register(typeof(SetSubscribeState), (object o) =>
            {
                var gs = o as SetSubscribeState;
                if (gs != null && gs.IsSubscribe != bSubscribe)
                {
                    if (gs.IsSubscribe)
                    {
                        Subscribe();
                    }
                    else
                    {
                        DelSubscribe();
                    }
                }
            });
        }

        ~SubscribeVM()
        {

        }
        /// <summary>
        /// The title-bar subscribe button's visibility follows the notice's bFull flag.
        /// </summary>
        private void OnNotifyFullScreen(object obj)
        {
            var msg = obj as NotifyFullScreen;

            bTitleBarSubBtnVisible = msg.bFull;

        }
        /// <summary>
        /// Resets the flag to false first, so the UI shows not-subscribed until the response
        /// arrives; a pid at or below zero, or a logged-out user with uid 0, stops there.
        /// </summary>
        public void ReqSubscribeState(long pid)
        {
            try
            {
                bSubscribe = false;
                if (pid <= 0) return;
                if (CenterInfo.Instance().UserId().lUid == 0)
                {
                    bSubscribe = false;
                    return;
                }
                ZENTERIX.GetRelationReq tReq = new ZENTERIX.GetRelationReq();
                {
                    tReq.tId = CenterInfo.Instance().UserId(true);
                    tReq.lUid = pid;
                }
                TafReq req = new TafReq();
                {
                    req.Pack = WupHelper.MakeupPacket<GetRelationReq>(tReq, "huyauserui", "getRelation");
                    req.act = (UniPacket obj) =>
                    {
                        ZENTERIX.GetRelationRsp stRsp = WupHelper.PacketToResp<GetRelationRsp>(obj);
                        if (stRsp == null)
                        {
                            return;
                        }
                        // The relation is a bit set; the user counts as subscribed only when all
                        // of the subscribe flag's bits are present, so a relation that has other
                        // bits but not this one yields false.
                        int iFlagCheck = stRsp.tItem.iRelation & (int)RelationFlag.E_Relation_Subscribe;
                        bSubscribe = iFlagCheck == (int)RelationFlag.E_Relation_Subscribe ? true : false;
                    };
                }
                NetImpl.Impl.NetRequest(req);
            }
            catch { }

        }
        /// <summary>
        /// Zeroes the count before asking, so a failed or empty response leaves 0 on screen; a pid
        /// at or below zero skips the request.
        /// </summary>
        internal void ReqSubscribeCount(long pid)
        {
            try
            {
                iSubCount = 0;
                if (pid <= 0) return;
                ZENTERIX.RelationCountReq tReq = new ZENTERIX.RelationCountReq();
                {
                    tReq.tId = CenterInfo.Instance().UserId();
                    tReq.lUid = pid;
                    tReq.iRelation = (int)RelationFlag.E_Relation_Subscribe;
                }
                TafReq req = new TafReq();
                {
                    req.Pack = WupHelper.MakeupPacket<RelationCountReq>(tReq, "huyauserui", "getRelationCount");
                    req.act = (UniPacket obj) =>
                    {
                        ZENTERIX.RelationCountRsp stRsp = WupHelper.PacketToResp<RelationCountRsp>(obj);
                        // A missing body or count keeps the zero set above.
                        if (stRsp == null || stRsp.tCount == null)
                        {
                            return;
                        }
                        iSubCount = stRsp.tCount.iSubscribeFromCount;
                    };
                }
                NetImpl.Impl.NetRequest(req);
            }
            catch { }

        }

        /// <summary>
        /// Handles a pushed notice by decoding the raw bytes as a SubscribeInfoNotify and taking
        /// its iToCount as the new count; if decoding fails, the exception is swallowed and the old
        /// count stays.
        /// </summary>
        internal void DoSubscribeNotice(long lUri, List<byte> vData)
        {
            try
            {
                JceInputStream istream = new JceInputStream(vData.ToArray());
                SubscribeInfoNotify client = new SubscribeInfoNotify();
                client.ReadFrom(istream);
                iSubCount = client.iToCount;
            }
            catch { }
        }

        /// <summary>
        /// Adds a subscription to the current room's presenter; nothing is sent when no room is
        /// set, that is, when lRoomPid is at or below zero.
        /// </summary>
        internal void  Subscribe()
        {
            try
            {
                if (CenterInfo.Instance().lRoomPid <= 0)
                {
                    return;
                }
                ZENTERIX.ModRelationReq stReq = new ZENTERIX.ModRelationReq();
                {
                    stReq.tId = CenterInfo.Instance().UserId(true);
                    stReq.lUid = CenterInfo.Instance().lRoomPid;
                    stReq.iOp = (int)ModifyRelation.E_MOD_Add;
                }

                TafReq req = new TafReq();
                {
                    req.Pack = WupHelper.MakeupPacket<ModRelationReq>(stReq, "huyauserui", "addSubscribe");
                    req.act3 = (UniPacket obj, object objCall, int iCode) => 
                    {
                        // Code 929 is handled before decoding: it posts the forbid-login local
                        // message and leaves the flag untouched.
                        if (iCode == 929)//被禁止
                        {
                            LocalCommImpl.Instance().PostMessage(LocalCommDefine.LCMD_LOCAL_COMM_FORBID_LOGIN, null);
                            return;
                        }
                        ZENTERIX.ModRelationRsp stRsp = WupHelper.PacketToResp<ModRelationRsp>(obj);
                        if (stRsp == null)
                        {
                            return;
                        }
                        // Success needs both a zero code and an empty server message; a non-empty
                        // message is shown in a dialog with only a confirm button.
                        bSubscribe = (iCode == 0) && (stRsp.sMessage.Length == 0);
                        if (stRsp.sMessage.Length != 0)
                        {
                            CommImpl.Impl.PostMessage(new MessageBoxReq()
                            {
                                MsgText = stRsp.sMessage,
                                CancelVisible = false,
                            });
                        }
                        // Local increment, for example from 41 to 42, then ActUpdateSubscribe
                        // triggers ReqSubscribeState; that path re-reads the flag but not the
                        // count.
                        if (bSubscribe)
                        {
                            iSubCount++;
                            CenterInfo.Instance().ActUpdateSubscribe?.Invoke(true);
                        }
                    };
                }
                NetImpl.Impl.NetRequest(req);
            }
            catch { }
        }
        /// <summary>
        /// Removes the subscription for the current room with the same room guard, code 929
        /// handling and message dialog as Subscribe, and adds a log entry carrying the server
        /// message.
        /// </summary>
        internal void DelSubscribe()
        {
            try
            {
                if (CenterInfo.Instance().lRoomPid <= 0)
                {
                    return;
                }
                ZENTERIX.ModRelationReq stReq = new ZENTERIX.ModRelationReq();
                {
                    stReq.tId = CenterInfo.Instance().UserId(true);
                    stReq.lUid = CenterInfo.Instance().lRoomPid;
                    stReq.iOp = (int)ModifyRelation.E_MOD_Del;
                }

                TafReq req = new TafReq();
                {
                    req.Pack = WupHelper.MakeupPacket<ModRelationReq>(stReq, "huyauserui", "delSubscribe");
                    req.act3 = (UniPacket obj, object objCall, int iCode) =>
                    {
                        try
                        {
                            if (iCode == 929)//被禁止
                            {
                                LocalCommImpl.Instance().PostMessage(LocalCommDefine.LCMD_LOCAL_COMM_FORBID_LOGIN, null);
                                return;
                            }
                            ZENTERIX.ModRelationRsp stRsp = WupHelper.PacketToResp<ModRelationRsp>(obj);
                            if (stRsp == null)
                            {
                                return;
                            }
                            // When this derived flag is false, the count drops by one and
                            // ActUpdateSubscribe(false) fires; that event's handler re-reads the
                            // relation from the server and overwrites the local flag.
                            bSubscribe = (iCode == 0) && (stRsp.sMessage.Length != 0);
                            if (stRsp.sMessage.Length != 0)
                            {
                                CommImpl.Impl.PostMessage(new MessageBoxReq()
                                {
                                    MsgText = stRsp.sMessage,
                                    CancelVisible = false,
                                });
                            }
                            if (!bSubscribe)
                            {
                                iSubCount--;
                                CenterInfo.Instance().ActUpdateSubscribe?.Invoke(false);
                            }
                            // Logs the server message for each decoded response, including an
                            // empty one.
                            TafLog log = new TafLog($"ZENTERIX.ModRelationRsp sMessage={stRsp.sMessage}");
                            CommImpl.Impl.PostMessage(log);
                        }catch(Exception e)
                        {
                        }

                    };
                }
                NetImpl.Impl.NetRequest(req);
            }
            catch { }
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public RelayCommand SubscribeBtnCmd
        {
            get
            {
                return _SubscribeBtnCmd ??
                       (_SubscribeBtnCmd = new RelayCommand(() =>
                        {
                            try
                            {
                                // When the user is not logged in, a login window is requested
                                // instead of sending any request.
                                if (CenterInfo.Instance().bLogined)
                                {
                                    // Unsubscribing goes through a confirmation dialog;
                                    // subscribing is sent straight away.
                                    if (bSubscribe)
                                    {
                                            MessageBoxReq msgReq = new MessageBoxReq();
                                            {
                                                msgReq.MsgText = "取消订阅将收不到开播通知，是否取消？";
                                                msgReq.OkContent = "取消订阅";
                                                msgReq.CancelContent = "否";
                                                //注册响应函数
                                                msgReq.act += (obj) =>
                                                {
                                                    if (obj == null)
                                                    {
                                                        return;
                                                    }
                                                    // The dialog reports its choice as an object whose
                                                    // text is parsed as a boolean, and only a true
                                                    // answer goes on to DelSubscribe.
                                                    if (!System.Convert.ToBoolean(obj.ToString()))
                                                    {
                                                        return;
                                                    }
                                                    //确定
                                                    DelSubscribe();
                                                };
                                                CommImpl.Impl.PostMessage(msgReq);
                                            }
                                        
                                    }
                                    else
                                    {
                                        Subscribe();
                                    }
                                }
                                else
                                {
                                    CommImpl.Impl.PostMessage(new MessageBus.CmdLogin.ReqLoginWnd());
                                }
                            }
                            catch { }
                        })
                       );
            }
        }
    }
}
