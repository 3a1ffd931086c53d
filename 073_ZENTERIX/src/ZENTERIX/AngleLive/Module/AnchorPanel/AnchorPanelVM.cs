/*
 * Keeps the list of anchors in a multi-view watch panel and decides which of them play in the main
 * view and in the two small video slots. A background thread registers for four message-bus URIs.
 * _onBuscRecvMsg decodes each payload and routes it to enter, exit, change-main-view or
 * stream-notice handling, and most list changes are posted to the UI thread. The anchor list, the
 * main-view id and nick, and the editing snapshot are shared by all of these paths. Each change
 * sends PlayVideo play or stop messages, keeps the presenter set in OrderUriSignalMgr in step,
 * moves the chat and live-group registration to the main anchor, and refreshes the gift target
 * list. Editing opens with OnEnterEdit, which snapshots the list, and closes with either
 * FinishEditCmd, which commits and re-sorts, or CancelEdit, which restores the snapshot.
 */
using Zenterix.AngleLive.Module.AnchorPanel.Model;
using Zenterix.AngleLive.ViewModel;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using VelreNex;
using BelvaTra.MsgBus;
using Zenterix.AngleLive.Protocal.Business;
using Wup;
using ZENTERIX;
using VelreNex.MultiViewWatch;
using BelvaTra.Log;
using Zenterix.AngleLive.Module.PropBar.ViewModel;

namespace Zenterix.AngleLive.Module.AnchorPanel
{
    public class AnchorPanelVM : ViewModelBase
    {
        /// <summary>
        /// Bound anchor list. Outside editing, ResetAnchors and SwitchAnchor keep the main view at
        /// index 0. SortAnchorList assigns a new collection here instead of reordering in place, so
        /// bindings must follow this property, not an earlier instance.
        /// </summary>
        public ObservableCollection<AnchorVM> vAnchors
        {
            get { return vAnchors_; }
            set { Set("vAnchors", ref vAnchors_, value); }
        }

        /// <summary>
        /// True from OnEnterEdit until FinishEditCmd, CancelEdit or an exit message. While it is
        /// set, SelectAnchorCmd only toggles selection. Otherwise a click switches the main view at
        /// once.
        /// </summary>
        public bool bIsEditing
        {
            set { Set("bIsEditing", ref _bIsEditing, value); }
            get { return _bIsEditing; }
        }

        ObservableCollection<AnchorVM> vAnchors_ = new ObservableCollection<AnchorVM>();
        bool _bIsEditing = false;
        /// <summary>
        /// Holds copies made with the AnchorVM copy constructor, not references, so changes to the
        /// live items never reach it. CancelEdit copies them back.
        /// </summary>
        ObservableCollection<AnchorVM> vOriginalAnchorsBeforeEdited_ = new ObservableCollection<AnchorVM>();  //进入编辑模式初始的当前列表

        /// <summary>
        /// Saved by OnEnterEdit and put back by CancelEdit.
        /// </summary>
        long oldMainViewAnchorId_;    //老大画面的Pid
        /// <summary>
        /// 0 means there is no main view. It is set to 0 on exit and when a finished edit leaves
        /// nothing selected. ResetAnchors, SwitchAnchor, edit-mode selection and CancelEdit all
        /// move it.
        /// </summary>
        long currentMainViewAnchorId_;    //当前的大画面Pid

        string sMainViewAnchorNick_ = "";

        private MsgBusImpl msgBusImpl_ { get; set; } = new MsgBusImpl();
        /// <summary>
        /// Kept in step with the anchors that are playing, so each one's stream notices can
        /// subscribe its broadcast groups.
        /// </summary>
        Model.OrderUriSignalMgr orderMgr = new Model.OrderUriSignalMgr();

        private AnchorPanel anchorPanel_;

