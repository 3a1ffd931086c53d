/*
 * A process-wide view model that listens on the order module's message bus and turns room, order
 * and mic-seat messages into network requests for master profiles. The replies become GuruInfo
 * objects, which open either the order payment window or the master info window. Bus messages also
 * record the current room id, living flag and start mode, which later requests read. Reply
 * callbacks run off the UI thread, so every window creation and every change to the bound
 * collection is queued through Helper.InvokeOnUIAsync. Init must be called once after Instance is
 * first used, or no message is handled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using Zenterix.OrderModule.View;
using Wup;
using BelvaTra.Net;
using BelvaTra.Login;

using System.Linq.Expressions;


namespace Zenterix.OrderModule.ViewModel
{
    public class GuruInfosManagerVM : ViewModelBase
    {
        #region 内部成员
        /// <summary>
        /// Starts as Collapsed. The vGuruInfos setter later switches it between Hidden and Visible,
        /// and _reqGuruInfo switches it between Collapsed and Visible.
        /// </summary>
        private Visibility _bShowNoMasterOnMaixu = Visibility.Collapsed;
        /// <summary>
        /// Lazy builds the single instance on the first read of Instance, and its default mode lets
        /// only one thread run the private constructor.
        /// </summary>
        private static readonly Lazy<GuruInfosManagerVM> lazy = new Lazy<GuruInfosManagerVM>(() => new GuruInfosManagerVM());
        /// <summary>
        /// Assigned inside the UI-thread action of ShowOrderPayWindow. While it is non-null,
        /// ShowOrderPayWindow returns at once without opening a window.
        /// </summary>
        public GuruOrderPayWindow _orderPayWindow = null;
        /// <summary>
        /// Assigned in ShowGuruInfoWindow and set back to null by _guruInfoWindow_Closed, so a
        /// non-null value means the info window is open.
        /// </summary>
        public GuruInfoWindow _guruInfoWindow = null;
        /// <summary>
        /// Refilled in place by _reqGuruInfo on the UI thread with Clear and Add, which bypass the
        /// property setter. findGuruByUid searches it.
        /// </summary>
        private ObservableCollection<GuruInfo> _vGuruInfos = new ObservableCollection<GuruInfo>();
        private GuruInfo _currentGuruInfo = null;

        /// <summary>
        /// Written from the AnchorLivingState bus message.
        /// </summary>
        public bool bAnchorStartLive = false;

        
        public Visibility bShowNoMasterOnMaixu {
            get{return _bShowNoMasterOnMaixu;}
            set{Set("bShowNoMasterOnMaixu", ref _bShowNoMasterOnMaixu, value);}
        }
        public ObservableCollection<GuruInfo> vGuruInfos {
            get{return _vGuruInfos;}
            set{Set("vGuruInfos", ref _vGuruInfos, value);
                // Assigning a new collection recomputes the empty-state visibility: Hidden when it
                // has items, Visible when empty. A null value would throw here.
                bShowNoMasterOnMaixu = value.Count > 0 ? Visibility.Hidden : Visibility.Visible;}
        }
        public GuruInfo CurrentGuruInfo {
            get{return _currentGuruInfo;}
            set{Set("CurrentGuruInfo", ref _currentGuruInfo, value);}
        }

        /// <summary>
        /// Filled from UpdateRoomInfo and zero until that message arrives. GetMasterSkillInfoOnSeat
        /// sends it as lUid, and _reqGuruInfo sends it as the presenter uid.
        /// </summary>
        public long lRoomPid { get; set; }
        public int iLiving { get; set; }
        public int iStartModel { get; set; }

        private GuruInfosManagerVM()
        {
            // The constructor is private, so this registration happens once, when Instance is
            // first read.
            MsgService.Register(OrderModuleMsgbus.Instance);//注册消息总线
        }
        #endregion
        public static GuruInfosManagerVM Instance => lazy.Value;

        /// <summary>
        /// Each call adds one more handler to InvokeBusRecv, so calling it twice makes every
        /// message run twice.
        /// </summary>
        public void Init()
        {
            InitMsgBus();
        }

        /// <summary>
        /// Closes whichever windows are still referenced. The pay window is closed with true, the
        /// same flag CloseOrderPayWindow passes as bCloseParen.
        /// </summary>
        public void UnInit()
        {
            if(_guruInfoWindow != null)
            {
                _guruInfoWindow.Close();
            }

            if (_orderPayWindow != null)
            {
                _orderPayWindow.CloseWndWithParam(true);
            }
        }

        /// <summary>
        /// Linear scan that returns the first entry whose lUid matches, or null if none does or the
        /// list is empty.
        /// </summary>
        public GuruInfo findGuruByUid(long mtUid)
        {
            foreach (GuruInfo obj in vGuruInfos)
            {
                if (obj.lUid == mtUid)
                    return obj;
            }
            return null;
        }

        public void InitMsgBus()
        {
            // Dispatches on the uri string, compared with the full type name of each message
            // class. The payload is decoded into that type, and any exception from decoding or
            // handling is logged by message only.
            OrderModuleMsgbus.Instance.InvokeBusRecv += (uri, data, sender, bcross, objMap) =>
            {
                try
                {
                    if (uri == typeof(VelreNex.WelriVo.UpdateRoomInfo).ToString())
                    {
                        var param = Wup.WupHelper.ByteToResp<VelreNex.WelriVo.UpdateRoomInfo>(data.ToArray());

                        lRoomPid = param.lRoomPid;
                        iLiving = param.iLiving;

                        // Leaving the room hides the order window and resets the accompany order
                        // data. Entering only stores the room id and living flag.
                        if (!param.bEnter)
                        {
                            OrderImpl.UnShowOrderWindow();
                            AccompanyOrderVM.Instance.ResetData();
                        }
                        
                    }
                    else if (uri == typeof(VelreNex.DraroRia.PlacingOrder).ToString())
                    {
                        var param = Wup.WupHelper.ByteToResp<VelreNex.DraroRia.PlacingOrder>(data.ToArray());

                        if (param == null)
                            return;

                        // Types 0 and 2 fetch the target user's own profile, with 2 also selecting
                        // a given skill id. Type 1 fetches the skill info of everyone on the
                        // room's seats. Other values are ignored.
                        if (param.iPlacingOrderType == 0 || param.iPlacingOrderType == 2)
                        {
                            ACGetUserMasterProfile(param, param.iPlacingOrderType);
                        }
                        else if(param.iPlacingOrderType == 1)
                        {
                            GetMasterSkillInfoOnSeat(param);
                        }
                    }
                    else if (uri == typeof(VelreNex.DraroRia.MicSeatUserChangeNotice).ToString())
                    {
                        var p = WupHelper.ByteToResp<VelreNex.DraroRia.MicSeatUserChangeNotice>(data.ToArray());

                        // Only notices whose From equals 2 and that carry a nested payload go on.
                        // The nested bytes hold a second message, the seat user list.
                        if (p == null || p.From != 2 || p.vData == null)
                            return;
                        //派对才有

                        var listObj = WupHelper.ByteToResp<VelreNex.DraroRia.MicSeatUserInfoList>(p.vData.ToArray());
                        if (listObj == null || listObj.vUserList == null || listObj.vUserList.Count <= 0)
                            return;

                        Dictionary<long, string> vRet = new Dictionary<long, string>();
                        foreach (var obj in listObj.vUserList)
                        {
                            // Maps each seat user's id to its seat position. A repeated SeatPid
                            // keeps the last position seen.
                            vRet[obj.SeatPid] = obj.SeatPos;
                        }

                        // bcross travels on to ShowGuruInfoWindow, where it becomes the window's
                        // bModal argument.
                        _reqGuruInfo(vRet, bcross);

                    }
                    else if (uri == typeof(VelreNex.WelriVo.AnchorLivingState).ToString())
                    {
                        var param = Wup.WupHelper.ByteToResp<VelreNex.WelriVo.AnchorLivingState>(data.ToArray());

                        if (param == null)
                            return;

                        bAnchorStartLive = param.bLiving;
                        iStartModel = param.iStartModel;
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
        }



        /// <summary>
        /// Requests one user's master profile by param.lMTUid. The reply then opens the payment
        /// window preset to the first skill (type 0) or to the skill whose id equals param.iSkillId
        /// (type 2).
        /// </summary>
        private void ACGetUserMasterProfile(VelreNex.DraroRia.PlacingOrder param, int iPlacingOrderType)
        {
            try
            {
                var req = new ZENTERIX.ACGetUserMasterProfileReq();
                req.tId = FXService.Instance.UserId();
                req.lUid = param.lMTUid;

                LogUtils.Log("OrderModule", $"acGetUserMasterProfile tId.lUid={param.lMTUid}");

                BelvaTra.Net.TafReq packet = new BelvaTra.Net.TafReq();
                packet.reqPack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "acGetUserMasterProfile");
                packet.OnCallRsp += (packet) => {
                    try
                    {
                        // A transport failure (iSuccess not 0) or a server error code is logged,
                        // and no window opens.
                        if (packet.iSuccess != 0 || (packet.retCode != 0))
                        {
                            LogUtils.Error("OrderModule", $"acGetUserMasterProfile fail, lUid={req.tId.lUid}, iSuccess={packet.iSuccess}, iRet={packet.retCode}");
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<ZENTERIX.ACGetUserMasterProfileRsp>(packet.rspPack);
                        if (rsp == null)
                        {
                            LogUtils.Error("OrderModule", "ZENTERIX.ACGetUserMasterProfileRsp is null");
                            return;
                        }

                        //伪装成HUYA.AccompanyMasterProfile类型，使后续GuruInfo相关处理逻辑统一
                        ZENTERIX.AccompanyMasterProfile masterInfo = new ZENTERIX.AccompanyMasterProfile();
                        masterInfo.tUserBase = rsp.data.tUserBase;
                        masterInfo.vSkill = rsp.data.vSkill;

                        GuruInfo guruInfo = new GuruInfo(masterInfo, "");

                        if (iPlacingOrderType == 0)
                        {
                            //没跳转到指定技能，取第一个技能
                            ZENTERIX.AccompanyMasterSkillDetail skillInfo = masterInfo.vSkill[0];

                            guruInfo.CurrentSkill = new GuruSkillInfo(skillInfo);
                            guruInfo.CurrentSkill.iSrcType = (ZENTERIX.ACOrderSource)param.iSrcType;//订单来源
                            guruInfo.CurrentSkill.lPid = param.lPid;

                        }
                        else if (iPlacingOrderType == 2)
                        {
                            //装到指定技能索引位
                            var skillInfo = masterInfo.vSkill.Where(item => item.tBase.iId == param.iSkillId);
                            foreach (ZENTERIX.AccompanyMasterSkillDetail skill in skillInfo)
                            {
                                guruInfo.CurrentSkill = new GuruSkillInfo(skill);
                                guruInfo.CurrentSkill.iSrcType = (ZENTERIX.ACOrderSource)param.iSrcType;//订单来源
                                guruInfo.CurrentSkill.lPid = param.lPid;
                                break;
                            }
                        }

                        // param.Wnd is the native handle of the window that asked for the order,
                        // and it becomes the owner of the payment window.
                        ShowOrderPayWindow(guruInfo, new IntPtr(param.Wnd), param.strPos);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                };
                NetService.Instance.Req(packet);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Asks for the skill info of every master seated in the current room, keyed by lRoomPid.
        /// It then keeps the entry whose user id equals param.lMTUid, along with that master's
        /// discount map.
        /// </summary>
        private void GetMasterSkillInfoOnSeat(VelreNex.DraroRia.PlacingOrder param)
        {
            try
            {
                var req = new ZENTERIX.GetMasterSkillInfoOnSeatReq();
                req.tId = FXService.Instance.UserId();
                req.lUid = lRoomPid;

                LogUtils.Log("OrderModule", $"GetMasterSkillInfoOnSeatReq req.lUid = {req.lUid}");

                BelvaTra.Net.TafReq packet = new BelvaTra.Net.TafReq();
                packet.reqPack = Wup.WupHelper.MakeupPacket(req, "pitaya_ui", "getMasterSkillInfoOnSeat");
                packet.OnCallRsp += (packet) => {
                    try
                    {
                        if (packet.iSuccess != 0 || (packet.retCode != 0))
                        {
                            LogUtils.Error("OrderModule", $"GetMasterSkillInfoOnSeatReq fail,lUid={req.tId.lUid}, iSuccess={packet.iSuccess}, iRet={packet.retCode}");
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<ZENTERIX.GetMasterSkillInfoOnSeatRsp>(packet.rspPack);
                        if (rsp == null)
                        {
                            LogUtils.Error("OrderModule", "ZENTERIX.ACGetUserMasterProfileRsp is null");
                            return;
                        }

                        Dictionary<int, ZENTERIX.ACDiscountAvailableList> dicDiscount = null;
                        ZENTERIX.AccompanyMasterProfile masterInfo = new ZENTERIX.AccompanyMasterProfile();
                        // Stops at the first seat whose user matches. With no match, masterInfo
                        // keeps only what its constructor sets and dicDiscount stays null.
                        foreach (var pos in rsp.mpPos2Info.Keys)
                        {
                            var tmpMasterInfo = rsp.mpPos2Info[pos];
                            if (param.lMTUid == tmpMasterInfo.tUserBase.lUid)
                            {
                                masterInfo.tUserBase = tmpMasterInfo.tUserBase;
                                masterInfo.vSkill = tmpMasterInfo.vSkill;

                                dicDiscount = tmpMasterInfo.mpId2Discount;
                                break;
                            }
                        }

                        // A master with no skills gets a one-button message box, owned by the
                        // requesting window, instead of the payment window.
                        if(masterInfo.vSkill.Count <= 0)
                        {
                            MsgBoxOption boxOption = new MsgBoxOption();
                            boxOption.MsgText = "Ta没技能呢，快催Ta去认证！";
                            boxOption.CancelVisible = false;

                            MsgBoxService.ShowCrossAsync(boxOption, new IntPtr(param.Wnd));
                            return;
                        }

                        // Merges the per-skill discounts. For example, a skill whose
                        // tStat.iSkillId is 5 takes the tDiscount under key 5, if that exists and
                        // is non-null. Skills with no tStat or no key keep their price info.
                        if(dicDiscount != null)
                        {
                            foreach(ZENTERIX.AccompanyMasterSkillDetail skill in masterInfo.vSkill)
                            {
                                if(skill.tStat != null && dicDiscount.ContainsKey(skill.tStat.iSkillId))
                                {
                                    ZENTERIX.ACDiscountsPriceInfo tDiscount = dicDiscount[skill.tStat.iSkillId].tDiscount;
                                    if (tDiscount != null)
                                        skill.tStat.tDiscountsInfo = tDiscount;
                                }
                            }
                        }

                        GuruInfo guruInfo = new GuruInfo(masterInfo, "");
                        // The on-seat path always opens on the first skill, after the discounts
                        // have been merged into it.
                        ZENTERIX.AccompanyMasterSkillDetail skillInfo = masterInfo.vSkill[0];

                        guruInfo.CurrentSkill = new GuruSkillInfo(skillInfo);
                        guruInfo.CurrentSkill.iSrcType = (ZENTERIX.ACOrderSource)param.iSrcType;//订单来源
                        guruInfo.CurrentSkill.lPid = param.lPid;
                        
                        ShowOrderPayWindow(guruInfo, new IntPtr(param.Wnd), param.strPos);


                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                };

                NetService.Instance.Req(packet);

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Sets CurrentGuruInfo and its seat position on the calling thread, then queues the window
        /// creation to the UI thread. It returns early if a pay window is already referenced.
        /// </summary>
        public void ShowOrderPayWindow(GuruInfo info, IntPtr hwndParent, string pos = "")
        {
            if (_orderPayWindow != null)
                return;
            
            CurrentGuruInfo = info;
            CurrentGuruInfo.strPos = pos;

            Helper.InvokeOnUIAsync(() =>
            {
                AccompanyOrderVM.Instance.SetLastClick2Order(false);
                _orderPayWindow = new GuruOrderPayWindow();
                var helper = new System.Windows.Interop.WindowInteropHelper(_orderPayWindow);
                // Setting the native owner keeps the WPF window above the requesting window,
                // including one from another process handle.
                helper.Owner = hwndParent;
                _orderPayWindow.Show();
            });
        }

        /// <summary>
        /// The null check runs inside the UI-thread action, so a window created by an earlier
        /// queued action is still found.
        /// </summary>
        public void CloseOrderPayWindow(bool bCloseParen=false)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                if (_orderPayWindow == null)
                    return;
                _orderPayWindow.CloseWndWithParam(bCloseParen);
            });
        }

        /// <summary>
        /// bModal is passed to the window's constructor, and the window is owned by
        /// OrderImpl.topHWnd. The Closed subscription is what clears _guruInfoWindow, letting a
        /// later call open a new one.
        /// </summary>
        public void ShowGuruInfoWindow(bool bModal)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                if (_guruInfoWindow != null)
                    return;

                AccompanyOrderVM.Instance.SetLastClick2Order(false);
                _guruInfoWindow = new GuruInfoWindow(bModal);
                _guruInfoWindow.Closed += _guruInfoWindow_Closed;
                var helper = new System.Windows.Interop.WindowInteropHelper(_guruInfoWindow);
                helper.Owner = OrderImpl.topHWnd;
                _guruInfoWindow.Show();
            });
        }

        /// <summary>
        /// Requests every master profile in the room of lRoomPid, then fills vGuruInfos with each
        /// master's seat position taken from vRet. After that it picks the first master as current
        /// and opens the info window.
        /// </summary>
        private void _reqGuruInfo(Dictionary<long, string> vRet, bool bCross)
        {
            var req = new ZENTERIX.MasterProfileInRoomReq();
            req.tId = FXService.Instance.UserId();
            req.lPresenterUid = lRoomPid; //主播uid

            BelvaTra.Net.TafReq packet = new BelvaTra.Net.TafReq();
            packet.reqPack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "getMasterProfileInRoom");
            packet.OnCallRsp += (obj) =>
            {
                try
                {
                    // A transport failure returns without logging. Only a server error code is
                    // logged.
                    if (obj.iSuccess != 0)
                        return;

                    if (obj.retCode != 0)
                    {
                        LogUtils.Error("OrderModule", $"获取麦上大神用户失败：错误码 {obj.retCode}");
                        return;
                    }

                    var rsp = WupHelper.PacketToResp<ZENTERIX.MasterProfileInRoomRsp>(obj.rspPack);
                    if (rsp != null)
                    {
                        // The list is bound to the view, so clearing and refilling it is done on
                        // the UI thread.
                        Helper.InvokeOnUIAsync(() =>
                        {
                            vGuruInfos.Clear();
                            foreach (ZENTERIX.AccompanyMasterProfile info in rsp.vMaster)
                            {
                                string strPos = "";
                                // Masters missing from the seat map get an empty position string.
                                if (vRet.ContainsKey(info.tUserBase.lUid))
                                {
                                    strPos = vRet[info.tUserBase.lUid];
                                }

                                GuruInfo guru = new GuruInfo(info, strPos);
                                vGuruInfos.Add(guru);
                            }

                            // With an empty reply, CurrentGuruInfo keeps its previous value while
                            // the list is empty.
                            if (rsp.vMaster.Count > 0)
                            {
                                CurrentGuruInfo = vGuruInfos[0];
                            }
                            bShowNoMasterOnMaixu = (vGuruInfos.Count > 0) ? Visibility.Collapsed : Visibility.Visible;

                            ShowGuruInfoWindow(bCross);
                        });
                    }
                    else
                    {
                        // A reply that cannot be decoded only shows the empty-state text, leaving
                        // the old list and window as they were.
                        bShowNoMasterOnMaixu = Visibility.Visible;
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            NetService.Instance.Req(packet);
        }

        /// <summary>
        /// Opens the payment window for a master chosen in a listing window. It needs a non-null
        /// master and window, and a logged-in user; otherwise it starts login and stops.
        /// </summary>
        public void UpdateCurrentGuruInfo(GuruInfo guruInfo, Window wnd)
        {
            try
            {
                if (guruInfo == null)
                {
                    LogUtils.Error("OrderModule", $"更新当前大神异常，guruInfo=NULL");
                    return;       
                }

                if (wnd == null)
                {
                    LogUtils.Error("OrderModule", $"更新当前大神异常，wnd=NULL.");
                    return;
                }
                    

                if (FXService.Instance.bLogined == false)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                // The master is looked up again by uid in vGuruInfos. If it is no longer listed,
                // CurrentGuruInfo becomes null and nothing opens.
                CurrentGuruInfo = findGuruByUid(guruInfo.lUid);
                if (CurrentGuruInfo != null)
                {
                    CurrentGuruInfo.UpdateCurrentSkill();

                    // The Handle of the passed WPF window becomes the owner of the payment window.
                    WindowInteropHelper helper = new WindowInteropHelper(wnd);
                    ShowOrderPayWindow(CurrentGuruInfo, helper.Handle, CurrentGuruInfo.strPos);
                }


            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        /// <summary>
        /// Runs when the info window closes, whether from CloseGuruInfoWindow, UnInit or the user.
        /// It unhooks itself, detaches the DataContext and drops the reference.
        /// </summary>
        private void _guruInfoWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                if (_guruInfoWindow == null)
                    return;

                bool bCross = false;
                // Read before the field is set to null, because the window is no longer reachable
                // afterwards.
                bCross = _guruInfoWindow.bCross;

                _guruInfoWindow.Closed -= _guruInfoWindow_Closed;
                _guruInfoWindow.DataContext = null;
                _guruInfoWindow = null;

                if(bCross)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {

                    });
                }


            }catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Close raises Closed, so _guruInfoWindow_Closed does the cleanup. The null-conditional
        /// covers a window already cleared before the queued action runs.
        /// </summary>
        public void CloseGuruInfoWindow()
        {
            if (_guruInfoWindow == null)
                return;

            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    _guruInfoWindow?.Close();
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }
    }
}
