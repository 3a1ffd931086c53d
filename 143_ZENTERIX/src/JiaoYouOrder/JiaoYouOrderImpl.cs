/*
 * Connects live-room events to the accompany-order view models and controls. A process-wide
 * singleton is built by the static initializer and runs the view-model setup once. Entering a room
 * stores the room model and asks for the manager privilege. Leaving clears that model and closes
 * any open order windows. Pushed data is routed by URI to one of three notice handlers. The order
 * button is one shared control: showing it chains a profile request and, only when the user has
 * skills, a skill-id request whose callback fills the control's Tag on the UI thread and posts a
 * show message.
 */
extern alias order;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWatchView;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.JiaoYou.RoomOrderModule.ViewModel;
using Zenterix.JiaoYouOrder.Viwer;
using Zenterix.JiaoYouOrder.ViewModel;
using MsgBus;
using MsgBus.LocalComm;
using Wup;
using GuruDetailVM = order::Zenterix.OrderModule.ViewModel.GuruDetailVM;
using ACGetMasterSkillIdByGameIdReq = order::ZENTERIX.ACGetMasterSkillIdByGameIdReq;
using ACGetMasterSkillIdByGameIdRsp = order::ZENTERIX.ACGetMasterSkillIdByGameIdRsp;
using ACGetUserMasterProfileReq = order::ZENTERIX.ACGetUserMasterProfileReq;
using ACGetUserMasterProfileRsp = order::ZENTERIX.ACGetUserMasterProfileRsp;

namespace Zenterix.JiaoYouOrder
{
    public class JiaoYouOrderImpl
    {
        /// <summary>
        /// Built by the static initializer, so the private constructor and its init() call run on
        /// first use of the class, before instance() can return anything.
        /// </summary>
        static JiaoYouOrderImpl _impl = new JiaoYouOrderImpl();
        /// <summary>
        /// Room model from the last EntryLivingRoom call; LeaveLivingRoom sets it back to null.
        /// </summary>
        JiaoYouRoom _roomParam = null;
        /// <summary>
        /// Guards init() so the view-model setup runs at most once. It is set before the setup
        /// calls, so if one of them throws, the exception is logged and later init() calls do
        /// nothing.
        /// </summary>
        bool bInit = false;

        public static JiaoYouOrderImpl instance()
        {
            return _impl;
        }

        private JiaoYouOrderImpl()
        {
            init();
        }

