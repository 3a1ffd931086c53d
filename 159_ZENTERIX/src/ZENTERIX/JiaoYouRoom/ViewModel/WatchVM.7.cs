using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Interop;
using System.Threading;
using System.Collections.ObjectModel;
using Zenterix.JiaoYouRoom.Model;
using ZENTERIX;
using Zenterix.MessageBus;
using com.duowan.taf;
using Zenterix.JiaoYouRoom.View;
using GalaSoft.MvvmLight.Command;
using Zenterix.Protocal;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdComm;
using Zenterix.MessageBus.CmdRoomInfo;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdOtherModule;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdRightToolbar;
using Zenterix.JiaoyouCommon;
using Zenterix.Converter;
using MsgBus;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM:ViewModelBase
    {
       
      
        void _applyToMaiOp(LiveMeetingSyncNotice syncNotice)
        {
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyNormalList = new ObservableCollection<MeetingSeatApplyInfo>();
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyBossList = new ObservableCollection<MeetingSeatApplyInfo>();
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyGuradList = new ObservableCollection<MeetingSeatApplyInfo>();
            ObservableCollection<MeetingSeatApplyInfo> vTempApplyHighGuradList = new ObservableCollection<MeetingSeatApplyInfo>();
            try
            {
                if (syncNotice.tStat.vApplyList != null)
                     foreach (ApplyUser item in syncNotice.tStat.vApplyList)
                     {
                         ObservableCollection<MeetingSeatApplyInfo> refVTempApplyList = null;
                         int apply_pos = 0;
                         var  _applyInfo  = new MeetingSeatApplyInfo();
                         _applyInfo.applyInfo = item;
                         _applyInfo.iApplySeatType = (MFApplySeatType)item.iSeatType;
                         // The placeholder is written into the ApplyUser itself, so the view binds
                         // to it through applyInfo.
                         if (item.sAvatarUrl.Length <= 0)
                         {
                             item.sAvatarUrl = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/empty_img.png";
                         }
                         if (_applyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_BOSS)
                         {
                             refVTempApplyList = vTempApplyBossList;
                             vTempApplyBossList.Add(_applyInfo);
                             // iIndex is the 1-based place in its own queue. Example: the third
                             // boss applicant gets 3.
                             _applyInfo.iIndex = vTempApplyBossList.Count;
                             apply_pos = vTempApplyBossList.Count;
                         }
                         else if (_applyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_GUARD)
                         {
                             refVTempApplyList = vTempApplyGuradList;
                             vTempApplyGuradList.Add(_applyInfo);
                             _applyInfo.iIndex = vTempApplyGuradList.Count;
                             apply_pos = vTempApplyGuradList.Count;
                         }
                         else if (_applyInfo.iApplySeatType == MFApplySeatType.MFApplySeat_HIGHGUARD)
                         {
                             refVTempApplyList = vTempApplyHighGuradList;
                             vTempApplyHighGuradList.Add(_applyInfo);
                             _applyInfo.iIndex = vTempApplyHighGuradList.Count;
                             apply_pos = vTempApplyHighGuradList.Count;
                         }
                         else
                         {
                             refVTempApplyList = vTempApplyNormalList;
                             vTempApplyNormalList.Add(_applyInfo);
                             _applyInfo.iIndex = vTempApplyNormalList.Count;
                             apply_pos = vTempApplyNormalList.Count;
                         }

                         // Only the current user's own application affects the seat state and
                         // queue position.
                         if (CenterInfo.Instance().bLogined && CenterInfo.Instance().UserId().lUid == item.lUid)
                         {
                             string tempRemoteGuid = "";
                             if (item.mpContext != null)
                             {
                                 if (item.mpContext.ContainsKey("guidpc"))
                                 {
                                     tempRemoteGuid = item.mpContext["guidpc"];
                                 }//if guidpc
                                 else if (item.mpContext.ContainsKey("guid"))
                                 {
                                     tempRemoteGuid = item.mpContext["guid"];
                                 }//if guid
                             }//if mpContext!=null
                             // If the context has no guid, the application is assumed to come from
                             // this device.
                             if (tempRemoteGuid.Length == 0)
                             {
                                 tempRemoteGuid = sDeviceGuid;
                             }

                             // The state changes only from kNotInSeat, which the self check in
                             // _updateSeatInfo has just set when the user is neither seated nor
                             // applying.
                             if (eSeatState == MeetingSeatState.kNotInSeat)
                             {
                                 if (tempRemoteGuid == sDeviceGuid)
                                 {
                                     eSeatState = MeetingSeatState.kApplying;
                                     if (refVTempApplyList != null)
                                     {
                                         // The own entry is moved to the front for display, but
                                         // iIndex and apply_pos keep its original 1-based place in
                                         // the queue.
                                         refVTempApplyList.Remove(_applyInfo);
                                         refVTempApplyList.Insert(0, _applyInfo);
                                     }
                                 }
                                 else
                                 {
                                     eSeatState = MeetingSeatState.kInOtherDevice;
                                 }
                             }//if eSeatState == MeetingSeatState.kNotInSeat
                             if (eSeatState == MeetingSeatState.kApplying)
                             {
                                 iAtApplyListType = (MFApplySeatType)item.iSeatType;
                                 iAtApplyListPos = apply_pos;
                             }

                             // Any state other than applying clears the remembered queue type and
                             // position.
                             if (eSeatState != MeetingSeatState.kApplying && iAtApplyListPos != 0)
                             {
                                 iAtApplyListType = MFApplySeatType.MFApplySeat_None;
                                 iAtApplyListPos = 0;
                             }

                             // The selected queue tab follows the user's own queue only while no
                             // manager list or manager action is open.
                             if (!bHasApplyListMgr && !bHasMgrAction)
                             {
                                 iCurrentSelectBtn = iAtApplyListType;
                             }
                         }
                     }//foreach(syncNotice.tStat.vApplyList  item
            }// try
            catch (Exception e)
            {
                TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                CommImpl.Impl.PostMessage(frmLog);

                Console.WriteLine(e.Message);
            }
            

            // Each queue is replaced by a new collection only when its content changed, so
            // unchanged queues keep their bound instance.
            bool bApplyNormalListHasChange = IsApplyingListHasChange(vApplyNormalList,vTempApplyNormalList);
            bool bApplyBossListHasChange = IsApplyingListHasChange(vApplyBossList,vTempApplyBossList);
            bool bApplyApplyGuradListChange = IsApplyingListHasChange(vApplyGuradList,vTempApplyGuradList);
            bool bTempApplyHighGuradListChange = IsApplyingListHasChange(vApplyHighGuradList,vTempApplyHighGuradList);
            
            // When called from HandleMeetingSyncNotice this is already on the UI thread, so the
            // swap runs inline.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    if (bApplyNormalListHasChange)
                    {
                        vApplyNormalList = vTempApplyNormalList;
                    }
                    if (bApplyBossListHasChange)
                    {
                        vApplyBossList = vTempApplyBossList;
                    }
                    if (bApplyApplyGuradListChange)
                    {
                        vApplyGuradList = vTempApplyGuradList;
                    }
                    if (bTempApplyHighGuradListChange)
                    {
                        vApplyHighGuradList = vTempApplyHighGuradList;
                    }
                }
                catch (Exception e)
                {
                    TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                    CommImpl.Impl.PostMessage(frmLog);

                    Console.WriteLine(e.Message);
                }
            }
        );

        }
        //处理自己在麦位上状态
        void _updateSelfSeatInfo(MeetingSeatInfo seatItem)
        {
           
            try
            {
                // An empty device id is treated as this device and written back into the seat.
                // This covers seats whose context had no guid.
                if (seatItem.sDeviceId.Length == 0)
                {
                    seatItem.sDeviceId = sDeviceGuid;
                }
                if (seatItem.sDeviceId == sDeviceGuid)
                {
                    if (eSeatState != MeetingSeatState.kInSeat)
                    {
                        TafLog tempLog = new TafLog(string.Format("登上麦位.myGuid={0},SeatGuid={1}", sDeviceGuid, seatItem.sDeviceId), false);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(tempLog);
                        // Logging and the action report happen only on the transition into
                        // kInSeat, not on every notice.
                        ReportVM.UserActionReport(2,"inseat");
                    }
                    sCurrentInseatGuid = "";

                    eSeatState = MeetingSeatState.kInSeat;
                }
                else
                {
                    
                    // The other-device case logs only when the other device's guid changes, so
                    // repeated notices stay quiet.
                    if (sCurrentInseatGuid != seatItem.sDeviceId)
                    {
                        TafLog tempLog = new TafLog(string.Format("已在其他端上麦.myGuid={0},SeatGuid={1},sCurrentInseatGuid={2}", sDeviceGuid, seatItem.sDeviceId, sCurrentInseatGuid), false);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(tempLog);
                    }
                    sCurrentInseatGuid = seatItem.sDeviceId;
                    eSeatState = MeetingSeatState.kInOtherDevice;
                }
                // Because bSilience includes mute, a muted user also reads as having the mike off.
                bOpenMike = !seatItem.bSilience;
            }// try
            catch (Exception e)
            {
                TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                CommImpl.Impl.PostMessage(frmLog);

                Console.WriteLine(e.Message);
            }

        }
        void _updateSeatInfo(LiveMeetingSyncNotice syncNotice)
        {
          
            try
            {
                _checkSelfNotInseatOrNotInApply(syncNotice);
                try
                {
                    // The presenter never counts as a seat user, whatever the self check above
                    // decided.
                    if (syncNotice.tStat.lPresenterUid == CenterInfo.Instance().UserId().lUid)  //是否在主持人位置
                    {
                        eSeatState = MeetingSeatState.kNotInSeat; //不属于上麦状态
                    }
                    else if(CenterInfo.Instance().UserId().lUid == 0 || CenterInfo.Instance().bLogined == false)
                    {
                        eSeatState = MeetingSeatState.kNotInSeat; //不属于上麦状态
                    }

                }
                catch (Exception e)
                {
                    TafLog frmLog = new TafLog(string.Format(" 异常 _updateSeatInfo 1：{0}", e.Message), true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(frmLog);
                }

                try
                {

                    Dictionary<int, long> vTepmUidPosisions = new Dictionary<int, long>();

                        //根据数据返回生成的字段数，首先将前N个座位设置为可见，上台人员名单上增加，
                        int index = 0;
                        // This counts the type-0 entries in the notice. vMeetSeats from that count
                        // onward are hidden. Example: 8 type-0 entries and 10 vMeetSeats leave
                        // slots 8 and 9 hidden.
                        for (var i = 0; i < syncNotice.vSeats.Count; i++)
                        {
                            if (syncNotice.vSeats[i].iSeatTypeV2 == 0)
                            {
                                if (vMeetSeats.Count > i)
                                {
                                    vMeetSeats[i].bOnListVisable = true;
                                }
                                index++;
                            }
                            
                        }
                        //其余设置为不可见，上台人员名单上剔除
                        for (var j = index; j < vMeetSeats.Count; j++)
                        {
                            vMeetSeats[j].bOnListVisable = false;
                        }


                    int tempIndex = 0;
                    foreach (var mySeat in syncNotice.vSeats)
                    {
                        // Entries with a non-positive position are ignored completely and take no
                        // slot in vMeetSeats.
                        if (mySeat.iPos <= 0)   //位置无效
                        {
                        }
                        else
                        {
                            // If a position appears twice, the first entry wins and later ones are
                            // only logged.
                            if (vTepmUidPosisions.ContainsKey(mySeat.iPos))   //同一位置已用
                            {
                                TafLog frmLog = new TafLog(string.Format("Presenter Wanning.!!!  同一位置已设置有人 iPos={0}.lUid={1},sNick={2}", mySeat.iPos, mySeat.lUid, mySeat.sNick), false);
                                CommImpl.Impl.PostMessage(frmLog);//发送消息日志给底层
                            }
                            else
                            {
                                vTepmUidPosisions.Add(mySeat.iPos, mySeat.lUid);

                                #region 解析渲染上下文
                                long remoteCharmValue = 0;
                                string remoteGuid = "";
                                string seatStreamName = "";
                                int nobleLevel = 0;
                                int nAttrType = 0;
                                if (mySeat.mpContext != null)
                                {
                                    // Context is read only for occupied seats. Empty seats keep
                                    // charm 0, an empty guid and an empty stream name, which then
                                    // overwrite the seat fields below.
                                    if (mySeat.lUid != 0)
                                    {
                                        if (mySeat.mpContext.ContainsKey("charm"))
                                        {
                                            long.TryParse(mySeat.mpContext["charm"], out remoteCharmValue);
                                        }//if charm

                                        // guidpc takes precedence over guid when both are present.
                                        if (mySeat.mpContext.ContainsKey("guidpc"))
                                        {
                                            remoteGuid = mySeat.mpContext["guidpc"];
                                        }//if guidpc
                                        else if (mySeat.mpContext.ContainsKey("guid"))
                                        {
                                            remoteGuid = mySeat.mpContext["guid"];
                                        }//if guid


                                        if (remoteGuid.Length == 0)
                                        {
                                            TafLog frmLog = new TafLog(string.Format(" Waring .user [{0}/{1}] guid context is emptry", mySeat.sNick, mySeat.lUid), false);
                                            CommImpl.Impl.PostMessage(frmLog);//发送消息日志给底层
                                        }//if remoteGuid.Length==0

                                        if (mySeat.mpContext.ContainsKey("stream_name"))
                                        {
                                            seatStreamName = mySeat.mpContext["stream_name"];
                                        }//if stream_name

                                        if (CenterInfo.Instance().UserId().lUid != 0 &&
                                            mySeat.lUid == CenterInfo.Instance().UserId().lUid &&
                                            mySeat.mpContext.ContainsKey("assigned_stream_name"))
                                        {
                                            // Only the current user's own seat records the
                                            // server-assigned stream name.
                                            sServerCreateStreamName = mySeat.mpContext["assigned_stream_name"];  //记录服务器分配的推流唯一名字
                                        }

                                        //获取贵族等级
                                        if (mySeat.mpContext.ContainsKey("noble_level"))
                                        {
                                            // int.Parse throws on a non-numeric value. The outer
                                            // catch then skips every remaining seat in this
                                            // notice.
                                            nobleLevel = int.Parse(mySeat.mpContext["noble_level"]);
                                        }

                                        //获取贵族类型 2、超神类型
                                        if (mySeat.mpContext.ContainsKey("noble_super_god")
                                            && int.Parse(mySeat.mpContext["noble_super_god"]) == 1)
                                        {
                                            nAttrType |= 66;
                                        }
                                    }//if mySeat.lUid != 0
                                }//mySeat.mpContext != null
                                #endregion

                                bool bLocked = mySeat.iLocked == 1 ? true : false;

                                MeetingSeatInfo ref_curSeat = null;
                                // Only a positive uid counts as occupied, so zero or negative uids
                                // show the seat as empty.
                                bool bHasUser = mySeat.lUid > 0 ? true : false;

                                if (!string.IsNullOrEmpty(mySeat.sSourceUrl))
                                {
                                    // The suffix is added on the notice object, so the frame-URL
                                    // comparison further down uses the suffixed value.
                                    mySeat.sSourceUrl += ".pc"; //动态区分iphone 和pc图片显示
                                }
                                if (mySeat.iSeatTypeV2 == (int)MFSeatType.MFSeat_BOSS)
                                {
                                    BossSeat.bHasUser = bHasUser;
                                    ref_curSeat = BossSeat;
                                }
                                else if (mySeat.iSeatTypeV2 == (int)MFSeatType.MFSeat_RECEPTION)
                                {
                                    // A change of occupant on the reception seat drops the
                                    // viewer's guard privilege until _updateMySelfRecptionState
                                    // runs.
                                    if (mySeat.lUid != ReceptionSeat.lUid)
                                    {
                                        iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                                    }
                                    ReceptionSeat.bHasUser = bHasUser;
                                    ref_curSeat = ReceptionSeat;
                                }
                                else if (mySeat.iSeatTypeV2 == (int)MFSeatType.MFSeat_HIGHGUARD)
                                {
                                    HighGuardSeat.bHasUser = bHasUser;
                                    ref_curSeat = HighGuardSeat;
                                }
                                else if (mySeat.iSeatTypeV2 == (int)MFSeatType.MFSeat_GUARD)
                                {
                                    GuardSeat.bHasUser = bHasUser;
                                    ref_curSeat = GuardSeat;
                                }
                                else
                                {
                                    // Normal seats take vMeetSeats slots in notice order, whatever
                                    // their iPos. Example: the third normal entry always goes to
                                    // vMeetSeats[2]. Entries beyond the array are logged and
                                    // skipped.
                                    tempIndex++;   //只有数组内计算序号
                                    if (tempIndex > vMeetSeats.Count)
                                    {
                                        TafLog frmLog = new TafLog(string.Format("Presenter Wanning.!!! iPos={0}.lUid={1},sNick={2},数组越界", mySeat.iPos, mySeat.lUid, mySeat.sNick), true);
                                        CommImpl.Impl.PostMessage(frmLog);
                                        continue;
                                    }
                                    vMeetSeats[tempIndex - 1].bHasUser = bHasUser;
                                    ref_curSeat = vMeetSeats[tempIndex - 1];
                                }

                                // The seat is reinitialised only when its occupant changed or it
                                // is empty. A user who stays on the seat keeps its state and only
                                // gets the field updates below.
                                if (ref_curSeat.lUid != mySeat.lUid || mySeat.lUid == 0)
                                {
                                    ref_curSeat.SetDefaultData(mySeat.iPos, mySeat.iPos, (MFSeatType)mySeat.iSeatTypeV2); //服务器位置和客户端显示位置号用相同字段表示

                                    if (mySeat.lUid != 0)
                                    {
                                        ref_curSeat.sName = mySeat.sNick;
                                    }
                                    else if (mySeat.iSeatTypeV2 == (int)MFSeatType.MFSeat_NORMAL)   //非上麦人员
                                    {
                                        if (ref_curSeat.sName != mySeat.sName)
                                        {
                                            ref_curSeat.sName = mySeat.sName;
                                        }
                                    }
                                    else
                                    {
                                        ref_curSeat.sName = "";
                                    }
                                    ref_curSeat.sAvatar = mySeat.sAvatarUrl;
                                    ref_curSeat.lUid = mySeat.lUid;
                                    ref_curSeat.bHasUser = ref_curSeat.lUid > 0 ? true : false;  //为0不算有人
                                    if (ref_curSeat.bHasUser==false)
                                    {// 关闭一个item的右键菜单
                                        // The notice is marked silenced for an empty seat, so the
                                        // checks below turn bSilience on and bIsOpenMike off for
                                        // it.
                                        mySeat.iSilence = 1;
                                        if (CloseMgrActionPopup != null)
                                        {
                                            CloseMgrActionPopup();
                                        }
                                        
                                    }
                                    ref_curSeat.iPosServer = mySeat.iPos;
                                }


                                if (ref_curSeat != null)
                                {
                                    ref_curSeat.iSeatType = (MFSeatType)mySeat.iSeatTypeV2;
                                    if (ref_curSeat.sName != mySeat.sNick)
                                    {
                                        ref_curSeat.SetDefaultData(mySeat.iPos, mySeat.iPos, ref_curSeat.iSeatType); //服务器位置和客户端显示位置号用相同字段表示
                                        if (mySeat.lUid != 0)
                                        {
                                            ref_curSeat.sName = mySeat.sNick;
                                        }
                                        else
                                        {
                                            if (ref_curSeat.iSeatType == MFSeatType.MFSeat_NORMAL)
                                            {
                                                if (ref_curSeat.sName != mySeat.sName)
                                                {
                                                    ref_curSeat.sName = mySeat.sName;
                                                }
                                            }
                                            else
                                            {
                                                ref_curSeat.sName = "";
                                            }
                                        }
                                    }
                                    ref_curSeat.iMeOnSeatTm = mySeat.lOfferSeatTimeStamp;
                                    ref_curSeat.iPosServer = mySeat.iPos;
                                    if (ref_curSeat.sAvatar != mySeat.sAvatarUrl)
                                    {
                                        ref_curSeat.sAvatar = mySeat.sAvatarUrl;
                                    }
                                    if (ref_curSeat.sCharm != mySeat.sCharm)
                                    {
                                        ref_curSeat.sCharm = mySeat.sCharm;
                                    }

                                    if(ref_curSeat.sSeatUrl != mySeat.sSeatUrl)
                                    {
                                        ref_curSeat.sSeatUrl = mySeat.sSeatUrl;                            
                                    }

                                    if (ref_curSeat.bIsFemale != (mySeat.iGender == 0))
                                    {
                                        ref_curSeat.bIsFemale = mySeat.iGender == 0;
                                    }

                                    // A seat counts as silenced when either the silence flag or
                                    // the mute flag is set, but the open-mike flag below follows
                                    // the silence flag alone.
                                    if (ref_curSeat.bSilience != (mySeat.iSilence == 1 || mySeat.iMute == 1))
                                    {
                                        ref_curSeat.bSilience = mySeat.iSilence == 1 || mySeat.iMute == 1;
                                    }
                                    if (ref_curSeat.bSilience || mySeat.lUid == 0)
                                    {
                                        ref_curSeat.bIsSpeaking = false;
                                    }
                                    if (ref_curSeat.bIsOpenMike != !(mySeat.iSilence == 1))
                                    {
                                        ref_curSeat.bIsOpenMike = !(mySeat.iSilence == 1);
                                    }
                                    if (ref_curSeat.sCharm != mySeat.sCharm)
                                    {
                                        ref_curSeat.sCharm = mySeat.sCharm;
                                    }
                                    if (ref_curSeat.sDeviceId != remoteGuid)
                                    {
                                        ref_curSeat.sDeviceId = remoteGuid;
                                    }
                                    if (ref_curSeat.iNobleLevel != nobleLevel)
                                    {
                                        ref_curSeat.iNobleLevel = nobleLevel;
                                    }
                                    if (ref_curSeat.iAttrType != nAttrType)
                                    {
                                        ref_curSeat.iAttrType = nAttrType;
                                    }
                                    if (seatStreamName != ref_curSeat.sStreamUrl)
                                    {
                                        ref_curSeat.sStreamUrl = seatStreamName;//p2p流地址
                                    }
                                    if (ref_curSeat.sSeatUrl != mySeat.sSeatUrl)
                                    {
                                        ref_curSeat.sSeatUrl = mySeat.sSeatUrl;
                                    }
                                    if (bLocked != ref_curSeat.bIsLock)
                                    {
                                        ref_curSeat.bIsLock = bLocked;
                                    }
                                    if (mySeat.lUid == 0 && ref_curSeat.bShowSubcribeLayout == true)
                                    {
                                        ref_curSeat.bShowSubcribeLayout = false;                                                                         
                                    }
                                    // A new frame URL clears the cached image and starts a
                                    // download for it.
                                    if (mySeat.sSourceUrl != ref_curSeat.sSeatFrameUrl)
                                    {
                                        ref_curSeat.sSeatFrameUrl = mySeat.sSourceUrl;
                                        ref_curSeat.imgSeatFrame = null;
                                        DownLoadSeatFrameImage(ref_curSeat);
                                    }

                                    //需要在点歌上麦位置显示歌曲名字
                                    //给麦位赋值歌名
                                    ref_curSeat.sServerSeatName = mySeat.sName;
                                    
                                }

                                // The own-seat handling runs only after all fields, including
                                // sDeviceId, have been copied from this notice.
                                if (CenterInfo.Instance().bLogined &&
                                      CenterInfo.Instance().UserId().lUid == ref_curSeat.lUid)
                                {
                                    _updateSelfSeatInfo(ref_curSeat);
                                }
                            }//if no  same position


                        }//if have position

                    }//foreach syncNotice.vSeats
              }
                catch (Exception e)
                {
                    TafLog frmLog = new TafLog(string.Format(" 异常 _updateSeatInfo 2：{0}", e.Message), true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(frmLog);
                }
        }catch(Exception e)
            {
                TafLog frmLog = new TafLog(string.Format(" 异常 _updateSeatInfo 3：{0}", e.Message), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(frmLog);

                Console.WriteLine(e.Message);
            }
        }
        void _updateGiftPresenterInfo()
        {
            
            try
            {
                bool hasChange = false;
                // The new list holds the presenter plus the current seat users. Everyone else in
                // the cache is dropped.
                Dictionary<long, JiaoYouSendGiftUserInfo> vTemUserList = new Dictionary<long, JiaoYouSendGiftUserInfo>();
                if (!_vSendGiftUserList.ContainsKey(lPid))
                {
                    var item = new JiaoYouSendGiftUserInfo();
                    item.sNick = sPresenterNick;
                    item.lUserId = lPid;
                    item.sAvatar = sPresenterAvatar;
                    item.bIsPresenter = true;
                    _vSendGiftUserList[lPid] = item;
                    hasChange = true;
                }
                else if (sPresenterNick != _vSendGiftUserList[lPid].sNick || sPresenterAvatar != _vSendGiftUserList[lPid].sAvatar
                    || (!_vSendGiftUserList[lPid].bIsPresenter))
                {
                    _vSendGiftUserList[lPid].sNick = sPresenterNick;
                    _vSendGiftUserList[lPid].lUserId = lPid;
                    _vSendGiftUserList[lPid].sAvatar = sPresenterAvatar;
                    _vSendGiftUserList[lPid].bIsPresenter = true;
                    hasChange = true;
                }
                if (_vSendGiftUserList.ContainsKey(lPid))
                {
                    vTemUserList[lPid] = _vSendGiftUserList[lPid];
                }

                // Every seat user is first added to the cache, so the new list is a subset of it.
                foreach (var item in getSeatUserInfo())
                {
                    if (item != null && item.bHasUser && item.lUid != 0)
                    {
                        if (!_vSendGiftUserList.ContainsKey(item.lUid))
                        {
                            var item1 = new JiaoYouSendGiftUserInfo();
                            item1.sNick = item.sName;
                            item1.lUserId = item.lUid;
                            item1.sAvatar = item.sAvatar;
                            item1.bIsPresenter = false;

                            // Example: a server seat name of "3号位" gives the seat position "3".
                            string seatPos = item.sServerSeatName.Replace("位", "");
                            seatPos = seatPos.Replace("号", "");
                            item1.sSeatPos = seatPos;
                            _vSendGiftUserList[item.lUid] = item1;
                            hasChange = true;
                        }
                        if (item.sName != _vSendGiftUserList[item.lUid].sNick || item.sAvatar != _vSendGiftUserList[item.lUid].sAvatar)
                        {
                            _vSendGiftUserList[item.lUid].sNick = item.sName;
                            _vSendGiftUserList[item.lUid].lUserId = item.lUid;
                            _vSendGiftUserList[item.lUid].sAvatar = item.sAvatar;
                            _vSendGiftUserList[item.lUid].bIsPresenter = false;

                            string seatPos = item.sServerSeatName.Replace("位", "");
                            seatPos = seatPos.Replace("号", "");
                            _vSendGiftUserList[item.lUid].sSeatPos = seatPos;
                            hasChange = true;
                        }
                        vTemUserList[item.lUid] = _vSendGiftUserList[item.lUid];
                    }
                }
                // A different count means someone left their seat. Example: 4 cached users and 3
                // current ones count as a change.
                if (vTemUserList.Count != _vSendGiftUserList.Count)
                {
                    hasChange = true;
                }

                if (hasChange)
                {
                    var t = new JiaoYouSendGiftListChangeNotice();
                    t.vUserList = new List<JiaoYouSendGiftUserInfo>();
                    foreach (var item in vTemUserList)
                    {
                        t.vUserList.Add(item.Value);
                    }
                    // The cache is replaced, and the full list posted, only when something
                    // changed.
                    _vSendGiftUserList = vTemUserList;
                    CommImpl.Impl.PostMessage(t);
                }
            }
            catch (Exception e)
            {
                TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                CommImpl.Impl.PostMessage(frmLog);

                Console.WriteLine(e.Message);
            }
        }
        void _checkSelfNotInseatOrNotInApply(LiveMeetingSyncNotice syncNotice)
        {
            
            try
            {
                // Applying is checked after in-seat and so wins when the user is in both. Not
                // logged in always yields kNotInSeat.
                MeetingSeatState tempSeatState = MeetingSeatState.kNotInSeat;
                if (CenterInfo.Instance().bLogined)
                {
                    //  检查是否在麦位上
                    foreach (MeetingSeat mySeat in syncNotice.vSeats)
                    {
                        if (mySeat.lUid == CenterInfo.Instance().UserId().lUid)
                        {
                            tempSeatState = MeetingSeatState.kInSeat;
                            break;
                        }
                    }

                    //  检查是否在申请名单中
                    foreach (var item in syncNotice.tStat.vApplyList)
                    {
                        if (item.lUid == CenterInfo.Instance().UserId().lUid)
                        {
                            tempSeatState = MeetingSeatState.kApplying;
                            break;
                        }
                    }
                }
                // Only the not-in-seat result is applied here. kInSeat and kApplying are left to
                // _updateSelfSeatInfo and _applyToMaiOp.
                if (tempSeatState == MeetingSeatState.kNotInSeat)
                {
                    sCurrentInseatGuid = "";
                    if (eSeatState != tempSeatState)
                    {
                        //不在麦位上，状态也发生了变化，把申请位置标志清掉
                        iAtApplyListType = MFApplySeatType.MFApplySeat_None;
                        iAtApplyListPos = 0;
                        eSeatState = tempSeatState;
                    }
                }
                }catch(Exception e)
                {
                    TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                    CommImpl.Impl.PostMessage(frmLog);

                    Console.WriteLine(e.Message);
                }
            }

        void doHandleMeetingSyncNotice(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            // Once the room is left, notices are discarded before they reach the queue.
            if (!bEntryRoom)           //详情页关闭后直接丢弃掉通知
            {
                return;
            }
            lock(lockNoticeObj)
            {
                if(_tempNoticeList == null)
                {
                    _tempNoticeList = new List<LiveMeetingSyncNotice>();
                }
                // The list is capped at 11 entries: once it holds more than 10, the newest notice
                // overwrites the last slot. The worker reads only that last slot, so nothing it
                // needs is lost.
                if (_tempNoticeList.Count > 10)
                {
                    //超过10条时替换最后一条存储的通知
                    _tempNoticeList[_tempNoticeList.Count - 1] = syncNotice;
                }
                else
                {
                    _tempNoticeList.Add(syncNotice);
                }
                // The event is set before the worker starts, so a freshly started thread handles
                // this notice on its first wait.
                hasDataEvent.Set();
                // A new worker is started when none exists or the previous one ended after the
                // room was left.
                if (_thread == null || !_thread.IsAlive)
                {
                    _thread = new Thread(_doMeetingSyncNoticeThread);
                    _thread.Start();
                }
            }
        }
        void _doMeetingSyncNoticeThread()
        {
            while (bEntryRoom)
            {
                // The timeout lets the loop check bEntryRoom again, so the worker ends within
                // about 100 ms after leaving the room.
                if (hasDataEvent.WaitOne(100))//约100ms检查一次，模拟half sync half async模式的工作线程，阻塞式等待信号
                {
                    if (_tempNoticeList.Count > 0)
                    {
                        // The event is reset before the list is taken, so a notice that arrives
                        // during handling sets it again and is picked up on the next pass.
                        hasDataEvent.Reset();
                        //为了推流html页面能收到通知，需要在异步线程中处理（主线程接收到一条syncNotice需要300-600ms才能结束，严重阻塞主线程消息队列）
                        LiveMeetingSyncNotice temp = null;
                        lock (lockNoticeObj)
                        {
                            // Only the newest queued notice is handled and the older ones are
                            // thrown away, so the code relies on the latest notice carrying the
                            // whole room state.
                            temp = _tempNoticeList[_tempNoticeList.Count - 1];
                            _tempNoticeList.Clear();
                        }
                        //如果返回值ture说明处理了当前通知，false则没有处理
                        if (HandleMeetingSyncNotice(temp))
                        {                          
                            //处理active node异常狀況
                            HandleAnchorTransfer(temp);
                        }
                    }
                }
                
            }
        }
        bool HandleMeetingSyncNotice(ZENTERIX.LiveMeetingSyncNotice syncNotice)
        {
            try
            {
                // A notice is dropped if it is not newer within the same session. Example: after
                // version 5 of session 100, another version 5 of session 100 is rejected, but
                // version 3 of session 101 is accepted because the session changed.
                if (lPid == 0 ||                //主播还没有获得   或者 必需是主播的通知
                    syncNotice.tStat == null ||// 没有状态
                    lPid != syncNotice.tStat.lPresenterUid ||        //不是主播的 主播不一样的

                    (_iLastSyncNoticeVersion >= syncNotice.iVersion &&  //不是新版本
                     _iLastNoticeSession == syncNotice.tStat.lSessionId //并且是同场直播
                     )
                    )
                {
                    TafLog tempLog = new TafLog(string.Format("Wanning.!!!  data notice is old or invalids. lPid={0}!=lPresenterUid={1},_iLastSyncNoticeVersion={2} >= iVersion={3},_iLastNoticeSession={4}==lSessionId{5}",
                            lPid, syncNotice.tStat.lPresenterUid, _iLastSyncNoticeVersion,
                            syncNotice.iVersion, _iLastNoticeSession, syncNotice.tStat.lSessionId), false);
                    CommImpl.Impl.PostMessage(tempLog);
                    return false;
                }
                try
                {
                    //保存最近一次notice
                    _meetNotice = syncNotice;
                    _iLastSyncNoticeVersion = syncNotice.iVersion;
                    _iLastNoticeSession = syncNotice.tStat.lSessionId;

                    //网页端主播性别：【0 女】【1 男】与客户端逻辑刚好相反
                    bPresentIsFemale = (syncNotice.tStat.iPresenterGender == 0 ? true : false); //主播性别



                    lSessionId = syncNotice.tStat.lSessionId;

                    #region 解析房间类型
                    JIAOYOU_ROOM_TYPE temProomType = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                    switch (syncNotice.tStat.iModeV2)
                    {
                        case (int)EMeetingStatMode.MODE_ORDER:
                            temProomType = JIAOYOU_ROOM_TYPE.Play_Together_Order;
                            break;
                        case (int)EMeetingStatMode.MODE_AUCTION:
                            temProomType = JIAOYOU_ROOM_TYPE.Play_Together_Auction;
                            break;
                        case (int)EMeetingStatMode.MODE_ROOM:
                            temProomType = JIAOYOU_ROOM_TYPE.Jukebox_Room;
                            break;
                        case (int)EMeetingStatMode.MODE_RADIO:
                            temProomType = JIAOYOU_ROOM_TYPE.Radio_Room;
                            break;
                        default:
                            temProomType = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                            break;
                    }
                    #endregion

                    //解析房间模式变化模式变化特效切换，清除缓存数据
                    if (temProomType != iJiaoyouRoomType)
                    {
                        // Clearing the cache makes the next gift-list update rebuild and post the
                        // full list for the new mode.
                        _vSendGiftUserList.Clear();

                        _resetSeatItem(BossSeat);
                        _resetSeatItem(ReceptionSeat);
                        _resetSeatItem(HighGuardSeat);
                        _resetSeatItem(GuardSeat);
                    }

                    //房间 类型
                    iJiaoyouRoomType = temProomType;
                    // This is refreshed on every accepted notice, not only when the mode changes.
                    bIsCurrentDeviceLiving = anchorVM.bIsAnchor; //进入后主播判断时同一房间,可以推送固顶消息

                    //【拍卖模式】不论主播端还是听众端，拍卖模式下应该全部都去掉“已申请上麦位”和“已上麦位”占位标识，以防止和“上麦排队”和“上麦”搞混
                    //直接把后台的拍卖模式当做“正常模式”来处理
                    if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                    {
                        // The seat types are rewritten on the notice object itself before the UI
                        // dispatch, so every later step sees auction seats and applicants as
                        // normal ones.
                        foreach (ApplyUser applyItem in syncNotice.tStat.vApplyList)
                        {
                            applyItem.iSeatType = (int)MFSeatType.MFSeat_NORMAL;
                        }
                        foreach (MeetingSeat seatItem in syncNotice.vSeats)
                        {
                            seatItem.iSeatTypeV2 = (int)MFSeatType.MFSeat_NORMAL;
                        }
                    }

                    // The order matters. _updateSeatInfo first runs the self check that resets the
                    // seat state, and _applyToMaiOp builds on that. The gift list reads
                    // getSeatUserInfo, so it must come after the seats are filled.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                _updatePresenterInfo(syncNotice);
                                _updateSeatInfo(syncNotice);
                                _applyToMaiOp(syncNotice);
                                _updateGiftPresenterInfo();

                                _updateBossSeatUserState();

                                //接受者没有权限
                                _updateMySelfRecptionState();

                                // Streams are updated only once the audience window exists.
                                // Otherwise only a log is written.
                                if (AudienceWndHandle != IntPtr.Zero)//主播窗口有打开
                                {
                                    //非主播则拉取视频流
                                    if (!anchorVM.bIsAnchor)
                                    {
                                        InitMediaModule();
                                        List<MeetingSeatInfo> curSeats = getSeatUserInfo();
                                        //音频和视频流处理
                                        _updateAudienceStream(syncNotice, curSeats);
                                    }
                                    else
                                    {
                                        List<MeetingSeatInfo> curSeats = getSeatUserInfo();
                                        //主播更新p2p音流
                                        UpdateAudioStream(curSeats);
                                    }
                                }
                                else
                                {
                                    TafLog tempLog = new TafLog(string.Format(" 窗口待创建"), false);
                                    CommImpl.Impl.PostMessage(tempLog);
                                }

                                // 服务器推送消息给观众
                                if (syncNotice.sMessage.Length > 0)
                                {
                                    ShowMessageToast(syncNotice.sMessage);
                                }

                                // Errors here are swallowed so the heartbeat timer is still
                                // updated.
                                try
                                {
                                    UpdateMeetingSeatItemMarginByPKState();
                                    UpdateMeetingSeatHighLightAndCursorState();
                                }
                                catch (Exception) {                                
                                
                                }

                                //碎片化时间处理
                                UpdateHeartBeatTimer();
                            }
                        );

                }
                catch (Exception e)
                {
                    TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                    CommImpl.Impl.PostMessage(frmLog);

                    Console.WriteLine(e.Message);
                }
                
            }catch(Exception e)
            {
                TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                CommImpl.Impl.PostMessage(frmLog);

                Console.WriteLine(e.Message);
            }

            // This also returns true when processing after the filter threw, so
            // HandleAnchorTransfer still runs for that notice. True means the notice passed the
            // filter, not that the queued UI work has finished.
            return true;
        }
        private bool IsSendGiftListHasChange(List<JiaoYouSendGiftUserInfo> vTempList)
        {
            try
            {
                // A null list counts as no change.
                if (vTempList == null)
                {
                    return false;
                }
                if (vTempList.Count != _vSendGiftUserList.Count)
                {
                    return true;
                }
                for (int i = 0; i < vTempList.Count; i++)
                {
                    if (vTempList[i].lUserId != _vSendGiftUserList[i].lUserId)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                TafLog frmLog = new TafLog(string.Format(" 异常：{0}", e.Message), true);
                CommImpl.Impl.PostMessage(frmLog);

                Console.WriteLine(e.Message);
            }
        
            return false;

        }
    }
}
