/*
 * Decides whether the accompany-order activity button is shown for the current room and what a
 * click on it does. When a LoadJiaoYouOrder message arrives with bEnter set, a room whose source
 * type is 10 first calls acCheckPrivilege, and success there sets bShowGuruInfoWindow. Other
 * rooms, or a failed privilege check, ask for the room owner's master profile and, if it lists
 * skills, for the skill chosen for the room's game. These replies post ShowActivityButtons to show
 * or hide the button and fill orderInfo for the click handler. The unload message resets both
 * fields.
 */
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using Zenterix.RoomExtra.UPActivity;
using Wup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using BelvaTra.Dispatcher;
using Zenterix.MsgBus;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.WebViewCtrl;

namespace Zenterix.RoomExtra.Module.JiaoYouOrder
{
    /// <summary>
    /// OrderCtrl.xaml c#部分
    /// </summary>
    public partial class OrderCtrl : UserControl
    {
        /// <summary>
        /// Built by OnAcGetMasterSkillIdByGameIdFinish and posted on click; it is null until both
        /// normal-room requests succeed, and again after unload.
        /// </summary>
        private PlacingOrder orderInfo = null;
        /// <summary>
        /// Set only when the privilege check succeeds; a click then opens the guru info window
        /// instead of posting orderInfo.
        /// </summary>
        private bool bShowGuruInfoWindow = false;

        public OrderCtrl()
        {
            InitializeComponent();

            this.InitAction();
        }

        //初始化动作
        private void InitAction()
        {
            try
            {
                // The message type's full name serves as the registration key.
                UIDispatcher.Instance.RegisterAsync(typeof(Zenterix.RoomExtra.UPLoad.LoadJiaoYouOrder).ToString(), OnHandleLoadJiaoYouOrder);
            }
            catch (Exception e) { }
        }

        //UPload 动作响应
        private void OnHandleLoadJiaoYouOrder(object obj)
        {
            try
            {
                Zenterix.RoomExtra.UPLoad.LoadJiaoYouOrder loadJYOrder = obj as Zenterix.RoomExtra.UPLoad.LoadJiaoYouOrder;
                if (loadJYOrder != null)
                {
                    if (loadJYOrder.bEnter) //加载
                    {
                        if (Zenterix.MsgBus.CenterInfo.Instance.iRoomSourceType == 10)
                        {
                            //交友业务房间逻辑
                            CheckShowButtonByJiaoYouRoom();
                        }
                        else
                        {
                            CheckShowButtonByNormalRoom();
                        }
                    }
                    else //卸载
                    {
                        // With both fields cleared, a logged-in click does nothing until a later
                        // load finishes its requests.
                        orderInfo = null;
                        bShowGuruInfoWindow = false;
                    }
                }
            }
            catch (Exception e) { }
        }

