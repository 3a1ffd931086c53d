/*
 * Tracks the current room from forwarded BeginLiving messages and decides whether the order button
 * in the extra-buttons bar is shown. SetBusData records or clears the room owner pid, source type,
 * game id and room id, then either hides the button or starts a chain of asynchronous requests: a
 * privilege check, possibly a profile check of the room owner's skills, and a skill lookup by game
 * id that fills orderInfo. Each reply handler runs later and reads the shared room fields, and the
 * first two drop replies whose pid no longer matches lRoomPid. A single instance is reached
 * through Instance.
 */
using System;
using System.Collections.Generic;

using VelreNex.WelriVo;
using BelvaTra.Net;
using Wup;
using Wup.Jce;
using ZENTERIX;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;

using BelvaTra.UI;
using VelreNex.DraroRia;
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;

namespace Zenterix.ExtraBoxs.Module.JiaoYouOrder.ViewModel
{
    class JiaoYouOrderViewModel : ViewModelBase
    {
        private MsgBusImpl _msgBus = new MsgBusImpl();

        public long lRoomPid              = 0; //房主pid
        public int iRoomSourceType        = 0; //房间来源
        public int iRoomGameID            = 0; // 房间游戏id
        public int iRoomId                = 0; //房间号

        public PlacingOrder orderInfo     = null; // 下单消息
        public bool bShowGuruInfoWindow   = false; // 当前房间的雇员信息窗口是否显示

        /// <summary>
        /// Lazy with its default mode builds the single instance on first access to Instance, and
        /// concurrent first accesses get the same object.
        /// </summary>
        private static Lazy<JiaoYouOrderViewModel> lazeVM = new Lazy<JiaoYouOrderViewModel>(() => { return new JiaoYouOrderViewModel(); });
        internal static JiaoYouOrderViewModel Instance => lazeVM.Value;

        /// <summary>
        /// 处理主业务经过筛选的透传消息
        /// </summary>
        /// <param name="cfg">字典包含类名和JCE实体</param>
        public void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // Only the BeginLiving entry is handled, looked up by the type's full name; any
                // other keys in cfg are ignored, and a null cfg throws and is logged.
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    var isAccompanyLiveRoom = false;
                    int iLiving = 0;
                    var beginLiving = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
                    if (beginLiving.bEnter)
                    {
                        // The nested bytes carry a GetLivingInfoRsp; room fields are copied only
                        // when bIsLiving is non-zero, yet iLiving takes its value either way.
                        var isLiving = WupHelper.ByteToResp<GetLivingInfoRsp>(beginLiving.bytes);
                        if (isLiving.bIsLiving != 0)
                        {
                            lRoomPid = isLiving.tNotice.lPresenterUid;
                            iRoomSourceType = isLiving.tNotice.iSourceType;
                            iRoomGameID = isLiving.tNotice.iGameId;
                            iRoomId = beginLiving.iRoomId;
                            isAccompanyLiveRoom = true;
                        }
                        iLiving = isLiving.bIsLiving;
                    }
                    // Entering a room that is not live, or a BeginLiving with bEnter false, clears
                    // all four room fields to zero before the button logic runs.
                    if (!isAccompanyLiveRoom)
                    {
                        lRoomPid = 0;
                        iRoomSourceType = 0;
                        iRoomGameID = 0;
                        iRoomId = 0;
                    }

                    OnHandleLoadJiaoYouOrder(isAccompanyLiveRoom);