        public void init()
        {
            try
            {
                if (!bInit)
                {
                    bInit = true;
                    OrderModuleInstanceVM.instance().initAction();
                    GuruDetailVM.Instance.InitAction();
                    AccompanyOrderVM.Instance();
                    GuruInfosManagerVM.Instance().InitAction();
                    GuruOrderBubbleManagerVM.instance().InitAction();
                }

            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format("Exception:JiaoYouImpl->_init, {0}", e.ToString()), true));
            }
        }

        /// <summary>
        /// Shared order-button control, created under the obj lock by CreateAccompnayOrderCtrl and
        /// reused by both the show and the hide paths.
        /// </summary>
        private static FrameworkElement _accompanyOrderCtrl = null;
        private static object obj = new object();

        private static GuruListView _guruListView;

        /// <summary>
        /// Lazily creates one GuruListView and hands back that same view on every later call.
        /// </summary>
        public static GuruListView GuruListViewInstance()
        {
            if (_guruListView == null)
            {
                _guruListView = new GuruListView();
            }

            return _guruListView;
        }

        public static void CreateGuruListView(Grid gr, ScrollViewer scrollViewer)
        {
            try
            {
                // A WPF element can have only one parent, so a view hosted elsewhere is detached
                // from its old Grid before being added to the new one; if it is already in gr,
                // nothing is added.
                if (GuruListViewInstance().Parent == null)
                {
                    gr.Children.Add(GuruListViewInstance());
                }
                else if (GuruListViewInstance().Parent != gr)
                {
                    (GuruListViewInstance().Parent as Grid).Children.Remove(GuruListViewInstance());
                    gr.Children.Add(GuruListViewInstance());
                }

                // The list view model is pointed at the caller's scroll viewer on every call, even
                // when the view was already hosted in gr.
                GuruListVM.Instance().gurnListScrollViewer = scrollViewer;
            }
            catch
            {
            }
        }

        public static void EntryLivingRoom(object param)
        {
            // init() does nothing after its first run; calling it here makes sure the view models
            // are set up before a room is entered.
            JiaoYouOrderImpl.instance().init();
            var model = param as JiaoYouRoom;
            // A param that is not a JiaoYouRoom leaves the stored room unchanged and requests no
            // privilege.
            if (model != null)
            {
                JiaoYouOrderImpl.instance()._roomParam = model;
                //进入房间，通知打赏查询开通状态
                AccompanyOrderVM.Instance().getRoomMgrPrivilege();
            }
        }

        public static void LeaveLivingRoom(object param)
        {
            if (_impl != null)
            {
                JiaoYouOrderImpl.instance()._roomParam = null;
                GuruInfosManagerVM.Instance()?.CloseOrderPayWindow(false);
                GuruInfosManagerVM.Instance()?.CloseGuruInfoWindow();
            }
        }

        public static void DoDataPush(long lUri, List<byte> vData)
        {
            try
            {
                // Shifts the URI so the three handled notices map to 0..2. Casting to ulong turns
                // any URI below the base into a huge value, so one comparison rejects both sides.
                // Example: base+1 gives 1, the invitation notice; base-1 gives -1, which as ulong
                // exceeds 2 and returns.
                long uri = lUri - 1060001L;

                if ((ulong)uri > 2ul)
                {
                    return;
                }

                switch ((uint)uri)
                {
                    case 1:
                        {
                            AccompanyOrderVM.Instance().OnCallAccompanyOrderInvitationNotice(lUri, vData);
                            break;
                        }
                    case 0:
                        {
                            AccompanyOrderVM.Instance().OnCallAccompanyRoomDispatchOrderNotice(lUri, vData);
                            break;
                        }
                    case 2:
                        {
                            GuruDetailVM.Instance.OnCallAccompanyOrderStatusNotice(lUri, vData);
                            break;
                        }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 获取陪玩下拉列表
        /// </summary>
        /// <param name="gameid"></param>
        public static void GetGuruListData(int gameid, string tag)
        {
            GuruListVM.Instance().GetOrderOptionData(gameid, tag);
        }

        /// <summary>
        /// 创建陪玩下单按钮
        /// 填充该控件的下单数据
        /// </summary>
        public static FrameworkElement CreateAccompnayOrderCtrl()
        {
            // Waits at most 200 ms for the lock. If the lock is not obtained, the cached value is
            // returned unchanged, which is null if no control has been created yet.
            if (Monitor.TryEnter(obj, 200))
            {
                try
                {
                    if (_accompanyOrderCtrl == null)
                    {
                        _accompanyOrderCtrl = new AccompanyOrderCtrl();
                    }
                }
                finally
                {
                    Monitor.Exit(obj);
                }
            }

            return _accompanyOrderCtrl;
        }

        /// <summary>
        /// 隐藏陪玩下单按钮
        /// </summary>
        public static void HideAccompanyOrderCtrlAtNomalRoom()
        {
            // Posts the same anchor name and cached control as the show path, but with bShow
            // false.
            Impl.PostMessage(new ShowActivityButtons()
            {
                lPid = 0,
                sAnchorName = "AccompnayOrderCtrl",
                activityButtonType = ActivityButtonType.DIY,
                activityData = new DIYActivityButtonData()
                {
                    weight = 0,
                    bShow = false,
                    frameworkElement = _accompanyOrderCtrl,
                    sEnterName = ""
                },
                activityButtonDataList = null,
            });
        }

        /// <summary>
        /// Runs two chained requests: first the user's master profile, then, only when that profile
        /// lists at least one skill, the skill id for lGameId. The final callback moves to the UI
        /// thread to configure and show the button.
        /// </summary>
        public static void ShowAccompanyOrderCtrlAtNomalRoom(long lPid, long lGameId)
        {
            ACGetUserMasterProfileReq notice = new ACGetUserMasterProfileReq();
            notice.tId = new UserId() { lUid = lPid };

            var req = new TafReq
            {
                Pack = WupHelper.MakeupPacket(notice, "accompanyui", "acGetUserMasterProfile"),

                act = (pack) =>
                {
                    try
                    {
                        if (lPid != notice.tId.lUid)
                        {
                            return;
                        }
                        ACGetUserMasterProfileRsp rsp = WupHelper.PacketToResp<ACGetUserMasterProfileRsp>(pack);

                        // A null profile response is logged, and no show or hide message is
                        // posted.
                        if (rsp == null)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 创建陪玩下单控件异常：获取主播技能列表异常，返回为空"), true));
                            return;
                        }
                        //当前大神是否拥有陪玩技能
                        bool bHasAccPrifile = (rsp.data.vSkill.Count > 0);

                        //------------
                        //拉取下单窗口技能信息
                        //------------
                        try
                        {
                            // With an empty skill list, only a log line is written and no show or
                            // hide message is posted, so the button keeps whatever state it had.
                            if (bHasAccPrifile)
                            {
                                ACGetMasterSkillIdByGameIdReq acGetMasterSkillIdByGameIdReq = new ACGetMasterSkillIdByGameIdReq();
                                // The skill-id request carries the current user's id as tId and
                                // the room owner as lPid, while the profile request asks only
                                // about lPid.
                                acGetMasterSkillIdByGameIdReq.tId = CenterInfo.Instance().UserId(false);
                                acGetMasterSkillIdByGameIdReq.iGid = (int)lGameId;
                                acGetMasterSkillIdByGameIdReq.lPid = lPid;

                                TafReq request = new TafReq
                                {
                                    Pack = WupHelper.MakeupPacket(acGetMasterSkillIdByGameIdReq, "accompanyui", "acGetMasterSkillIdByGameId"),

                                    act3 = (pack2, ext, icode) => {
                                        ACGetMasterSkillIdByGameIdRsp acGetMasterSkillIdByGameIdRsp = WupHelper.PacketToResp<ACGetMasterSkillIdByGameIdRsp>(pack2);
                                        // Skill id 0 is used when the second response packet is
                                        // null.
                                        long lSkid = 0;
                                        //获取下单窗口技能信息

                                        if (pack2 != null)
                                        {
                                            lSkid = acGetMasterSkillIdByGameIdRsp.lSkid;
                                        }
                                        else
                                        {
                                            Impl.PostMessage(new TafLog(string.Format(" 创建陪玩下单控件异常：获取当前直播间技能回包为空"), true));
                                        }

                                        // The control is a WPF element, so the order data is built
                                        // and the show message is posted on the UI thread.
                                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                        {
                                            var ctrl = CreateAccompnayOrderCtrl();
                                            // The PlacingOrder set as the control's Tag holds the
                                            // button's order data: the target user, source type,
                                            // skill id and each profile skill.
                                            PlacingOrder po = new PlacingOrder();
                                            po.lMTUid = lPid;
                                            po.iSrcType = 3;
                                            po.iSkillId = lSkid;
                                            if (rsp.data != null && rsp.data.vSkill != null && rsp.data.vSkill.Count > 0)
                                            {
                                                po.vAccompanyMasterSkillDetail = new List<List<byte>>();
                                                foreach (var skill in rsp.data.vSkill)
                                                {
                                                    // Each skill struct is serialized back to bytes, so
                                                    // the order keeps the full skill details as a list
                                                    // of byte lists.
                                                    po.vAccompanyMasterSkillDetail.Add(WupHelper.RespToBytes(skill).ToList());
                                                }
                                            }
                                            ctrl.Tag = po;
                                            if (ctrl != null)
                                            {
                                                // bShow is true on this path, because it only runs
                                                // when the profile listed at least one skill.
                                                Impl.PostMessage(new ShowActivityButtons()
                                                {
                                                    lPid = notice.tId.lUid,
                                                    sAnchorName = "AccompnayOrderCtrl",
                                                    activityButtonType = ActivityButtonType.DIY,
                                                    activityData = new DIYActivityButtonData()
                                                    {
                                                        weight = 0,
                                                        bShow = bHasAccPrifile,
                                                        frameworkElement = ctrl,
                                                        sEnterName = ""
                                                    },
                                                    activityButtonDataList = null,
                                                });
                                                return;
                                            }
                                            else
                                            {
                                                Impl.PostMessage(new TafLog(string.Format(" 创建陪玩下单控件失败"), true));
                                            }
                                        });
                                    },
                                };
                                Zenterix.MessageBus.NetImpl.Impl.NetRequest(request);
                            }
                            else
                            {
                                Impl.PostMessage(new TafLog(string.Format(" 获取主播技能，服务器返回 [0],不显示下单控件"), false));
                            }
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(string.Format(" 创建陪玩下单控件异常：{0}", ex.Message), true));
                        }
                    }
                    catch (Exception e)
                    {
                        Impl.PostMessage(new TafLog(string.Format(" 请求大神身份异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }
                }
            };

            // Both requests go out through the network bus and their callbacks run when responses
            // arrive, so this method returns before the button is shown.
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
        }
    }
}