        //常规房间
        private void CheckShowButtonByNormalRoom()
        {
            //主播端显示
            try
            {
                TafReq req = new TafReq();

                ACGetUserMasterProfileReq request = new ACGetUserMasterProfileReq();
                request.tId = new ZENTERIX.UserId();
                // The profile asked for is the room owner's (lRoomPid), not the viewer's.
                request.tId.lUid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;

                req.Pack = Wup.WupHelper.MakeupPacket(request, "accompanyui", "acGetUserMasterProfile");

                req.ActOnCall += (packet, id, iRet, objExtren) =>
                {
                    try
                    {
                        // Drops a late reply if the room changed while the request was in flight.
                        if (Zenterix.MsgBus.CenterInfo.Instance.lRoomPid != request.tId.lUid)
                        {
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<ACGetUserMasterProfileRsp>(packet);
                        if (rsp == null)
                        {
                            //隐藏入口
                            this.NotifyShowOrderButton(false);
                            Logging.Impl.Error(string.Format("获取主播技能列表异常，返回为空"));
                            return;
                        }

                        // A profile with at least one skill shows the button at once, but
                        // orderInfo is filled only when the second reply arrives, so a click in
                        // between does nothing.
                        if (rsp.data.vSkill.Count > 0)
                        {
                            this.NotifyShowOrderButton(true);
                            //继续请求房间所选择的技能
                            ACGetMasterSkillIdByGameIdReq req1 = new ACGetMasterSkillIdByGameIdReq();
                            req1.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId();
                            req1.iGid = Zenterix.MsgBus.CenterInfo.Instance.iRoomGameID;
                            req1.lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;

                            // The profile response travels as TempObj; the finish handler reads it
                            // back from objCallback to copy the skill list.
                            var req2 = new TafReq
                            {
                                Pack = WupHelper.MakeupPacket(req1, "accompanyui", "acGetMasterSkillIdByGameId"),
                                ActOnCall = OnAcGetMasterSkillIdByGameIdFinish,
                                TempObj = rsp
                            };

                            BelvaTra.Net.NetImpl.Req(req2);
                        }
                        else
                        {
                            NotifyShowOrderButton(false);
                        }
                    }
                    catch (Exception e) { }
                };

                BelvaTra.Net.NetImpl.Req(req);
            }
            catch (Exception e) { }
        }

        //交友房间
        private void CheckShowButtonByJiaoYouRoom()
        {
            try
            {
                var reqObj = new ACCheckPrivilegeReq();
                reqObj.lUid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                reqObj.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId();

                var wupReq = new BelvaTra.Net.TafReq
                {
                    Pack = Wup.WupHelper.MakeupPacket(reqObj, "accompanyui", "acCheckPrivilege"),
                    ActOnCall = (packet, id, iRet, objExtren) =>
                    {
                        try
                        {
                            if (packet == null)
                            {
                                Logging.Impl.Error(string.Format("回包为空！"));
                                NotifyShowOrderButton(false);
                                return;
                            }

                            var rsp = Wup.WupHelper.PacketToResp<ACCheckPrivilegeRsp>(packet);
                            if (rsp == null)
                            {
                                Logging.Impl.Error(string.Format("获取派单权限失败:iCode={0}", iRet));
                                NotifyShowOrderButton(false);
                                return;
                            }

                            // Code 0 grants the privilege; any other code falls back to the
                            // normal-room check, which can still show the button with a prepared
                            // order.
                            if (rsp.tRet.iRet == 0)
                            {
                                bShowGuruInfoWindow = true;
                                NotifyShowOrderButton(true);
                            }
                            else
                            {
                                CheckShowButtonByNormalRoom();
                            }
                        }
                        catch(Exception e) { }
                    }
                };

                NetImpl.Req(wupReq);
            }
            catch(Exception e) { }
        }

        //展示隐藏入口
        private void NotifyShowOrderButton(bool bVisible)
        {
            try
            {
                ShowActivityButtons ntf = new ShowActivityButtons();
                // kActivityAccompanyOrder identifies the button that the ShowActivityButtons
                // message shows or hides.
                ntf.activityButtonType = ActivityButtonType.kActivityAccompanyOrder;
                ntf.activityData.bShow = bVisible;
                BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(ntf);
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Second step of the normal-room flow: builds orderInfo from the skill id chosen for the
        /// room's game and from the profile response of the first step. A missing packet or
        /// response hides the button again.
        /// </summary>
        private void OnAcGetMasterSkillIdByGameIdFinish(Wup.UniPacket pack, int reqid, int iRetCode, object objCallback)
        {
            try
            {
                if (pack == null)
                {
                    Logging.Impl.Error(string.Format("pack为空！"));
                    NotifyShowOrderButton(false);
                    return;
                }

                var getSkillIdRsp = Wup.WupHelper.PacketToResp<ACGetMasterSkillIdByGameIdRsp>(pack);
                if (getSkillIdRsp == null)
                {
                    Logging.Impl.Error(string.Format("获取当前直播间技能回包为空"));
                    //隐藏入口
                    this.NotifyShowOrderButton(false);
                    return;
                }

                var rsp = (objCallback as ACGetUserMasterProfileRsp);

                this.orderInfo = new PlacingOrder();
                this.orderInfo.lMTUid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                this.orderInfo.iSrcType = 3; //主播房
                this.orderInfo.iSkillId = getSkillIdRsp.lSkid;

                // Each skill is serialized with RespToBytes into its own byte list; if the profile
                // has no skills, the detail list stays unset.
                if (rsp.data != null && rsp.data.vSkill != null && rsp.data.vSkill.Count > 0)
                {
                    this.orderInfo.vAccompanyMasterSkillDetail = new List<List<byte>>();
                    foreach (var skill in rsp.data.vSkill)
                    {
                        this.orderInfo.vAccompanyMasterSkillDetail.Add(Wup.WupHelper.RespToBytes(skill).ToList());
                    }
                }
            }
            catch (Exception e)
            { 
            }
        }

        //点击按钮
        private void ActivityButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //检查登录逻辑
                if (!Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login(null);
                    return;
                }

                //主播派单入口
                if (bShowGuruInfoWindow)
                {
                    BelvaTra.Dispatcher.ThDispatcher.Current.PostMessage(new Zenterix.MsgBus.Model.JiaoYou.PeiWan.toShowGuruInfoWindow());
                    return;
                }

                if (this.orderInfo != null)
                {
                    //直接弹出预约窗
                    orderInfo.wnd = Window.GetWindow(this);
                    BelvaTra.Dispatcher.ThDispatcher.Current.PostMessage(this.orderInfo);
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
