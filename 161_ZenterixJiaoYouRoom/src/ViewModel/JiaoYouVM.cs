/*
 * Drives entering and leaving a live room through one shared view model: Instance builds it once
 * and registers the local-comm and message-bus handlers that do the work. The entry handler drops
 * the previous keep-alive and password groups, builds the viewer on the UI thread, and branches on
 * room.bAnchor into the anchor or viewer path. It then registers push handlers once per session
 * under bInitReg and joins the new groups. The stop handler reverses those steps and clears lPid
 * and sPassword, while toolWndBaseGrid size changes are forwarded to ArrangeToolWnd.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.JiaoYouModuleEntry.ViewModel;
using Zenterix.LiveInfoContainer;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CMD.CmdJiaoYou;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.WatchFrame.GiftWorldBanner;
using Zenterix.WatchFrame.InteractiveView;
using Zenterix.WatchFrame.PropertyView;
using Zenterix.WatchFrame.TreasureBox;
using Zenterix.WatchFrame.TreasureMap;
using Zenterix.WatchFrame.TVView;
using Zenterix.RoomRankView;
using MsgBus;
using LocalComm = MsgBus.LocalComm;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Wup;

namespace Zenterix.JiaoYouRoom.ViewModel
{ 
    class JiaoYouVM:ViewModelBase
    {
        /// <summary>
        /// Double-checked locking creates the instance once, and InitLocalComm runs inside the lock
        /// right after construction, so the handlers are registered once. Objects made with the
        /// public constructor get no handlers at all.
        /// </summary>
        public static JiaoYouVM Instance()
        {
            if (_instance == null)
            {
                lock (lockObj)
                {
                    if (_instance == null)
                    {
                        _instance = new JiaoYouVM();
                        _instance.InitLocalComm();
                    }
                }
            }
            return _instance;
        }

        public JiaoYouVM() { }

        private static JiaoYouVM _instance = null;

        static object lockObj = new object();

        //工具窗口占据的长宽
        public Grid toolWndBaseGrid { get; set; }

        /// <summary>
        /// Room id and password of the chat and live groups currently joined; an empty password
        /// means no groups are joined. The next entry and the stop handler both use this pair to
        /// leave those groups.
        /// </summary>
        private long lPid = 0;
        private string sPassword = "";

        //是否客户侧
        private bool _bJiaoYouViwerTypeClient = true;
        /// <summary>
        /// Set from the room message as the inverse of bAnchor before the viewer is built, and
        /// passed to the viewer module as its creation argument.
        /// </summary>
        public bool bJiaoYouViwerTypeClient 
        { 
            get { return _bJiaoYouViwerTypeClient; }
            set { base.Set<bool>("bJiaoYouViwerTypeClient", ref _bJiaoYouViwerTypeClient, value); }
        }


        //全屏按钮
        private bool _bRightAreaVisible = true;
        public bool bRightAreaVisible 
        {
            get { return _bRightAreaVisible; }
            set { base.Set<bool>("bRightAreaVisible", ref _bRightAreaVisible, value); }
        }

        //是否显示收缩按钮
        private bool _bShrinkButtonVisible = false;
        public bool bShrinkButtonVisible
        {
            get { return _bShrinkButtonVisible; }
            set { base.Set<bool>("bShrinkButtonVisible", ref _bShrinkButtonVisible, value); }
        }

        //是否过滤效果
        private bool _bFilterVideoEffect = true;
        public bool bFilterVideoEffect 
        {
            get { return _bFilterVideoEffect; }
            set { base.Set<bool>("bFilterVideoEffect", ref _bFilterVideoEffect, value); }
        }

        //交友直播间的类型
        public JiaoyouRoomType.RoomType jiaoyouRoomType { get; set; }

        //交友视图容器
        public Grid clienGridViwer { get; set; } = null;
        public Grid toOrderEntryGridViwer { get; set; } = null;

        public Grid toReceptionResultCtrl { get; set; } = null;

        //window显示委托
        public Action ArrangeToolWnd;

        /// <summary>
        /// True while the per-session registrations are in place. Entry skips registering again
        /// while it is set, and stop only unregisters when it is set.
        /// </summary>
        private bool bInitReg = false;

        //全屏事件
        private RelayCommand<object> _expandAndShrinkCmd;

        /// <summary>
        /// Created lazily on first access and reused afterwards. Parameter "0" shows the right area
        /// and any other value hides it; a null parameter throws in ToString, and the catch leaves
        /// the flag unchanged.
        /// </summary>
        public RelayCommand<object> ExpandAndShrinkCmd
        {
            get
            {
                return _expandAndShrinkCmd
                       ?? (_expandAndShrinkCmd = new RelayCommand<object>(obj =>
                       {
                           try
                           {
                               if(obj.ToString() == "0")
                               {
                                   bRightAreaVisible = true;
                               }
                               else
                               {
                                   bRightAreaVisible = false;
                               }
                           }
                           catch
                           {
                           }
                       }));
            }
        }

        /// <summary>
        /// Registers the handlers that hold all room logic. UI work inside them goes through
        /// DispatcherHelper, so they can be raised off the UI thread.
        /// </summary>
        private void InitLocalComm()
        {
            try
            {
                //主播->交友
                LocalCommImpl.Instance().Register(LocalCommDefine.LCU_JiaoYouRoom, (uri, param) =>
                {
                    try
                    {
                        // Stops any keep-alive left from a previous room first; the new one starts
                        // near the end with room.lPid.
                        NetImpl.Impl.WsRegLiveAndChat(0, false, null);

                        // A payload of the wrong type also becomes null here and is logged as a
                        // parameter error.
                        LocalComm.JiaoYouRoom room = param as LocalComm.JiaoYouRoom;
                        if(room == null)
                        {
                            CommImpl.Impl.PostMessage(new TafLog("进入交友直播间，参数错误:NULL", true));
                            return;
                        }

                        bJiaoYouViwerTypeClient = !room.bAnchor;
                        CommImpl.Impl.PostMessage(new TafLog($"进入交友直播间，bJiaoYouViwerTypeClient={bJiaoYouViwerTypeClient}" ,false));

                        WatchFrame.InteractiveView.Impl.ChatStart(false);
                        // At this point lPid and sPassword still hold the previous room, because
                        // they are only replaced further down, so these calls leave the old
                        // groups. Example: a previous room 100 with password "a" leaves
                        // schat:100-a and slive:100-a.
                        if (string.IsNullOrEmpty(this.sPassword) == false)
                        {
                            string strGroup = string.Format("schat:{0}-{1}", this.lPid, this.sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(strGroup, false);

                            strGroup = string.Format("slive:{0}-{1}", this.lPid, this.sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(strGroup, false);
                        }

                        // CheckBeginInvokeOnUI runs this at once on the UI thread but queues it
                        // otherwise. In the queued case the registrations below may finish before
                        // the viewer exists.
                        DispatcherHelper.CheckBeginInvokeOnUI(() => 
                        {
                            CreateJiaoyouViwer();

                            if (room.bAnchor)
                            {
                                OnPresenterEntryRoom(room);
                            }
                            else
                            {
                                // The viewer path starts the room's feature modules from the
                                // living-info payload and also registers the interactive-view push
                                // list.
                                OnCallLivingInfo(room);

                                NetServerFunc.Instance().RegisterByUri(WatchFrame.InteractiveView.Impl.GetRegisterList());
                            }
                        });

                        // InitPush and the treasure-map list are registered on every entry,
                        // outside the bInitReg guard.
                        NetServerFunc.Instance().InitPush();

                        NetServerFunc.Instance().RegisterByUri(WatchFrame.TreasureMap.Impl.GetRegisterList());

                        // Only the first entry after a stop registers the module, live-info and
                        // interactive-view lists plus the TV push ids. The flag is set before
                        // registering, so a failure partway still counts as registered and is only
                        // logged.
                        if (bInitReg == false)
                        {
                            try
                            {
                                lock(lockObj)
                                {
                                    bInitReg = true;
                                }

                                NetServerFunc.Instance().RegisterByUri(ModuleManager.instance()?.GetRegisterList(ModuleManager.ModuleType.MT_JiaoYouViewerModule, true));
                                NetServerFunc.Instance().RegisterByUri(LiveInfoImpl.GetRegisterList());
                                NetServerFunc.Instance().RegisterByUri(WatchFrame.InteractiveView.Impl.GetRegisterList());

                                // Maps each push id to TVImpl.DoPush; the stop handler builds the
                                // same set of ids to unregister them.
                                Dictionary<long, Action<long, List<byte>>> dictPush = new Dictionary<long, Action<long, List<byte>>>();
                                dictPush.Add(6300, TVImpl.DoPush);       //TV欢迎
                                dictPush.Add(6295, TVImpl.DoPush);       //活动1
                                dictPush.Add(6294, TVImpl.DoPush);       //活动2
                                dictPush.Add(6297, TVImpl.DoPush);       //活动3
                                dictPush.Add(6296, TVImpl.DoPush);       //活动4
                                dictPush.Add(6232, TVImpl.DoPush);       //贵族TV
                                NetServerFunc.Instance().RegisterByUri(dictPush);
                            }
                            catch (Exception ex)
                            {
                               CommImpl.Impl.PostMessage(new TafLog($"Exception: InitLocalComm=>{ex.ToString()}"));
                            }
                        }
                        RoomRankImpl.DoStart(true);

                        //保活上报
                        NetImpl.Impl.WsRegLiveAndChat(room.lPid, true, null);

                        // The user event uses the room ids stored in CenterInfo, not those in the
                        // room message.
                        NetImpl.Impl.WsUserEvent(CenterInfo.Instance().lRoomPid, CenterInfo.Instance().lRoomTid, CenterInfo.Instance().lRoomSid, true, "");

                        WatchFrame.InteractiveView.Impl.ChatStart(true);

                        // The password comes from CenterInfo and is stored with room.lPid, so the
                        // stop handler and the next entry can leave exactly these groups.
                        this.sPassword = CenterInfo.Instance().sRoomPassword;
                        this.lPid = room.lPid;
                        if (string.IsNullOrEmpty( this.sPassword) == false)
                        {
                            string strGroup = string.Format("schat:{0}-{1}", this.lPid, this.sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(strGroup, true);

                            strGroup = string.Format("slive:{0}-{1}", this.lPid, this.sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(strGroup, true);
                        }
                    }
                    catch(Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new TafLog($"Exception: InitLocalComm=>{ex.ToString()}"));
                    }
                });

                // Undoes the entry: it stops the keep-alive, leaves the password groups, then
                // removes the per-session registrations. Exceptions from the outer block are
                // swallowed without a log, so a failure midway leaves the later steps undone.
                LocalCommImpl.Instance().Register(LocalCommDefine.LCU_StopLive, (uri, pk) =>
                {
                    try
                    {
                        CenterInfo.Instance().bAnchorWork = false;

                        //停保活上报
                        NetImpl.Impl.WsRegLiveAndChat(0, false, null);

                        // Groups must be left before lPid and sPassword are cleared below, since
                        // the group names are built from them.
                        if (string.IsNullOrEmpty(this.sPassword) == false)
                        {
                            string strGroup = string.Format("schat:{0}-{1}", this.lPid, this.sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(strGroup, false);

                            strGroup = string.Format("slive:{0}-{1}", this.lPid, this.sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(strGroup, false);
                        }
                        this.lPid = 0;
                        this.sPassword = "";

          
                        // Besides what entry registered, this also removes the rank list and stops
                        // TV with zero ids. bInitReg is cleared only after every call succeeds, so
                        // after an exception here the next entry skips re-registering.
                        if (bInitReg == true)
                        {
                            try
                            {
                                NetServerFunc.Instance().UnRegisterByUri(ModuleManager.instance()?.GetRegisterList(ModuleManager.ModuleType.MT_JiaoYouViewerModule, true));
                                NetServerFunc.Instance().UnRegisterByUri(LiveInfoImpl.GetRegisterList());
                                NetServerFunc.Instance().UnRegisterByUri(RoomRankImpl.GetRegisterList());
                                RoomRankImpl.unInit();
                                NetServerFunc.Instance().UnRegisterByUri(WatchFrame.InteractiveView.Impl.GetRegisterList());
                                NetServerFunc.Instance().UnRegisterByUri(WatchFrame.TreasureMap.Impl.GetRegisterList());
                                TVImpl.DoStart(0, 0, 0, false);

                                Dictionary<long, Action<long, List<byte>>> dictPush = new Dictionary<long, Action<long, List<byte>>>();
                                dictPush.Add(6300, TVImpl.DoPush);       //TV欢迎
                                dictPush.Add(6295, TVImpl.DoPush);       //活动1
                                dictPush.Add(6294, TVImpl.DoPush);       //活动2
                                dictPush.Add(6297, TVImpl.DoPush);       //活动3
                                dictPush.Add(6296, TVImpl.DoPush);       //活动4
                                dictPush.Add(6232, TVImpl.DoPush);       //贵族TV
                                NetServerFunc.Instance().UnRegisterByUri(dictPush);

                                lock(lockObj)
                                {
                                    bInitReg = false;
                                }
                            }
                            catch (Exception ex)
                            {
                               CommImpl.Impl.PostMessage(new TafLog($"Exception: InitLocalComm=>{ex.ToString()}"));
                            }
                        }
                        // Module exit runs whether or not the registrations were in place.
                        WatchFrame.InteractiveView.Impl.ChatStart(false);

                        ModuleManager.instance()?.LeaveLivingRoom(ModuleManager.ModuleType.MT_JiaoYouViewerModule);
                        ModuleManager.instance()?.LeaveLivingRoom(ModuleManager.ModuleType.MT_LoveSong);
                    }catch(Exception)
                    {

                    }
                });

                // Copies the filter setting from CenterInfo rather than reading the notice, so
                // CenterInfo must already hold the new value when the notice arrives.
                CommImpl.Impl.Register(typeof(FilterOptionNotice), (obj) =>
                {
                    try
                    {
                        bFilterVideoEffect = CenterInfo.Instance().bFilterVideoEffect;
                    }
                    catch(Exception)
                    { }
                });

                // Payloads that are not JiaoyouRoomType fail the as-cast and are ignored. No
                // change notification is raised, since jiaoyouRoomType is an auto-property.
                CommImpl.Impl.Register(typeof(JiaoyouRoomType), (obj) =>
                {
                    JiaoyouRoomType value = obj as JiaoyouRoomType;
                    if (value != null)
                    {
                        this.jiaoyouRoomType = value.iRoomType;
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the viewer module in clienGridViwer with bJiaoYouViwerTypeClient as its one
        /// argument. It then asks the same module for two more controls by method name, invoked
        /// with no target, and adds each to its host grid. The Contains check keeps a control from
        /// being added twice when the module returns the same instance on a later entry.
        /// </summary>
        public void CreateJiaoyouViwer()
        {
            ModuleManager.instance()?.CreateViwer(this.clienGridViwer, ModuleManager.ModuleType.MT_JiaoYouViewerModule, new object[] { bJiaoYouViwerTypeClient });

            if(this.toOrderEntryGridViwer != null)
            {
                FrameworkElement fe = (FrameworkElement)ModuleManager.instance()?.GetMethodInfo(ModuleManager.ModuleType.MT_JiaoYouViewerModule, "createAccompanyOrderCtrl")?.Invoke(null, null);
                if (this.toOrderEntryGridViwer.Children.Contains(fe) == false)
                {
                    this.toOrderEntryGridViwer.Children.Add(fe);
                }
            }

            if(this.toReceptionResultCtrl != null)
            {
                FrameworkElement fe = (FrameworkElement)ModuleManager.instance()?.GetMethodInfo(ModuleManager.ModuleType.MT_JiaoYouViewerModule, "createReceptionResultCtrl")?.Invoke(null, null);
                if (this.toReceptionResultCtrl.Children.Contains(fe) == false)
                {
                    this.toReceptionResultCtrl.Children.Add(fe);
                }
            }
        }
        
        /// <summary>
        /// Marks the anchor as working and enters the viewer and MT_LoveSong modules. It then
        /// announces and subscribes live info for room.lPid, with a 5 ms pause between the two
        /// calls.
        /// </summary>
        private void OnPresenterEntryRoom(LocalComm.JiaoYouRoom room)
        {
            CenterInfo.Instance().bAnchorWork = true;

            CommImpl.Impl.PostMessage(new TafLog("主播将进入交友直播间", false));

            ModuleManager.instance()?.EntryLivingRoom(room, ModuleManager.ModuleType.MT_JiaoYouViewerModule);
            ModuleManager.instance()?.EntryLivingRoom(room, ModuleManager.ModuleType.MT_LoveSong);

            //开播信息
            LiveInfoImpl.DoAnnounce(room.lPid);
            System.Threading.Thread.Sleep(5);
            LiveInfoImpl.DoSubscribe(room.lPid);


            // Moves the SizeChanged hook from the previous grid to room.clientViwer, so only the
            // current grid drives ArrangeToolWnd.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (this.toolWndBaseGrid != null)
                {
                    this.toolWndBaseGrid.SizeChanged -= ToolWndBaseGrid_SizeChanged;
                }
                this.toolWndBaseGrid = room.clientViwer;
                this.toolWndBaseGrid.SizeChanged += ToolWndBaseGrid_SizeChanged;
            });
        }

        /// <summary>
        /// Viewer entry: decodes the living-info response from room.vData and starts each feature
        /// module with the anchor uid, channel and subchannel ids, pausing 5 ms between starts. Any
        /// exception, including one from a null vData, ends the method silently in the outer catch.
        /// </summary>
        private void OnCallLivingInfo(LocalComm.JiaoYouRoom room)
        {
            try
            {

                GetLivingInfoRsp rsp = WupHelper.ByteToResp<GetLivingInfoRsp>(room.vData.ToArray());
                if(rsp == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog("进交友直播间，但是开播信息为NULL", true));
                    return;
                }

                CommImpl.Impl.PostMessage(new TafLog($"SourceType={rsp.tNotice.iSourceType},lPid={rsp.tNotice.lPresenterUid},lRoomId={rsp.tNotice.iRoomId},lSid={rsp.tNotice.lChannelId},lTid={rsp.tNotice.lSubChannelId},iIsLiving={rsp.bIsLiving}" +
                    ",观众将进入交友直播间.", false));
                //观众
                ModuleManager.instance()?.EntryLivingRoom(room, ModuleManager.ModuleType.MT_JiaoYouViewerModule);
                ModuleManager.instance()?.EntryLivingRoom(room, ModuleManager.ModuleType.MT_LoveSong);

                // lip copies the notice fields: lTid comes from lChannelId, lSid from
                // lSubChannelId, and popularity is stored as the text of lAttendeeCount.
                InfoParams lip = new InfoParams();
                lip.lPid = rsp.tNotice.lPresenterUid;
                lip.lTid = rsp.tNotice.lChannelId;
                lip.lSid = rsp.tNotice.lSubChannelId;
                lip.iRoomId = rsp.tNotice.iRoomId;
                lip.sNick = rsp.tNotice.sNick;
                lip.sAvatarUri = rsp.tNotice.sAvatarUrl;
                lip.sLiveDesc = rsp.tNotice.sLiveDesc;
                lip.sPopularity = rsp.tNotice.lAttendeeCount.ToString();
                lip.iGameId = rsp.tNotice.iGameId;
                lip.sGameName = rsp.tNotice.sGameName;
                lip.iSourceType = rsp.tNotice.iSourceType;
                // DoLiveInfo treats any non-zero bIsLiving as live, while the starts below require
                // exactly 1. A value of 2, for example, counts as live here only.
                LiveInfoImpl.DoLiveInfo(lip, rsp.bIsLiving != 0);
                System.Threading.Thread.Sleep(5);

                //请求属性
                PropImpl.DoStart(rsp.tNotice.lPresenterUid, rsp.tNotice.lChannelId, rsp.tNotice.lSubChannelId, rsp.tNotice.iRoomId, rsp.tNotice.iGameId, rsp.tNotice.iSourceType);
                System.Threading.Thread.Sleep(5);

                //宝箱
                Zenterix.WatchFrame.TreasureBox.TreasureBoxImpl.DoStarting(rsp.tNotice.lPresenterUid, rsp.tNotice.lChannelId, rsp.tNotice.lSubChannelId,rsp.bIsLiving == 1);

                System.Threading.Thread.Sleep(5);

                WatchFrame.InteractiveView.Impl.EmojiStart(lip.lPid, lip.iGameId);

                //宝箱任务
                System.Threading.Thread.Sleep(5);
                WatchFrame.TreasureMap.Impl.DoStarting(rsp.tNotice.lPresenterUid, rsp.tNotice.lChannelId, rsp.tNotice.lSubChannelId, rsp.bIsLiving == 1);

                GiftWorldBannerImpl.DoStart(true); 

                TVImpl.DoStart(rsp.tNotice.lPresenterUid, rsp.tNotice.lChannelId, rsp.tNotice.lSubChannelId, rsp.bIsLiving == 1);

                // Same hook move as the anchor path, so either path leaves exactly one grid wired
                // to ArrangeToolWnd.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (this.toolWndBaseGrid != null)
                    {
                        this.toolWndBaseGrid.SizeChanged -= ToolWndBaseGrid_SizeChanged;
                    }
                    this.toolWndBaseGrid = room.clientViwer;
                    this.toolWndBaseGrid.SizeChanged += ToolWndBaseGrid_SizeChanged;
                });

                //上报通知
                try
                {
                    // The privilege request is only built for a non-zero anchor uid. When the user
                    // is not logged in, the request's user id takes the anonymous login uid
                    // instead.
                    if (rsp.tNotice.lPresenterUid != 0)
                    {
                        ACCheckPrivilegeReq req = new ACCheckPrivilegeReq();
                        req.lUid = rsp.tNotice.lPresenterUid;
                        req.tId = CenterInfo.Instance().UserId();
                        if(CenterInfo.Instance().bLogined == false)
                        {
                            req.tId.lUid = CenterInfo.Instance().lAnonymousLoginUid;
                        }
                        TafReq tafReq = new TafReq()
                        {
                            Pack = WupHelper.MakeupPacket<ACCheckPrivilegeReq>(req, "accompanyui", "acCheckPrivilege"),
                            act3 = (obj2, objCallBack, iRetCode) =>
                            {
                               
                            }
                        };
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

        /// <summary>
        /// Forwards each size change of the current tool grid to ArrangeToolWnd.
        /// </summary>
        private void ToolWndBaseGrid_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            this.ArrangeToolWnd?.Invoke();
        }
    }
}