                    // UpdateRoomInfo is posted after the button handling, with iLiving 0 whenever
                    // bEnter is false.
                    MsgService.PostMsg(new UpdateRoomInfo
                    {
                        lRoomPid = lRoomPid,
                        iLiving = iLiving,
                        bEnter = beginLiving.bEnter
                    });
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.JiaoYouOrder", e.Message);
            }

        }

        public void PostMsg(JceStruct jce)
        {
            MsgService.PostMsg(jce);
        }

        /// <summary>
        /// 处理陪玩入口初始化
        /// </summary>
        /// <param name="bLiveing">开播标识位</param>
        private void OnHandleLoadJiaoYouOrder(bool bLiveing)
        {
            try
            {
                // The non-live path also drops any earlier order details and the info-window flag
                // so nothing from a previous room survives.
                if (bLiveing)
                {
                    GetOrderPrivilege();
                }
                else
                {
                    orderInfo = null;
                    bShowGuruInfoWindow = false;
                    ShowOrderButton(false);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.JiaoYouOrder", e.Message);      
            }

        }

        private void GetOrderPrivilege()
        {
            // Asks for the current user's privilege in the room owned by lRoomPid; the reply is
            // handled on a later callback, so lRoomPid may have changed by then.
            GetACInteractivePrivilegeReq req = new GetACInteractivePrivilegeReq()
            {
                tId = FXService.Instance.UserId(),
                lPid = lRoomPid
            };

            TafReq tafReq = new TafReq()
            {
                reqPack = WupHelper.MakeupPacket(req, "pitaya_ui", "getACInteractivePrivilege"),
                OnCallRsp = (packet) =>
                {
                    try
                    {
                        // req.lPid holds the pid at send time; if the user has moved to another
                        // room the reply is dropped without touching the button.
                        if (lRoomPid != req.lPid)
                        {
                            return;
                        }

                        if (packet.iSuccess != 0)
                        {
                            ShowOrderButton(false);
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<GetACInteractivePrivilegeRsp>(packet.rspPack);
                        if (rsp == null)
                        {
                            ShowOrderButton(false);
                            LogUtils.Error("ExtraBoxs.JiaoYouOrder", "获取下单入口权限返回为空");
                            return;
                        }

                        int iPrivilege = rsp.iPrivilege;
                        LogUtils.Log("ExtraBoxs.JiaoYouOrder", $"主播ID={lRoomPid}, 下单权限={iPrivilege}, 消息={rsp.sMessage}");

                        // Privilege 0 or any value outside 0 to 2 hides the button; 1 falls back
                        // to the skill check; 2 shows the button directly and sets the info-window
                        // flag only when the room source type is 10, otherwise it also falls back
                        // to the skill check.
                        if (iPrivilege == 0)
                        {
                            ShowOrderButton(false);
                        }
                        else if (iPrivilege == 1)
                        {
                            CheckShowButtonByNormalRoom();
                        }
                        else if (iPrivilege == 2)
                        {
                            if (iRoomSourceType == 10)
                            {
                                bShowGuruInfoWindow = true;
                                ShowOrderButton(true);
                            }
                            else
                            {
                                CheckShowButtonByNormalRoom();
                            }
                        }
                        else
                        {
                            ShowOrderButton(false);
                        }

                    }
                    catch(Exception e)
                    {
                        LogUtils.Error("ExtraBoxs.JiaoYouOrder", "获取下单入口权限解析失败:" + e.Message);
                    }
                }
            };
            NetService.Instance.Req(tafReq);
        }

        /// <summary>
        /// 在普通直播间来源房间中决定是否显示下单按钮
        /// 1. 通过ACGetUserMasterProfile接口判断房主是否有技能，有则展示下单按钮
        /// 2. 通过ACGetMasterSkillIdByGameId拿到当前直播间的技能信息
        /// </summary>
        private void CheckShowButtonByNormalRoom()
        {
            try
            {
                ACGetUserMasterProfileReq req = new ACGetUserMasterProfileReq();
                req.tId = new UserId();
                
                // Only the uid is set on tId, asking for the room owner's profile rather than the
                // current user's.
                req.tId.lUid = lRoomPid;

                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "accompanyui", "acGetUserMasterProfile");
                tafReq.OnCallRsp = (packet) =>
                {
                    try
                    {
                        // Same stale-reply check as the privilege request, comparing against the
                        // uid captured in req.
                        if (lRoomPid != req.tId.lUid)
                        {
                            return;
                        }

                        if (packet.iSuccess != 0)
                        {
                            ShowOrderButton(false);
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<ACGetUserMasterProfileRsp>(packet.rspPack);
                        if (rsp == null)
                        {
                            ShowOrderButton(false);
                            LogUtils.Error("ExtraBoxs.JiaoYouOrder", string.Format("获取主播技能列表异常，返回为空"));
                            return;
                        }

                        // The button is shown as soon as the owner has at least one skill, before
                        // the skill id is known, so orderInfo stays null until the follow-up reply
                        // arrives.
                        bool isShowOrderButton = rsp.data.vSkill.Count > 0;
                        ShowOrderButton(isShowOrderButton);

                        if (isShowOrderButton)
                        {
                            // The follow-up asks for the owner's skill matching the room's game
                            // id; its reply goes to OnAcGetMasterSkillIdByGameIdFinish with this
                            // profile response attached as context.
                            ACGetMasterSkillIdByGameIdReq skillReq = new ACGetMasterSkillIdByGameIdReq();
                            skillReq.tId = FXService.Instance.UserId();
                            skillReq.iGid = iRoomGameID;
                            skillReq.lPid = lRoomPid;

                            var skillTafReq = new TafReq();
                            skillTafReq.reqPack = WupHelper.MakeupPacket(skillReq, "accompanyui", "acGetMasterSkillIdByGameId");
                            skillTafReq.OnCallRsp = OnAcGetMasterSkillIdByGameIdFinish;
                            skillTafReq.reqContext = rsp;

                            NetService.Instance.Req(skillTafReq);
                        }

                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("ExtraBoxs.JiaoYouOrder", e.Message);
                    }

                }; // 设置回调
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.JiaoYouOrder", e.Message);
            }
        }

        private void OnAcGetMasterSkillIdByGameIdFinish(TafRsp pack)
        {
            try
            {
                // A failed or empty reply hides the button that the profile check had just shown.
                if (pack.iSuccess != 0)
                {
                    LogUtils.Error("ExtraBoxs.JiaoYouOrder", "pack为空！");
                    ShowOrderButton(false);
                    return;
                }

                var rsp = WupHelper.PacketToResp<ACGetMasterSkillIdByGameIdRsp>(pack.rspPack);
                if (rsp == null)
                {
                    LogUtils.Error("ExtraBoxs.JiaoYouOrder", "获取当前直播间技能回包为空");
                    ShowOrderButton(false);
                    return;
                }

                // A successful reply replaces orderInfo with the room owner pid, source type 3 and
                // the returned skill id.
                orderInfo = new PlacingOrder()
                {
                    lMTUid = lRoomPid,
                    iSrcType = 3,
                    iSkillId = rsp.lSkid
                };

            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.JiaoYouOrder", e.Message);
            }
        }

        /// <summary>
        /// 显示下单按钮
        /// </summary>
        /// <param name="bVisible"></param>
        private void ShowOrderButton(bool bVisible)
        {
            // Every call passes the same slot 6, label and -1, so only visibility changes between
            // calls.
            ExtraBtnsMgrModel.Instance.ShowExtraButton(6, bVisible, "下单", -1);
        }
    }
}