        /// <summary>
        /// Exceptions from Init are swallowed, so the panel is still built even if the registration
        /// thread cannot start.
        /// </summary>
        internal AnchorPanelVM(AnchorPanel anchorPanel)
        {
            try
            {
                this.anchorPanel_ = anchorPanel;
                Init();
            }
            catch { }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            try
            {
                // Registration runs on a background thread so the constructor returns at once.
                // Being a background thread, it does not keep the process alive.
                System.Threading.Thread thread = new System.Threading.Thread(() => 
                {
                    try
                    {
                        // The bus URIs are the full type names of the message classes.
                        // _onBuscRecvMsg compares them again as strings.
                        List<string> registers = new List<string>
                        {
                            typeof(EnterMultiViewWatch).ToString(),
                            typeof(ExitMultiViewWatch).ToString(),
                            typeof(ChangeMainView).ToString(),
                            typeof(PlayStreamNotice).ToString(),
                        };
                        this.msgBusImpl_.vRegisters = registers;
                        // The URI list and the handler are both filled in before Register is
                        // called, so the registration is complete when it is passed to the bus.
                        this.msgBusImpl_.InvokeBusRecv = this._onBuscRecvMsg;

                        MsgService.Register(this.msgBusImpl_);
                    }
                    catch { }
                });
                thread.IsBackground = true;
                thread.Start();
            }
            catch { }
        }

        /// <summary>
        /// Dispatches on the URI string. For enter and change, a payload that decodes to null is
        /// dropped. The PlayStreamNotice value is passed on as decoded, and the manager checks it
        /// for null. Any exception, including a failed decode, is swallowed.
        /// </summary>
        private void _onBuscRecvMsg(string uri, List<byte> data,
            IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                if (uri == typeof(EnterMultiViewWatch).ToString())
                {
                    EnterMultiViewWatch param = WupHelper.ByteToResp<EnterMultiViewWatch>(data.ToArray());
                    if (param == null)
                    {
                        return;
                    }
                    this.DoEnterMultiViewWatch(param);
                }
                else if (uri == typeof(ExitMultiViewWatch).ToString())
                {
                    // The exit message's data is not read.
                    this.DoExitMultiViewWatch();
                }
                else if (uri == typeof(ChangeMainView).ToString())
                {
                    ChangeMainView param = WupHelper.ByteToResp<ChangeMainView>(data.ToArray());
                    if (param == null)
                    {
                        return;
                    }
                    this.DoChangeMainView(param);
                }
                else if (uri == typeof(PlayStreamNotice).ToString())
                {
                    PlayStreamNotice param = WupHelper.ByteToResp<PlayStreamNotice>(data.ToArray());
                    orderMgr.HanldePlayStreamNotice(param);
                }
            }
            catch { }
        }

        /// <summary>
        /// Turns each AnchorInfo into an AnchorVM and hands the list, with iPlayNumber, to
        /// ResetAnchors. An empty anchor list leaves the panel exactly as it is.
        /// </summary>
        private void DoEnterMultiViewWatch(EnterMultiViewWatch param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }

                //打印新的主播列表
                LogUtils.Log("Zenterix.MultiView", "New anchor list:");
                if (param.vAnchors.Count > 0)
                {
                    List<AnchorVM> anchors = new List<AnchorVM>();
                    foreach (AnchorInfo info in param.vAnchors)
                    {
                        AnchorVM vm = new AnchorVM() { lUid = info.lPid, sNick = info.sNick, sAvatar = info.sAvatarUri };
                        anchors.Add(vm);
                        LogUtils.Log("Zenterix.MultiView", $"{vm.lUid},{vm.sNick},{vm.sAvatar}");
                    }

                    ResetAnchors(anchors, param.iPlayNumber);
                }
            }
            catch { }
        }



        /// <summary>
        /// Clearing the list and the presenter registrations is posted to the UI thread. bIsEditing
        /// and the main-view id are reset on the calling thread straight away, so they can change
        /// before the list empties. No stop messages are sent from here.
        /// </summary>
        private void DoExitMultiViewWatch()
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        vAnchors.Clear();

                        orderMgr.ClearnUp();

                    }
                    catch { }
                });

                // Leaves edit mode without restoring the snapshot. vOriginalAnchorsBeforeEdited_
                // keeps its contents until the next OnEnterEdit or FinishEditCmd clears it.
                bIsEditing = false;

                this.currentMainViewAnchorId_ = 0;
            }
            catch { }
        }

        /// <summary>
        /// On the UI thread, an open edit is cancelled first, so the switch applies to the list as
        /// it stood before editing. The lookup then finds the restored copies, and the anchor whose
        /// lUid matches the message pid is switched in. If no anchor matches, nothing changes.
        /// </summary>
        private void DoChangeMainView(ChangeMainView param)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => 
                {
                    try
                    {
                        if (bIsEditing)
                        {
                            CancelEdit();
                        }

                        AnchorVM switchMainView = null;
                        // If the same lUid appears twice, the loop keeps the last match.
                        foreach (AnchorVM anchor in vAnchors)
                        {
                            if (anchor.lUid == param.lPid)
                            {
                                switchMainView = anchor;
                            }
                        }

                        if (switchMainView != null)
                        {
                            this.SwitchAnchor(switchMainView);
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }

        //切换大小画面
        private void SwitchAnchor(AnchorVM anchorItem)
        {
            // Swaps the clicked anchor with the main view at index 0. The old main takes the
            // clicked anchor's slot and position, and the clicked anchor takes slot 1 and index 0.
            // Example: main A at index 0 with slot 1 and B at index 2 with slot 3; switching to B
            // leaves A at index 2 with slot 3 and B at index 0 with slot 1. Clicking the anchor
            // that is already main returns before any message is sent.
            try
            {
                if (currentMainViewAnchorId_ == anchorItem.lUid)
                {
                    return;
                }

                //旧的主画面小画面化
                AnchorVM newSubView = vAnchors[0]; //小画面
                newSubView.iVideoIndex = anchorItem.iVideoIndex;
                newSubView.bMainView = false;

                // A positive slot means the clicked anchor was playing in a small window, so the
                // old main is now played there. Slot 0 means it was not playing, so the old main
                // is deselected and leaves the presenter set, which also leaves its broadcast
                // groups.
                if (newSubView.iVideoIndex > 0)
                {
                    newSubView.bSelected = true;
                    //发送播放小画面消息
                    this.SendPlayVideoMsg(newSubView.lUid, newSubView.iVideoIndex, newSubView.sNick, newSubView.sAvatar);
                }
                else
                {
                    newSubView.bSelected = false;
                    orderMgr.RemovePresentInfo(newSubView.lUid);
                }

                // Insert followed by RemoveAt replaces an item in place. First, the clicked
                // anchor's position receives the old main. Then index 0 receives the clicked
                // anchor, and RemoveAt(1) drops the old main's first position, which Insert(0) has
                // pushed to index 1.
                for (int i = 0; i < vAnchors.Count; ++i)
                {
                    if (anchorItem.lUid == vAnchors[i].lUid)
                    {
                        vAnchors.Insert(i, newSubView);
                        vAnchors.RemoveAt(i + 1);

                        vAnchors.Insert(0, anchorItem);
                        vAnchors.RemoveAt(1);
                        break;
                    }
                }

                this.currentMainViewAnchorId_ = anchorItem.lUid;
                this.sMainViewAnchorNick_ = anchorItem.sNick;

                // The new main always plays in slot 1. AddPresentInfo returns early if the anchor
                // is already in the presenter set.
                anchorItem.iVideoIndex = 1;
                anchorItem.bSelected = true;
                anchorItem.bMainView = true;

                orderMgr.AddPresentInfo(anchorItem.lUid);

                //发送播放大画面消息
                this.SendPlayVideoMsg(anchorItem.lUid, anchorItem.iVideoIndex, anchorItem.sNick, anchorItem.sAvatar);

                //设置聊天和消息房间
                AngleLiveVM angleVm = AngleLiveVM.Instance;
                // Chat and live-group registration follows the main anchor. A positive previous id
                // is unregistered first, then after a 100 ms pause the new main is registered with
                // its nick. Nothing is sent when lRegPid already matches. The same block appears
                // in ResetAnchors and FinishEditCmd.
                if (angleVm.lRegPid != this.currentMainViewAnchorId_)
                {
                    if (angleVm.lRegPid > 0)
                    {
                        angleVm.DoRegChatAndLiveGroup(angleVm.lRegPid, false);
                        Thread.Sleep(100);
                    }

                    angleVm.DoRegChatAndLiveGroup(this.currentMainViewAnchorId_, true, this.sMainViewAnchorNick_);
                }

                // The gift target list receives the whole collection, with the main view first.
                SendPropVm.Instance.UpdateSendGiftList(vAnchors);
            }
            catch { }
        }

        /// <summary>
        /// Replaces the panel contents on the UI thread. The first iPlayNumber anchors are
        /// selected, get slots 1..iPlayNumber, join the presenter set and get play messages. The
        /// rest are listed but not played. Example: four anchors with iPlayNumber 2 get slots 1, 2,
        /// 0 and 0, with anchors[0] as main. Presenter entries are cleared first only if the panel
        /// already held anchors.
        /// </summary>
        public void ResetAnchors(List<AnchorVM> anchors, int iPlayNumber)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => 
            {
                try
                {
                    if (vAnchors.Count > 0)
                    {
                        orderMgr.ClearnUp();
                    }

                    vAnchors.Clear();

                    for (int i = 0; i < anchors.Count; ++i)
                    {
                        if (i < iPlayNumber)
                        {
                            anchors[i].bSelected = true;
                            anchors[i].iVideoIndex = i + 1;
                            orderMgr.AddPresentInfo(anchors[i].lUid);
                            this.SendPlayVideoMsg(anchors[i].lUid, anchors[i].iVideoIndex, anchors[i].sNick, anchors[i].sAvatar);
                        }

                        vAnchors.Add(anchors[i]);
                    }

                    // Index 0 is marked main and selected, whatever iPlayNumber is.
                    if (vAnchors.Count > 0)
                    {
                        vAnchors[0].bMainView = true;
                        vAnchors[0].bSelected = true;

                        currentMainViewAnchorId_ = vAnchors[0].lUid;
                        sMainViewAnchorNick_ = vAnchors[0].sNick;
                    }

                    // If an edit was open, a new snapshot is taken of the reset list, so a later
                    // CancelEdit restores this list and not the one before it.
                    if (bIsEditing)
                    {
                        OnEnterEdit();
                    }

                    //设置聊天和消息房间
                    AngleLiveVM angleVm = AngleLiveVM.Instance;
                    if (angleVm.lRegPid != this.currentMainViewAnchorId_)
                    {
                        if (angleVm.lRegPid > 0)
                        {
                            angleVm.DoRegChatAndLiveGroup(angleVm.lRegPid, false);
                            Thread.Sleep(100);
                        }

                        angleVm.DoRegChatAndLiveGroup(this.currentMainViewAnchorId_, true, this.sMainViewAnchorNick_);
                    }

                    SendPropVm.Instance.UpdateSendGiftList(vAnchors);
                }
                catch { }
            });
            
        }

        /// <summary>
        /// Rebuilds the list on the UI thread: main view first, then the other selected anchors by
        /// slot, then unselected anchors in their old order. Example: [C unselected, B slot 3, A
        /// main slot 1, D slot 2] becomes [A, D, B, C]. An empty list returns at once.
        /// </summary>
        private void SortAnchorList()
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => 
            {
                try
                {
                    if (vAnchors.Count == 0)
                    {
                        return;
                    }

                    ObservableCollection<AnchorVM> newAnchorList = new ObservableCollection<AnchorVM>();
                    foreach (var anchor in vAnchors)
                    {
                        if (anchor.bSelected)
                        {
                            if (anchor.bMainView)
                            {
                                newAnchorList.Insert(0, anchor);
                            }
                            else
                            {
                                if (newAnchorList.Count == 0)
                                {
                                    newAnchorList.Add(anchor);
                                }
                                else
                                {
                                    // The anchor is inserted before the first selected item with a
                                    // higher slot, or before the first unselected item, whichever
                                    // comes first. If there is neither, it is appended.
                                    int index = newAnchorList.Count;
                                    for (int i = 0; i < newAnchorList.Count; ++i)
                                    {
                                        if (newAnchorList[i].bSelected)
                                        {
                                            if (newAnchorList[i].iVideoIndex > anchor.iVideoIndex)
                                            {
                                                index = i;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            index = i;
                                            break;
                                        }
                                    }

                                    newAnchorList.Insert(index, anchor);
                                }
                            }
                        }
                        else
                        {
                            newAnchorList.Add(anchor);
                        }
                    }

                    this.vAnchors = newAnchorList;
                }
                catch { }
            });
        }



        DelegateCommand _selectAnchorCmd;
        /// <summary>
        /// Outside edit mode, a click calls SwitchAnchor, which sends play messages right away. In
        /// edit mode, a click only changes the flags and slots, and FinishEditCmd later sends the
        /// messages. The command parameter is cast to AnchorVM.
        /// </summary>
        public DelegateCommand SelectAnchorCmd => _selectAnchorCmd ?? (_selectAnchorCmd = new DelegateCommand((obj) => 
        {
            try
            {
                //上报数据
                BelvaTra.Report.WelriTo.ReportEvent($"usr/click/liveroom-moreroom/anchor_list");

                AnchorVM anchor = obj as AnchorVM;
                // 已选中非编辑模式下点击更换主画面
                if (bIsEditing)
                {
                    // Selecting depends on how many are already selected: with 0 the anchor
                    // becomes main at slot 1, with 1 it takes slot 2, with 2 it takes slot 3. A
                    // fourth is refused, and a toast owned by the panel's window is shown.
                    if (anchor.bSelected == false)
                    {
                        // 根据已选中数量判断 0 设为主画面 1 和2 选为小窗口
                        int selectedCount = 0;
                        foreach (var itemAnchor in vAnchors)
                        {
                            if (itemAnchor.bSelected)
                            {
                                selectedCount += 1;
                            }
                        }
                        if (selectedCount >= 3)
                        {
                            string message = "最多支持同时观看3个主播，请先取消其中1个";
                            var toast = new Toast();
                            toast.SetOwner(System.Windows.Window.GetWindow(this.anchorPanel_));
                            toast.SetContent(message);
                            toast.Show();
                            return;
                        }

                        if (selectedCount == 0)
                        {
                            anchor.bMainView = true;
                            anchor.iVideoIndex = 1;

                            currentMainViewAnchorId_ = anchor.lUid;
                            this.sMainViewAnchorNick_ = anchor.sNick;
                        }
                        else
                        {
                            anchor.iVideoIndex = selectedCount > 1 ? 3 : 2;
                        }

                        anchor.bSelected = true;
                    }
                    else
                    {
                        // Deselecting renumbers the remaining selected anchors 1..n, main view first
                        // and the others by their current slot.
                        // If the main view was removed, the first remaining one becomes main. For
                        // example, A(1, main), B(2), C(3): deselecting A gives B slot 1 as main
                        // and C slot 2.
                        bool bSelectedMainView = anchor.bMainView;

                        anchor.bSelected = false;
                        anchor.bMainView = false;
                        anchor.iVideoIndex = 0;

                        int index = 0;
                        // ToList fixes the order before any slot is rewritten, because the sort
                        // keys are the very values the loop changes.
                        foreach (var itemAnchor in vAnchors.Where(a => a.bSelected).OrderBy(a => a.bMainView ? 0 : 1).ThenBy(a => a.iVideoIndex).ToList())
                        {
                            if (itemAnchor.bSelected)
                            {
                                index++;
                                if (index == 1 && bSelectedMainView)
                                {
                                    itemAnchor.bMainView = true;
                                    currentMainViewAnchorId_ = itemAnchor.lUid;
                                    this.sMainViewAnchorNick_ = itemAnchor.sNick;
                                }

                                itemAnchor.iVideoIndex = index;
                            }
                        }
                    }
                }
                else
                {
                    SwitchAnchor(anchor);
                }
            }
            catch{ }
        }));

        DelegateCommand _finishEditCmd;
        //编辑完成回调，需要同步视频流到后台
        public DelegateCommand FinishEditCmd => _finishEditCmd ?? (_finishEditCmd = new DelegateCommand((obj) => 
        {
            // Commits the edit. Each selected anchor gets a play message for its slot. The
            // presenter set is made equal to the selected ids, and removed ids also leave their
            // groups. Stop messages go to unused slots, chat follows the main view, and the list
            // is re-sorted. Example: with two selected, play goes to slots 1 and 2 and stop to
            // slot 3. With none selected, stop goes to 3, 2 and 1 and the main id is cleared.
            try
            {
                bIsEditing = false;
                // Dropping the snapshot makes the edited list final.
                vOriginalAnchorsBeforeEdited_.Clear();

                int selectedCount = 0;
                HashSet<long> setNewOrderPresenter = new HashSet<long>();
                foreach (var itemAnchor in vAnchors)
                {
                    itemAnchor.bEditing = false;

                    if (itemAnchor.bSelected)
                    {
                        selectedCount += 1;

                        this.SendPlayVideoMsg(itemAnchor.lUid, itemAnchor.iVideoIndex, itemAnchor.sNick, itemAnchor.sAvatar);

                        if (!setNewOrderPresenter.Contains(itemAnchor.lUid))
                        {
                            setNewOrderPresenter.Add(itemAnchor.lUid);
                        }
                    }
                }

                // The keys are copied first, because RemovePresentInfo removes entries from the
                // dictionary being read.
                List<long> setOldOrderPresenter = new List<long>();
                foreach(var item in orderMgr.dictPresenterList)
                {
                    setOldOrderPresenter.Add(item.Key);
                }

                foreach (long lPid in setOldOrderPresenter)
                {
                    if (!setNewOrderPresenter.Contains(lPid))
                    {
                        orderMgr.RemovePresentInfo(lPid);
                    }
                }

                foreach(long lPid in setNewOrderPresenter)
                {
                    orderMgr.AddPresentInfo(lPid);
                }

                //补齐没有选中的画面通知客户端关闭
                if (selectedCount < 3)
                {
                    // Stops cover every slot above the selected count, from 3 downward.
                    this.SendStopVideoMsg(3);

                    if (selectedCount < 2)
                    {
                        this.SendStopVideoMsg(2);

                        if (selectedCount < 1)
                        {
                            // With nothing selected, the main view is cleared. The chat block
                            // below then unregisters the old room, and the check on
                            // currentMainViewAnchorId_ keeps it from registering a new one.
                            this.currentMainViewAnchorId_ = 0;
                            this.sMainViewAnchorNick_ = "";

                            this.SendStopVideoMsg(1);
                        }
                    }                    
                }

                //设置聊天和消息房间
                AngleLiveVM angleVm = AngleLiveVM.Instance;
                if (angleVm.lRegPid != this.currentMainViewAnchorId_)
                {
                    if (angleVm.lRegPid > 0)
                    {
                        angleVm.DoRegChatAndLiveGroup(angleVm.lRegPid, false);
                        Thread.Sleep(100);
                    }

                    if(currentMainViewAnchorId_ > 0)
                        angleVm.DoRegChatAndLiveGroup(this.currentMainViewAnchorId_, true, this.sMainViewAnchorNick_);
                }

                SortAnchorList();
                SendPropVm.Instance.UpdateSendGiftList(vAnchors);
            }
            catch{ }
        }));

        //进入编辑模式，暂存一份初始数据
        public void OnEnterEdit()
        {
            // Snapshots copies of each anchor and saves the main id for CancelEdit. Each copy is
            // made before its live item is flagged bEditing, so restored items come back with
            // bEditing false.
            try
            {

                bIsEditing = true;
                vOriginalAnchorsBeforeEdited_.Clear();
                oldMainViewAnchorId_ = this.currentMainViewAnchorId_;
                //暂存之前初始数据
                foreach (var itemAnchor in vAnchors)
                {
                    AnchorVM vmBeforeEdit = new AnchorVM(itemAnchor);
                    vOriginalAnchorsBeforeEdited_.Add(vmBeforeEdit);
                    itemAnchor.bEditing = true;
                }
            }
            catch { }
        }

        //取消编辑，还原之前数据
        public void CancelEdit()
        {
            // Restores the list from fresh copies of the snapshot, so vAnchors holds new AnchorVM
            // instances afterwards. No video or presenter messages are sent, because selection
            // changes in edit mode sent none.
            try
            {

                bIsEditing = false;
                this.currentMainViewAnchorId_ = oldMainViewAnchorId_;
                vAnchors.Clear();
                foreach (var itemAnchor in vOriginalAnchorsBeforeEdited_)
                {
                    AnchorVM vm = new AnchorVM(itemAnchor);
                    vAnchors.Add(vm);
                }
                vOriginalAnchorsBeforeEdited_.Clear();
            }
            catch { }
        }

        /// <summary>
        /// Posts a PlayVideo with bPlay true to the bus. Slot 1 is the main view, and slots 2 and 3
        /// are the small windows.
        /// </summary>
        private void SendPlayVideoMsg(long lPid, int videoIndex, string sNick, string sAvatarUri)
        {
            try
            {
                
                PlayVideo msg = new PlayVideo();
                msg.lPid = lPid;
                msg.iVideoIndex = videoIndex;
                msg.bPlay = true;
                msg.sNick = sNick;
                msg.sAvatarUri = sAvatarUri;

                MsgService.PostMsg(msg);
            }
            catch { }
        }

        /// <summary>
        /// A stop message sets only the slot and bPlay false. The pid and names keep their default
        /// values.
        /// </summary>
        private void SendStopVideoMsg(int videoIndex)
        {
            try
            {
                
                PlayVideo msg = new PlayVideo();
                msg.iVideoIndex = videoIndex;
                msg.bPlay = false;

                MsgService.PostMsg(msg);
            }
            catch { }
        }
    }
}
