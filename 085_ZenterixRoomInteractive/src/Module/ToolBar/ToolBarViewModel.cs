namespace Zenterix.RoomInteractive.Module.ToolBar
{
    #region 引入命名空间
    using Zenterix.MsgBus;
    using Zenterix.MsgBus.Model.WatchRoom;
    using Zenterix.MsgBus.UPBusiness;
    using Zenterix.RoomInteractive.Model;
    using Zenterix.RoomInteractive.Module.ToolBar.RoomMgr;
    using Zenterix.RoomInteractive.UPInter;
    using Zenterix.RoomInteractive.ViewModel;
    using BelvaTra.Dispatcher;
    using BelvaTra.Log;
    using BelvaTra.Login;
    using BelvaTra.MsgBox;
    using BelvaTra.MsgBox.Option;
    using BelvaTra.Net;
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = Zenterix.MsgBus.TafReq;
    using BelvaTra.Report;
    using BelvaTra.UILibrary.Helper;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Timers;
    using System.Windows;
    using Wup;
    using Wup.Jce;
    using Application = System.Windows.Application;
    using Timer = System.Timers.Timer;
    #endregion

    /// <summary>
    /// Shared toolbar state for the current room. It keeps the viewer's auditor role, guild
    /// position and guild id, and mirrors them into CenterInfo's UserRoomRole through
    /// UpdateUserRoomRoleInfo. Network replies arrive on callbacks, and anything that opens a
    /// window goes through the dispatcher. Almost every method swallows its own exceptions.
    /// </summary>
    public class ToolBarViewModel : ViewModelBase
    {
        #region 静态成员
        public static ToolBarViewModel Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        #endregion

        #region 字段

        /// <summary>
        /// Lazy's default thread-safe mode runs the constructor once, even if Instance is first
        /// read from several threads at once.
        /// </summary>
        private static readonly Lazy<ToolBarViewModel> lazy = new Lazy<ToolBarViewModel>(() => { return new ToolBarViewModel(); });
        private bool _isRoomMgr;
        private bool _showRMsgList;
        private string _emptyTipText = "暂无被举报弹幕";
        private string _userForbidTipText = "你已被禁止发言！";
        private bool _showUserForbidTip;
        private ObservableCollection<RMessageModel> _vRMessageList = new ObservableCollection<RMessageModel>();
        private bool _newMsgCome;
        /// <summary>
        /// The viewer starts as a normal user, and CleanUp returns it to this value.
        /// </summary>
        private ZENTERIX.EAuditorUserType UserRoleType = ZENTERIX.EAuditorUserType.EAU_NormalUser;
        private ZENTERIX.EGuildPos UserGuildRoleType;
        public ZENTERIX.GetAuditorListRsp AuditorList = new ZENTERIX.GetAuditorListRsp();
        private int _curVFansCount;
        private int _maxVFansCount;
        public long GuildId;
        public bool bInShowUidWhiteList = false;
        private bool SendMsgSwitch = false;
        private int SendMsgForbidTime = 0;
        private string SendMsgTip = "";
        /// <summary>
        /// The interval is set per ban, in OnGetUserRoleTypeFinish and
        /// HandleAuditorRoleChangeNotice.
        /// </summary>
        private readonly Timer ForbidSpeakTimer = new Timer();
        /// <summary>
        /// The forbid tip is hidden 5000 ms after it was last shown.
        /// </summary>
        public Timer ShowForbidTipTimer;
        private ObservableCollection<FilterItem> _vFilter = new ObservableCollection<FilterItem>();
        private int _iBadgeLevel;
        public LocalBadgeInfo localBadgeInfo = new LocalBadgeInfo();
        private string _sTips1 = "";
        private string _sTips2 = "";
        private string _sTips3 = "";
        private string _sTips4 = "";
        private string _sTips5 = "";
        private string _sTips6 = "";
        private string _sTips7 = "";
        public int iSelectorId = 0;
        /// <summary>
        /// Keep this in step with CheckBulletScreenSetting and CleanUp.
        /// </summary>
        public int iBulletScreenColor = 16777215;
        /// <summary>
        /// Id of the badge whose selector and colour are currently kept. A different badge id
        /// resets both.
        /// </summary>
        private long lLastBadgeId = 0;

        #endregion

        #region 构造

        public ToolBarViewModel()
        {
            try
            {
                // The registrations run in order under one catch. A throw in any step skips the
                // ones after it.
                ForbidSpeakTimer.Elapsed += ForbidSpeakTimer_Elapsed;
                ShowForbidTipTimer = new Timer();
                ShowForbidTipTimer.Interval = 5000;
                ShowForbidTipTimer.Elapsed += ShowForbidTipTimer_Elapsed;
                // Hands these callbacks to the shared role object. They are registered the first
                // time Instance is read.
                CenterInfo.Instance.WatchRoomInfo.UserRoomRole.ActCheckShowForbidTips = CheckShowForbidTips;
                CenterInfo.Instance.WatchRoomInfo.UserRoomRole.ActShowBarrageAgainstWindow = DoShowBarrageAgainstWindow;
                InitAction();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 注册登录、页面和服务端通知
        /// </summary>
        private void InitAction()
        {
            try
            {
                LoginService.Instance.LoginStateChanged += OnLoginStateChange;
                // The handler is keyed by the type's full name, so senders must use the same key.
                // Payloads that are not InvokeToolBar are ignored.
                UIDispatcher.Instance.Register(typeof(InvokeToolBar).ToString(), (obj) =>
                {
                    try
                    {
                        if (obj is InvokeToolBar invoke)
                        {
                            HandleEnterRoom(invoke.bEnter);
                        }
                    }
                    catch
                    {
                    }
                }, null);
                Task.Factory.StartNew(() =>
                {
                    // The condition is passed as a lambda, so bRecvChatNotice is read each time
                    // rather than fixed at registration.
                    NetImpl.RegisterSignal(10041, HandleAuditorRoleChangeNotice, () => InteractiveVM.Instance.bRecvChatNotice);
                    NetImpl.RegisterSignal(1025000, HandleRMessageNotice, () => InteractiveVM.Instance.bRecvChatNotice);
                    NetImpl.RegisterSignal(10044, HandleGuildManagerChangeNotice, () => InteractiveVM.Instance.bRecvChatNotice);
                }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch
            {
            }
        }

        #endregion

        #region 事件

        public event Action<ZENTERIX.MuteRoomUserRsp> MuteUserEvent;


        #endregion

        #region 请求和响应
        /// <summary>
        /// 请求用户是否为粉丝
        /// </summary>
        /// <param name="model"></param>
        public void ReqIsFans(VFansInfoModel model)
        {
            try
            {
                if (model == null || model.lUid == 0 || CenterInfo.Instance.UserInfo.bLogined == false || CenterInfo.Instance.lRoomPid == 0)
                {
                    return;
                }

                var badgeInfoReq = new ZENTERIX.BadgeInfoReq();
                badgeInfoReq.tUserId = CenterInfo.Instance.UserId();
                badgeInfoReq.lPid = CenterInfo.Instance.lRoomPid;
                badgeInfoReq.lToUid = model.lUid;
                // TempObj carries the model through to ReqIsFansAction as its param.
                var tafReq = new TafReq
                {
                    eReqMode = ReqMode.OnlyRequest,
                    Pack = WupHelper.MakeupPacket(badgeInfoReq, "liveui", "queryBadgeInfoV2"),
                    TempObj = model,
                    ActOnCall = ReqIsFansAction
                };
                NetImpl.Req(tafReq);

                Logging.Impl.Info($"ReqIsFans In ChatViewModel");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 请求用户是否为粉丝的请求回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="i"></param>
        /// <param name="arg3"></param>
        /// <param name="param"></param>
        private void ReqIsFansAction(UniPacket pack, int i, int arg3, object param)
        {
            try
            {
                if (pack == null || param == null)
                    return;
                var response = WupHelper.PacketToResp<ZENTERIX.BadgeInfo>(pack);
                VFansInfoModel fansInfoModel = param as VFansInfoModel;
                if (null == response || null == fansInfoModel)
                {
                    return;
                }

                // A badge level of 0 or less means the user is not this presenter's fan. iVFlag 0
                // fetches the quota and then offers to grant. iVFlag 1 offers to revoke. Any other
                // flag shows nothing.
                if (response.iBadgeLevel <= 0)
                {
                    MsgBox.Impl.ShowAsync(new MessageBoxOption
                    {
                        MsgText = "Ta不是您的粉丝，无法授予",
                        OkContent = "确定",
                        CancelVisible = false
                    });
                }
                else if (response.iVFlag == 0)
                {
                    ReqAnchorVFansCount(CenterInfo.Instance.lRoomPid, fansInfoModel);
                }
                else if (response.iVFlag == 1)
                {
                    DispatcherHelper.InvokeOnUI(() =>
                    {
                        try
                        {
                            UnSetVFansWnd window = new UnSetVFansWnd()
                            {
                                Owner = Application.Current.MainWindow
                            };
                            window.Initialize(fansInfoModel.lUid, fansInfoModel.ncikName, this);
                            window.Topmost = true;
                            window.ShowDialog();
                        }
                        catch (Exception ex)
                        {
                        }
                    });
                }

                Logging.Impl.Info($"ReqIsFansAction In ChatViewModel");
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 设置钻粉 or 撤销钻粉的 请求
        /// </summary>
        /// <param name="model"></param>
        public void SetBadgeVFansReq(VFansInfoModel model)
        {
            try
            {
                //必要条件的检查
                if (model.lUid == 0 || CenterInfo.Instance.UserInfo.bLogined == false || CenterInfo.Instance.lRoomPid == 0)
                {
                    return;
                }
                // iOperate must be 0 or 1.
                if (model.iOperate != 0 && model.iOperate != 1)
                {
                    return;
                }
                // When granting, only -1, 0, 30 or 90 effective days are accepted. Revoking sends
                // iEffectDay unchecked.
                if (model.iOperate == 1
                    && model.iEffectDay != -1
                    && model.iEffectDay != 0
                    && model.iEffectDay != 30
                    && model.iEffectDay != 90)
                {
                    MsgBox.Impl.ShowAsync(new MessageBoxOption
                    {
                        MsgText = "授予日期数有误，授予失败",
                        OkContent = "确定",
                        CancelVisible = false
                    });
                    return;
                }

                var setBadgeReq = new ZENTERIX.SetBadgeVReq();
                setBadgeReq.tUserId = CenterInfo.Instance.UserId();
                setBadgeReq.lFansUid = model.lUid;
                // The room's presenter id is sent as the badge id.
                setBadgeReq.lBadgeId = CenterInfo.Instance.lRoomPid;
                setBadgeReq.iVFlag = model.iOperate;
                setBadgeReq.iEffectiveDay = model.iEffectDay;

                var tafReq = new TafReq
                {
                    eReqMode = ReqMode.OnlyRequest,
                    Pack = WupHelper.MakeupPacket(setBadgeReq, "liveui", "setBadgeV"),
                    TempObj = model,
                    ActOnCall = SetBadgeVFansReqAction
                };
                NetImpl.Req(tafReq);

                Logging.Impl.Info($"SetBadgeVFansReq In ChatViewModel");
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 授予 or 撤销 钻粉的请求回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="i"></param>
        /// <param name="arg3"></param>
        /// <param name="param"></param>
        private void SetBadgeVFansReqAction(UniPacket pack, int i, int arg3, object param)
        {
            try
            {
                if (pack == null || param == null)
                    return;
                var response = WupHelper.PacketToResp<ZENTERIX.SetBadgeVRsp>(pack);
                VFansInfoModel fansInfoModel = param as VFansInfoModel;
                if (null == response || null == fansInfoModel)
                {
                    return;
                }
                SetBadgeVFansResult(fansInfoModel.iOperate, response);

                Logging.Impl.Info($"SetBadgeVFansReqAction In ChatViewModel");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 撤销 or 授予钻粉的 结果
        /// </summary>
        /// <param name="_opration"></param>
        /// <param name="rsp"></param>
        private void SetBadgeVFansResult(int _opration, ZENTERIX.SetBadgeVRsp rsp)
        {
            try
            {
                DispatcherHelper.InvokeOnUI(() =>
                {
                    try
                    {
                        // Operation codes other than SET and UNSET show nothing.
                        if (_opration != (int)VFansInfoModel.OPERATE.SET && _opration != (int)VFansInfoModel.OPERATE.UNSET)
                        {
                            return;
                        }

                        if (rsp == null)
                        {
                            return;
                        }

                        if (_opration == (int)VFansInfoModel.OPERATE.UNSET)
                        {
                            string str = "";
                            // Return codes: 0 means success, 905 means no permission, and -901 and
                            // anything else mean failure.
                            if (rsp.iRet == 0)
                            {
                                str = "钻粉已撤销";
                            }
                            else if (rsp.iRet == 905)
                            {
                                str = "对不起，您没有权限";
                            }
                            else if (rsp.iRet == -901)
                            {
                                str = "操作出现未知错误";
                            }
                            else
                            {
                                str = "操作返回错误";
                            }

                            MsgBox.Impl.ShowAsync(new MessageBoxOption
                            {
                                MsgText = str,
                                OkContent = "确定",
                                CancelVisible = false
                            });
                        }
                        else if (_opration == (int)VFansInfoModel.OPERATE.SET)
                        {
                            if (rsp.iRet == 0)
                            {
                                MsgBox.Impl.ShowAsync(new MessageBoxOption
                                {
                                    MsgText = "授予钻粉成功",
                                    OkContent = "确定",
                                    CancelVisible = false
                                });
                            }
                            else if (rsp.iRet == 905)
                            {
                                MsgBox.Impl.ShowAsync(new MessageBoxOption
                                {
                                    MsgText = "对不起，您没有权限",
                                    OkContent = "确定",
                                    CancelVisible = false
                                });
                            }
                            else if (rsp.iRet == 907)
                            {
                                // 907 opens the quota window using MaxVFansCount from the last
                                // getFansNumInfo reply. It is 0 if none has arrived.
                                VFansCountLimitWnd window = new VFansCountLimitWnd()
                                {
                                    Owner = Application.Current.MainWindow
                                };
                                window.Initialize(MaxVFansCount);
                                window.ShowDialog();
                            }
                            else
                            {
                                MsgBox.Impl.ShowAsync(new MessageBoxOption
                                {
                                    MsgText = "操作出现未知错误",
                                    OkContent = "确定",
                                    CancelVisible = false
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 查看已开通的钻粉数 和可开通的钻粉数
        /// </summary>
        /// <param name="_lpid"></param>
        /// <param name="model"></param>
        private void ReqAnchorVFansCount(long _lpid, VFansInfoModel model)
        {
            try
            {
                if (CenterInfo.Instance.UserInfo.bLogined == false || _lpid == 0)
                {
                    return;
                }
                var getfansReq = new ZENTERIX.FansNumReq();
                getfansReq.tUserId = CenterInfo.Instance.UserId();
                getfansReq.lPid = _lpid;

                var tafReq = new TafReq
                {
                    eReqMode = ReqMode.OnlyRequest,
                    Pack = WupHelper.MakeupPacket(getfansReq, "liveui", "getFansNumInfo"),
                    ActOnCall = (UniPacket obj, int i, int arg3, object arg4) =>
                    {
                        try
                        {
                            if (obj == null)
                            { return; }
                            var response = WupHelper.PacketToResp<ZENTERIX.FansNumInfoRsp>(obj);

                            if (null == response)
                            {
                                return;
                            }

                            // The counts are stored before the window opens, and the window
                            // receives the same values.
                            CurVFansCount = response.iVFansNum;
                            MaxVFansCount = response.iVFansQuota;
                            //最终弹出钻粉窗口
                            DispatcherHelper.InvokeOnUI(() =>
                            {
                                SetVFansWnd window = new SetVFansWnd()
                                {
                                    Owner = Application.Current.MainWindow
                                };
                                window.Initialize(model.lUid, model.ncikName, this, CurVFansCount, MaxVFansCount);
                                window.Topmost = true;
                                window.ShowDialog();
                            });

                            Logging.Impl.Info($"ReqAnchorVFansCountAction In ChatViewModel");
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                };
                NetImpl.Req(tafReq);
                Logging.Impl.Info($"ReqAnchorVFansCount In ChatViewModel");
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 请求自己的公会身份
        /// </summary>
        private void ReqUserGuildRoleType()
        {
            try
            {
                var req = new GetGuildCardReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lPid = CenterInfo.Instance.lRoomPid;
                // The viewer's own uid is the target, so this fetches the viewer's own guild card.
                req.lUid = req.tId.lUid;
                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "guildui", "getGuildCard"),
                    ActOnCall = OnGetUserGuildRoleTypeFinish
                });

                string str = $"请求用户公会身份:lPid={req.lPid}，lUid={req.tId.lUid}";
                Logging.Impl.Info(str);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 请求自己的公会身份的回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnGetUserGuildRoleTypeFinish(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetGuildCardRsp>(pack);
                if (rsp?.tCard == null)
                {
                    return;
                }

                UserGuildRoleType = (ZENTERIX.EGuildPos)rsp.tCard.iPos;
                GuildId = rsp.tCard.lGuildId;
                UpdateUserRoomRoleInfo();
                IsRoomMgr = CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager;
                ReqAuditorList();
                string str = $"用户公会身份:lPid={CenterInfo.Instance.lRoomPid}，lUid={rsp.tCard.lUid}, Type:{rsp.tCard.iPos}";
                Logging.Impl.Info(str);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 请求某人的公会身份
        /// </summary>
        /// <param name="model"></param>
        internal void ReqGuildPosByUid(GuildVipUserModel model)
        {
            try
            {
                if (model == null || model.Uid <= 0L)
                {
                    return;
                }
                var req = new GetGuildCardReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lPid = CenterInfo.Instance.lRoomPid;
                req.lUid = model.Uid;

                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "guildui", "getGuildCard"),
                    TempObj = model,
                    ActOnCall = OnReqGuildPosByUidAction
                };
                NetImpl.Req(tafReq);
                string str = $"Req Is Send: pid={CenterInfo.Instance.lRoomPid}, tarUid={model.Uid}, curGuild={GuildId}";
                Logging.Impl.Info(str);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 请求某人的公会身份的回调
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="i"></param>
        /// <param name="arg3"></param>
        /// <param name="param"></param>
        private void OnReqGuildPosByUidAction(UniPacket packet, int i, int arg3, object param)
        {
            try
            {
                if (packet == null || param == null)
                    return;
                var rsp = WupHelper.PacketToResp<GetGuildCardRsp>(packet);

                GuildVipUserModel model = param as GuildVipUserModel;

                if (rsp?.tCard == null || model == null)
                {
                    return;
                }
                var tarPos = (ZENTERIX.EGuildPos)rsp.tCard.iPos;
                // Permission rules, checked in order. A vice president may not touch the chairman
                // or another vice president. The chairman may revoke a vice president or an
                // administrator, or appoint someone with no position. A vice president may revoke
                // an administrator or appoint someone with no position. Every other pairing does
                // nothing beyond the log line.
                if (UserGuildRoleType == ZENTERIX.EGuildPos.EG_VicePresident && tarPos == ZENTERIX.EGuildPos.EG_Chairman)
                {
                    ShowTipWnd("无权对会长进行身份设置！");
                    return;
                }
                if (UserGuildRoleType == ZENTERIX.EGuildPos.EG_VicePresident && tarPos == ZENTERIX.EGuildPos.EG_VicePresident)
                {
                    ShowTipWnd("无权对其他副会长进行身份设置！");
                    return;
                }
                if (UserGuildRoleType == ZENTERIX.EGuildPos.EG_Chairman)
                {
                    if (tarPos == ZENTERIX.EGuildPos.EG_VicePresident)
                    {
                        string tipStr = $"您真的要撤销{model.userNick}的公会副会长资格吗？";
                        // The edit uses the operator's own GuildId. The target card's lGuildId is
                        // only written to the log.
                        DelGuildPos(GuildId, model.Uid, (int)ZENTERIX.EGuildPos.EG_VicePresident, tipStr);
                    }
                    else if (tarPos == ZENTERIX.EGuildPos.EG_Administrator)
                    {
                        string tipStr = $"您真的要撤销{model.userNick}的公会管理员资格吗？";
                        DelGuildPos(GuildId, model.Uid, (int)ZENTERIX.EGuildPos.EG_Administrator, tipStr);
                    }
                    else if (tarPos == ZENTERIX.EGuildPos.EG_NULL)
                    {
                        // This passes the operator's own position, not the target's.
                        AddGuildPos(GuildId, model.Uid, model.userNick, UserGuildRoleType);
                    }
                }
                else if (UserGuildRoleType == ZENTERIX.EGuildPos.EG_VicePresident)
                {
                    if (tarPos == ZENTERIX.EGuildPos.EG_Administrator)
                    {
                        string tipStr = $"您真的要撤销{model.userNick}的公会管理员资格吗？";
                        DelGuildPos(GuildId, model.Uid, (int)ZENTERIX.EGuildPos.EG_Administrator, tipStr);
                    }
                    else if (tarPos == ZENTERIX.EGuildPos.EG_NULL)
                    {
                        AddGuildPos(GuildId, model.Uid, model.userNick, UserGuildRoleType);
                    }
                }

                string str = $"tarUid={model.Uid}, tarPos={tarPos},  selfPos={UserGuildRoleType}, guildId={rsp.tCard.lGuildId}";
                Logging.Impl.Info(str);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 显示任职操作界面
        /// </summary>
        /// <param name="guildId"></param>
        /// <param name="tarUid"></param>
        /// <param name="tarNick"></param>
        /// <param name="pos"></param>
        private void AddGuildPos(long guildId, long tarUid, string tarNick, ZENTERIX.EGuildPos pos)
        {
            try
            {
                DispatcherHelper.InvokeOnUI(() =>
                {
                    try
                    {
                        AddGuildPosWnd window = new AddGuildPosWnd()
                        {
                            Owner = Application.Current.MainWindow
                        };
                        window.Init(tarUid, guildId, tarNick, pos);
                        window.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                    }

                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 显示撤职弹框
        /// </summary>
        /// <param name="guildId"></param>
        /// <param name="uid"></param>
        /// <param name="pos"></param>
        /// <param name="TipText"></param>
        private void DelGuildPos(long guildId, long uid, int pos, string TipText)
        {
            try
            {
                MessageBoxOption option = new MessageBoxOption
                {
                    MsgText = TipText
                };
                // The delete request is sent only if the user confirms the box.
                option.act += (bool bRet) =>
                {
                    try
                    {
                        if (bRet)
                        {
                            ReqEditGuildPos(guildId, uid, (int)(ZENTERIX.EGuildPosOP.EGPO_Delete), pos);
                        }
                    }
                    catch
                    {

                    }
                };
                MsgBox.Impl.ShowAsync(option);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 请求 任职或者撤职请求
        /// </summary>
        /// <param name="guildId"></param>
        /// <param name="targetUid"></param>
        /// <param name="op"></param>
        /// <param name="pos"></param>
        public void ReqEditGuildPos(long guildId, long targetUid, int op, int pos)
        {
            try
            {
                // Non-positive guild or target ids are dropped without a request.
                if (guildId <= 0 || targetUid <= 0)
                {
                    return;
                }
                EditGuildPosReq req = new EditGuildPosReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lUid = targetUid;
                req.lGuildId = guildId;
                req.iOpType = op;
                req.iPos = pos;
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "guildui", "editGuildPos"),
                    ActOnCall = OnReqEditGuildPos,
                    eReqMode = ReqMode.OnlyRequest
                };
                NetImpl.Req(tafReq);
                string str = $"guildId={guildId}, targetUid={targetUid}, op={op}, pos={pos}";
                Logging.Impl.Info(str);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 任职或撤职请求的回调
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="i"></param>
        /// <param name="arg3"></param>
        /// <param name="arg4"></param>
        private void OnReqEditGuildPos(UniPacket packet, int i, int arg3, object arg4)
        {
            try
            {
                if (packet == null)
                    return;
                var rsp = WupHelper.PacketToResp<EditGuildPosRsp>(packet);
                if (rsp == null)
                {
                    return;
                }

                // Only a non-empty server reason is shown. A success with no reason stays silent.
                if (!string.IsNullOrEmpty(rsp.sReason))
                {
                    ShowTipWnd(rsp.sReason);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 显示简单提示框
        /// </summary>
        /// <param name="text"></param>
        private void ShowTipWnd(string text)
        {
            try
            {
                MsgBox.Impl.ShowAsync(new MessageBoxOption
                {
                    MsgText = text,
                    OkContent = "我知道了",
                    CancelVisible = false
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 添加或删除公会贵宾
        /// </summary>
        /// <param name="guildId"></param>
        /// <param name="pid"></param>
        /// <param name="tarUid"></param>
        /// <param name="tarName"></param>
        /// <param name="vip"></param>
        private void ReqEditGuildVip(long guildId, long pid, long tarUid, string tarName, int vip)
        {
            try
            {
                if (guildId == 0 || pid == 0 || tarUid == 0)
                {
                    return;
                }
                // 1 adds a VIP and 0 removes one. Any other value is dropped silently.
                if (vip != 0 && vip != 1)
                {
                    return;
                }
                // Only a guild chairman or vice president passes, as set in
                // UpdateUserRoomRoleInfo. Everyone else gets a box and no request.
                if (!CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsGuildRoleCanOperateRoomMrg)
                {
                    MsgBox.Impl.ShowAsync(new MessageBoxOption
                    {
                        MsgText = "对不起，您没有操作权限",
                        CancelVisible = false
                    });
                    return;
                }
                var req = new ZENTERIX.EditGuildVipReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lGuildId = guildId;
                req.lTarUid = tarUid;
                req.iVip = vip;
                req.lPid = pid;
                req.sTarName = tarName;

                // TempObj carries the vip flag so the reply handler can tell add from remove.
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "guildui", "editGuildVip"),
                    ActOnCall = _onEditGuildVipAction,
                    TempObj = vip,
                    eReqMode = ReqMode.OnlyRequest
                };
                NetImpl.Req(tafReq);

                string str = $"Req Is Sended: tarUid={req.lTarUid}, guildId={guildId}";
                Logging.Impl.Info(str);
            }
            catch
            { };
        }

        /// <summary>
        /// 添加或删除公会贵宾的回调
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="i"></param>
        /// <param name="arg3"></param>
        /// <param name="param"></param>
        private void _onEditGuildVipAction(UniPacket packet, int i, int arg3, object param)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.EditGuildVipRsp>(packet);
                if (rsp == null)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(rsp.sDesc))
                {
                    MsgBox.Impl.ShowAsync(new MessageBoxOption
                    {
                        MsgText = rsp.sDesc,
                        OkContent = "我知道了",
                        CancelVisible = false
                    });
                }

                // TempObj holds the boxed vip flag. 1 reports the set event and anything else
                // reports the undo event. A null param throws here and the report is skipped, but
                // the description box has already been shown.
                ReportProxy.WelritoEvent(int.Parse((param.ToString())) == 1 ? "click/live room/set vip" : "click/live room/undo vip", "");
            }
            catch
            { }
        }

        /// <summary>
        /// 禁言用户或取消禁言用户
        /// </summary>
        /// <param name="ForbidUid"></param>
        /// <param name="Speak"></param>
        /// <param name="ForbidTime"></param>
        public void ReqMuteRoomUserAsync(long ForbidUid, string Speak, int ForbidTime, ZENTERIX.EMutedAction action, int ReasonType, string Reason)
        {
            try
            {
                var req = new ZENTERIX.MuteRoomUserReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lUid = ForbidUid;
                req.sText = Speak;
                req.lPresenterUid = CenterInfo.Instance.lRoomPid;
                req.lSubcid = CenterInfo.Instance.lRoomSid;
                req.iMutedTime = ForbidTime;
                req.iMutedAction = (int)action;
                req.iReasonType = ReasonType;
                req.sReason = Reason;

                // TempObj carries the target uid for the reply handler.
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "muteRoomUser"),
                    ActOnCall = OnReqMuteRoomUserAction,
                    TempObj = ForbidUid,
                    eReqMode = ReqMode.OnlyRequest
                };
                NetImpl.Req(tafReq);
                string logText = $"ReqMuteRoomUserAsync Send handlerUid={req.tId.lUid.ToString()},userId={req.lUid.ToString()},pid={req.lPresenterUid.ToString()}";
                Logging.Impl.Info(logText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 禁言用户或取消禁言用户的回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="i"></param>
        /// <param name="arg3"></param>
        /// <param name="param"></param>
        private void OnReqMuteRoomUserAction(UniPacket pack, int i, int arg3, object param)
        {
            try
            {
                if (pack == null || param == null)
                    return;

                // The target uid comes back as the boxed long placed in TempObj, and is parsed
                // from its string form.
                var ForbidUid = long.Parse(param.ToString());

                var rsp = WupHelper.PacketToResp<ZENTERIX.MuteRoomUserRsp>(pack);

                DispatcherHelper.InvokeOnUI(() =>
                {
                    // While the reported-message panel is open, the raw reply goes to
                    // MuteUserEvent subscribers instead of a message box. A null reply is passed
                    // on as null.
                    if (ShowRMsgList)
                    {
                        MuteUserEvent?.Invoke(rsp);
                    }
                    else
                    {
                        if (rsp == null)
                        {
                            _showMessage("操作失败, 请稍后重试！", BoxIconType.Error);
                        }
                        else
                        {
                            BoxIconType _iconType = rsp.iRetCode == 0 ? BoxIconType.Right : BoxIconType.Error;
                            _showMessage(rsp.sMsg, _iconType);
                        }
                    }

                    if (rsp != null && rsp.iRetCode == 0)
                    {
                        // Runs only on a success code. It marks every listed message from that
                        // sender, not just the one acted on.
                        UpdateRMessageListState(ForbidUid);
                    }
                });
                string logText = $"OnReqMuteRoomUserAction get iRetCode={rsp.iRetCode.ToString()},userId={ForbidUid.ToString()},msg={rsp.sMsg}";
                Logging.Impl.Info(logText);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 添加或删除房管请求
        /// </summary>
        /// <param name="AuditorUid"></param>
        /// <param name="action"></param>
        public void ReqAlterAuditorAsync(long AuditorUid, ZENTERIX.EAuditorAction action)
        {
            try
            {
                var req = new ZENTERIX.AlterAuditorReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lAuditorUid = AuditorUid;
                req.lPresenterUid = CenterInfo.Instance.lRoomPid;
                req.iAction = (int)action;
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "alterAuditor"),
                    ActOnCall = OnReqAlterAuditorAction,
                    eReqMode = ReqMode.OnlyRequest
                };

                NetImpl.Req(tafReq);
                string logText = $"ReqAlterAuditorAsync Send handlerUid={req.tId.lUid.ToString()},lAuditorUid={req.lAuditorUid.ToString()},pid={req.lPresenterUid.ToString()},action={req.iAction.ToString()}";
                Logging.Impl.Info(logText);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 添加或删除房管请求的回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="i"></param>
        /// <param name="arg3"></param>
        /// <param name="arg4"></param>
        private void OnReqAlterAuditorAction(UniPacket pack, int i, int arg3, object arg4)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.AlterAuditorRsp>(pack);

                // After any add or remove reply, successful or not, only the presenter refetches
                // the list. Other users drop their cached copy.
                if (CenterInfo.Instance.UserId(false).lUid == CenterInfo.Instance.lRoomPid)
                {
                    ReqGetAuditorListAsync();
                }
                else
                {
                    // The cache is dropped so it is not used until it is refetched.
                    AuditorList?.vAuditorItem?.Clear();
                }
                DispatcherHelper.InvokeOnUI(() =>
                {
                    if (rsp == null)
                    {
                        _showMessage("操作失败, 请稍后重试！", BoxIconType.Error);
                        return;
                    }
                    _showMessage(rsp.sMsg, rsp.iRetCode == 0 ? BoxIconType.Right : BoxIconType.Error);
                });
                string logText = $"OnReqAlterAuditorAction get iRetCode={rsp.iRetCode.ToString()},smsg={rsp.sMsg}";
                Logging.Impl.Info(logText);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取当前房间的房管列表请求
        /// </summary>
        private void ReqGetAuditorListAsync()
        {
            try
            {
                // Non-presenters with no guild position get an emptied cache instead of a request.
                if (CenterInfo.Instance.UserId(false).lUid != CenterInfo.Instance.lRoomPid && UserGuildRoleType == ZENTERIX.EGuildPos.EG_NULL)
                {
                    AuditorList?.vAuditorItem?.Clear();
                    return;
                }

                var req = new ZENTERIX.GetAuditorListReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lPresenterUid = CenterInfo.Instance.lRoomPid;
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getAuditorList"),
                    ActOnCall = _onReqGetAuditorListAction,
                    eReqMode = ReqMode.OnlyRequest
                };
                NetImpl.Req(tafReq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取当前房间的房管列表请求的回调
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="i"></param>
        /// <param name="arg3"></param>
        /// <param name="arg4"></param>
        private void _onReqGetAuditorListAction(UniPacket packet, int i, int arg3, object arg4)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.GetAuditorListRsp>(packet);
                // A reply that cannot be decoded keeps the previous list.
                if (rsp != null)
                {
                    AuditorList = rsp;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 更新被举报消息状态
        /// </summary>
        /// <param name="uid"></param>
        private void UpdateRMessageListState(long uid)
        {
            try
            {
                if (vRMessageList == null)
                {
                    return;
                }
                foreach (var item in vRMessageList)
                {
                    if (item.SenderUid == uid)
                    {
                        item.IsForbided = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取被举报弹幕
        /// </summary>
        private void ReqRMeesageList()
        {
            try
            {
                // Only room managers with a known live id may fetch reported messages.
                if (IsRoomMgr == false || CenterInfo.Instance.lRoomLiveId <= 0)
                {
                    return;
                }

                var req = new ZENTERIX.GetRMessageListReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.tScene = new ZENTERIX.RMessageScene();
                req.tScene.lLiveId = CenterInfo.Instance.lRoomLiveId;
                req.tScene.lPid = CenterInfo.Instance.lRoomPid;
                req.tScene.lTid = CenterInfo.Instance.lRoomTid;
                req.tScene.lSid = CenterInfo.Instance.lRoomSid;
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "mobileui", "getRMessageList"),
                    ActOnCall = OnReqGetRMeesageListAction
                };
                NetImpl.Req(tafReq);
                string logText = $"liveId={req.tScene.lLiveId}, PUid={req.tScene.lPid}, TId={req.tScene.lTid}, Sid={req.tScene.lSid}";
                Logging.Impl.Info(logText);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取被举报弹幕的回调
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnReqGetRMeesageListAction(UniPacket packet, int reqid, int ret, object obj)
        {
            try
            {
                if (packet == null)
                    return;
                var rsp = WupHelper.PacketToResp<ZENTERIX.GetRMessageListRsp>(packet);
                if (rsp == null || rsp.vReportedMessages == null)
                {
                    return;
                }
                ObservableCollection<RMessageModel> newList = new ObservableCollection<RMessageModel>();
                foreach (var item in rsp.vReportedMessages)
                {
                    if (null != item.tBase && null != item.tStat)
                    {
                        RMessageModel msgModel = new RMessageModel();
                        msgModel.SenderUid = item.tBase.lSenderUid;
                        msgModel.SenderNick = item.tBase.sSenderNick;
                        msgModel.sContent = item.tBase.sContent;
                        // For example, an iRCount of 3 gives "3人举报".
                        msgModel.ReportedCount = string.Format("{0}人举报", item.tStat.iRCount);
                        newList.Add(msgModel);
                        // The check runs after each add, so the list holds at most 30 entries.
                        // Entries lacking tBase or tStat are skipped and do not count toward the
                        // 30.
                        if (newList.Count >= 30)
                        {
                            break;
                        }
                    }
                }
                // The whole collection is replaced rather than edited in place. IsForbided marks
                // set on the previous list are therefore not carried over.
                vRMessageList = newList;

                string logText = string.Format("{0}", newList.Count);
                Logging.Impl.Info(logText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 举报用户的消息
        /// </summary>
        /// <param name="lUid"></param>
        /// <param name="sNick"></param>
        /// <param name="sContent"></param>
        public void ReqAgainst(long lUid, string sNick, string sContent)
        {
            try
            {
                // Non-positive sender uids are ignored. Nick and content are sent as given.
                if (lUid <= 0)
                {
                    return;
                }

                var cinfo = CenterInfo.Instance;
                ZENTERIX.ReportMessageReq req = new ZENTERIX.ReportMessageReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.tScene = new ZENTERIX.RMessageScene();
                req.tScene.lLiveId = cinfo.lRoomLiveId;
                req.tScene.lPid = cinfo.lRoomPid;
                req.tScene.lTid = cinfo.lRoomTid;
                req.tScene.lSid = cinfo.lRoomSid;
                req.tMessage = new ZENTERIX.RMessageBase();
                req.tMessage.lSenderUid = lUid;
                req.tMessage.sSenderNick = sNick;
                req.tMessage.sContent = sContent;
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "mobileui", "reportMessage"),
                    ActOnCall = OnReqAgainstAction,
                    eReqMode = ReqMode.OnlyRequest
                };
                NetImpl.Req(tafReq);
                string logText = $"ReqAgainst Send handlerUid={req.tId.lUid.ToString()},userId={req.tMessage.lSenderUid.ToString()},pid={req.tScene.lPid.ToString()},sContent={req.tMessage.sContent}";
                Logging.Impl.Info(logText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 举报用户消息的回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnReqAgainstAction(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.ReportMessageRsp>(pack);

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    // Only an iResult of 0 counts as success.
                    if (rsp == null || rsp.iResult != 0)
                    {
                        _showMessage("举报失败, 请稍后重试！", BoxIconType.Error);
                        return;
                    }
                    _showMessage("举报成功！房管会尽快处理。", BoxIconType.Right);
                });
                string logText = $"OnReqAgainstAction get result={rsp.iResult}";
                Logging.Impl.Info(logText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 请求用户身份
        /// </summary>
        private void ReqUserRoleType()
        {
            try
            {
                var req = new ZENTERIX.GetAuditorRoleReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lPresenterUid = CenterInfo.Instance.lRoomPid;
                req.lTid = CenterInfo.Instance.lRoomTid;
                req.lSubcid = CenterInfo.Instance.lRoomSid;
                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getAuditorRole"),
                    ActOnCall = OnGetUserRoleTypeFinish
                });

                string str = $"请求用户身份:lPid={req.lPresenterUid}，lUid={req.tId.lUid}, lSubcid={req.lSubcid}";
                Logging.Impl.Info(str);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 请求用户身份的回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnGetUserRoleTypeFinish(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }

                // This reply is decoded as an AuditorEnterLiveNotice, the same shape the
                // enter-live notice uses.
                var rsp = WupHelper.PacketToResp<ZENTERIX.AuditorEnterLiveNotice>(pack);
                if (rsp == null)
                {
                    return;
                }

                string str = $"请求用户身份:lUid={rsp.lUid}，lSubcid={rsp.lSubcid},UserType={rsp.iUserType}";
                Logging.Impl.Info(str);

                if (rsp.lUid != CenterInfo.Instance.UserId(false).lUid && rsp.lSubcid != CenterInfo.Instance.lRoomSid)
                {
                    return;
                }
                SendMsgSwitch = rsp.bSendMessagePopUp;
                SendMsgTip = rsp.sSendMessageTips;
                UserRoleType = (ZENTERIX.EAuditorUserType)rsp.iUserType;
                // Negative durations are clamped to 0. The value is in seconds: 600 becomes an
                // Interval of 600 * 1000 = 600000 ms further down.
                SendMsgForbidTime = rsp.iSendMessagePopUpAmtTime > 0 ? rsp.iSendMessagePopUpAmtTime : 0;
                // Any pending unban from an earlier role is cancelled before the new role is
                // applied. A stale timer would otherwise reset a fresh ban to normal user early.
                if (ForbidSpeakTimer.Enabled)
                {
                    ForbidSpeakTimer.Stop();
                }

                // Same order as the guild reply. Push the role into the shared object first, then
                // read bIsRoomManager back from it.
                UpdateUserRoomRoleInfo();
                IsRoomMgr = CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager;

                if (UserRoleType == ZENTERIX.EAuditorUserType.EAU_Ban && SendMsgForbidTime > 0)
                {
                    // For example, a SendMsgForbidTime of 600 gives 600000 ms.
                    ForbidSpeakTimer.Interval = SendMsgForbidTime * 1000;
                    ForbidSpeakTimer.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 请求用户的公会vip
        /// </summary>
        /// <param name="model"></param>
        internal void ReqUserGuildVip(GuildVipUserModel model)
        {
            //对方为贵宾则撤销，否则添加
            try
            {
                // GuildId is 0 until the viewer's guild card arrives, so no VIP lookup happens
                // before then.
                if (model == null || model.Uid == 0 || GuildId == 0)
                {
                    return;
                }
                var req = new ZENTERIX.GetGuildVipIdReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lUid = model.Uid;
                req.lGuildId = GuildId;

                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "guildui", "getGuildVipId"),
                    eReqMode = ReqMode.OnlyRequest,
                    TempObj = model,
                    ActOnCall = _reqUserGuildVipAction
                };
                NetImpl.Req(tafReq);

                string str = $"ReqUserGuildVip Is Sended: tarUid={model.Uid}, guildId={GuildId}";
                Logging.Impl.Info(str);

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 获取用户在房间中的身份
        /// </summary>
        /// <returns></returns>
        public int GetUserRole()
        {
            try
            {
                // A guild position takes precedence over being presenter or super manager. Return
                // codes are 1 for chairman, 2 for vice president, 3 for administrator, 4 for
                // presenter, 5 for super manager, and 0 otherwise or on any exception.
                switch (UserGuildRoleType)
                {
                    case ZENTERIX.EGuildPos.EG_Chairman:
                        return 1;
                    case ZENTERIX.EGuildPos.EG_VicePresident:
                        return 2;
                    case ZENTERIX.EGuildPos.EG_Administrator:
                        return 3;
                    default:
                        if (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserId(false).lUid)
                        {
                            return 4;
                        }
                        if (CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsSuperManager)
                        {
                            return 5;
                        }
                        break;
                }
            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// 请求用户公会vip的回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="i"></param>
        /// <param name="arg3"></param>
        /// <param name="param"></param>
        private void _reqUserGuildVipAction(UniPacket pack, int i, int arg3, object param)
        {
            try
            {
                if (pack == null || param == null)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.GetGuildVipIdRsp>(pack);
                GuildVipUserModel model = param as GuildVipUserModel;
                if (rsp == null || model == null)
                {
                    return;
                }

                // iVip 0 offers to add and 1 offers to revoke. Other values do nothing.
                if (rsp.tId.iVip == 0)//添加为贵宾
                {
                    AddGuildVipWnd(model);
                }
                else if (rsp.tId.iVip == 1)//撤销贵宾
                {
                    DelGuildVipWnd(model);
                }

                string str = $"ReqUserGuildVipActiong Is get: tarUid={model.Uid}, guildId={GuildId}";
                Logging.Impl.Info(str);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 显示添加公会贵宾的确认框
        /// </summary>
        /// <param name="model"></param>
        private void AddGuildVipWnd(GuildVipUserModel model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }
                MessageBoxOption option = new MessageBoxOption
                {
                    MsgText = $"您确定要将{model.userNick}添加为公会贵宾吗？"
                };
                option.act += (bool bRet) =>
                {
                    try
                    {
                        if (bRet)
                        {
                            // GuildId is read when the user confirms, not when the box opens, so a
                            // guild change in between is picked up.
                            ReqEditGuildVip(GuildId, CenterInfo.Instance.lRoomPid, model.Uid, model.userNick, 1);
                        }
                    }
                    catch
                    {
                    }
                };
                MsgBox.Impl.ShowAsync(option);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 显示撤销公会贵宾的确认框
        /// </summary>
        /// <param name="model"></param>
        private void DelGuildVipWnd(GuildVipUserModel model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }
                MessageBoxOption option = new MessageBoxOption
                {
                    MsgText = $"您确定要撤销{model.userNick}的贵宾身份吗？"
                };
                option.act += (bool bRet) =>
                {
                    // The order matters. The position and guild id are pushed into the shared role
                    // object first, and bIsRoomManager is read back from it afterwards.
                    // ReqAuditorList also checks the shared bIsGuildRoleCanOperateRoomMrg, so it
                    // must run only after UpdateUserRoomRoleInfo.
                    try
                    {
                        if (bRet)
                        {
                            // As with adding, GuildId is read at confirm time.
                            ReqEditGuildVip(GuildId, CenterInfo.Instance.lRoomPid, model.Uid, model.userNick, 0);
                        }
                    }
                    catch
                    {
                    }
                };
                MsgBox.Impl.ShowAsync(option);
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region 属性

        public bool IsRoomMgr
        {
            get
            {
                return this._isRoomMgr;
            }
            set
            {
                this.Set(nameof(IsRoomMgr), ref _isRoomMgr, value);
                // Losing manager rights also closes the reported-message panel, so a non-manager
                // never keeps it open.
                if (IsRoomMgr == false && ShowRMsgList == true)
                {
                    ShowRMsgList = false;
                }
            }
        }

        public bool ShowRMsgList
        {
            get
            {
                return _showRMsgList;
            }
            set
            {
                this.Set(nameof(ShowRMsgList), ref _showRMsgList, value);
            }
        }
        public string EmptyTipText
        {
            get
            {
                return _emptyTipText;
            }
            set
            {
                this.Set(nameof(EmptyTipText), ref _emptyTipText, value);
            }
        }

        public string UserForbidTipText
        {
            get
            {
                return _userForbidTipText;
            }
            set
            {
                this.Set(nameof(UserForbidTipText), ref _userForbidTipText, value);
            }
        }

        public bool ShowUserForbidTip
        {
            get
            {
                return _showUserForbidTip;
            }
            set
            {
                this.Set(nameof(ShowUserForbidTip), ref _showUserForbidTip, value);
            }
        }


        public bool NewMsgCome
        {
            get
            {
                return _newMsgCome;
            }
            set
            {
                this.Set(nameof(NewMsgCome), ref _newMsgCome, value);
            }
        }

        public ObservableCollection<RMessageModel> vRMessageList
        {
            get
            {
                return _vRMessageList;
            }
            set
            {
                this.Set(nameof(vRMessageList), ref _vRMessageList, value);
            }
        }
        public int CurVFansCount
        {
            get
            {
                return _curVFansCount;
            }
            set
            {
                this.Set(nameof(CurVFansCount), ref _curVFansCount, value);
            }
        }
        public int MaxVFansCount
        {
            get
            {
                return _maxVFansCount;
            }
            set
            {
                this.Set(nameof(MaxVFansCount), ref _maxVFansCount, value);
            }
        }
        #endregion

        #region 用户权限相关

        /// <summary>
        /// 请求用户的权限
        /// </summary>
        private void FetchUserRoomRole()
        {
            try
            {
                // These are three independent requests, and their replies can arrive in any order.
                // Each reply calls UpdateUserRoomRoleInfo itself, so the shared role object is
                // brought up to date by whichever reply comes last.
                ReqUserRoleType();
                ReqUserGuildRoleType();
                CheckUserIsInShowUidWhiteList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 更新用户权限信息
        /// </summary>
        /// <param name="bNotice">是否通知权限状态改变</param>
        private void UpdateUserRoomRoleInfo(bool bNotice = true)
        {
            try
            {
                var manager = CenterInfo.Instance.WatchRoomInfo.UserRoomRole;
                manager.UserRole = UserRoleType;
                manager.UserGuildRole = UserGuildRoleType;
                manager.GuildId = GuildId;

                // The viewer counts as presenter only when logged in and their own uid equals the
                // room pid.
                bool bIsAnchor = CenterInfo.Instance.UserInfo.bLogined && (CenterInfo.Instance.UserId(false).lUid == CenterInfo.Instance.lRoomPid);//主播
                manager.bIsNormalRoomManager = UserRoleType == ZENTERIX.EAuditorUserType.EAU_Auditor;//普通管理员
                manager.bIsSuperManager = UserRoleType == ZENTERIX.EAuditorUserType.EAU_Super;//超管
                manager.bIsGuildRoleEnableManager = (UserGuildRoleType == ZENTERIX.EGuildPos.EG_Chairman || UserGuildRoleType == ZENTERIX.EGuildPos.EG_VicePresident || UserGuildRoleType == ZENTERIX.EGuildPos.EG_Administrator);//公会管理身份
                // Any one of presenter, auditor, super manager or guild chairman, vice president
                // or administrator makes the viewer a room manager.
                manager.bIsRoomManager = bIsAnchor || manager.bIsNormalRoomManager || manager.bIsSuperManager || manager.bIsGuildRoleEnableManager;
                // This is narrower than bIsGuildRoleEnableManager. A guild administrator counts as
                // room manager but cannot edit guild VIPs or fetch the auditor list through this
                // flag.
                manager.bIsGuildRoleCanOperateRoomMrg = (UserGuildRoleType == ZENTERIX.EGuildPos.EG_Chairman || UserGuildRoleType == ZENTERIX.EGuildPos.EG_VicePresident);
                manager.bInShowUidWhiteList = bInShowUidWhiteList;
                // CleanUp passes false so that resetting on logout or room exit does not fire
                // ActUserRoleStateChange.
                if (bNotice)
                {
                    manager.ActUserRoleStateChange?.Invoke();
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// 判断用户是否在房管列表中
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public bool IsUserInAuditorList(long uid)
        {
            try
            {
                // A null or empty list means nobody is an auditor.
                if (AuditorList == null || AuditorList.vAuditorItem == null || AuditorList.vAuditorItem.Count == 0)
                {
                    return false;
                }
                foreach (var item in AuditorList.vAuditorItem)
                {
                    if (item.lUid == uid)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// 发言计时器时间到的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ForbidSpeakTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // AutoReset defaults to true, so the timer is stopped here to make it fire once
                // per ban.
                ForbidSpeakTimer.Stop();
                // This handler runs on a thread-pool thread. It only lifts a ban. If the role has
                // already changed to something else, it is left alone.
                if (UserRoleType == ZENTERIX.EAuditorUserType.EAU_Ban)
                {
                    UserRoleType = ZENTERIX.EAuditorUserType.EAU_NormalUser;
                    IsRoomMgr = false;
                    ShowRMsgList = false;
                }
            }
            catch
            { };
        }

        #endregion

        #region 业务逻辑
        /// <summary>
        /// 判断是否需要显示禁言的提示语
        /// </summary>
        private void CheckShowForbidTips()
        {
            try
            {
                if (CenterInfo.Instance.UserInfo.bLogined == false)
                {
                    return;
                }
                // Both a ban and a no-speak role show the tip. The server's text is used only when
                // its popup switch is on.
                if (UserRoleType == ZENTERIX.EAuditorUserType.EAU_Ban || UserRoleType == ZENTERIX.EAuditorUserType.EAU_NoSpeak)
                {
                    ShowUserForbidTip = true;
                    UserForbidTipText = SendMsgSwitch ? SendMsgTip : "你已被禁止发言！";
                    // Restarting the timer gives each blocked attempt the full 5 seconds before
                    // the tip hides.
                    if (ShowForbidTipTimer.Enabled)
                    {
                        ShowForbidTipTimer.Stop();
                    }
                    ShowForbidTipTimer.Start();
                }
            }
            catch
            { };
        }

        /// <summary>
        /// 显示禁言提示的计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowForbidTipTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                ShowForbidTipTimer.Stop();
                ShowUserForbidTip = false;
            }
            catch
            { }
        }

        /// <summary>
        /// 打开吐槽弹窗
        /// </summary>
        /// <param name="barrageTip"></param>
        private void DoShowBarrageAgainstWindow(BarrageTipNotice barrageTip)
        {
            try
            {
                if (barrageTip == null)
                {
                    return;
                }
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        bool bSuperOperate = false;
                        // Ordinary barrage uses role 1. A super barrage uses role 0, and the
                        // super-operate option follows the viewer's super-manager flag.
                        int currentUserRole = 1;
                        if (barrageTip.TipType == BarrageTipType.SUPER_BARRAGE)
                        {
                            currentUserRole = 0;
                            bSuperOperate = CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsSuperManager;
                        }
                        var window = new BarrageAgainstWindow();
                        window.Initialize(barrageTip.Uid, barrageTip.Nick, barrageTip.Content, currentUserRole, bSuperOperate);
                        window.Owner = Application.Current.MainWindow;
                        window.ShowDialog();
                    }
                    catch
                    {
                    }
                });
            }
            catch
            { }
        }

        #endregion

        #region 大Q业务逻辑

        /// <summary>
        /// 处理房管通知
        /// </summary>
        /// <param name="vData"></param>
        private void HandleAuditorRoleChangeNotice(List<byte> vData)
        {
            try
            {
                JceInputStream input = new JceInputStream(vData.ToArray());
                ZENTERIX.AuditorRoleChangeNotice notice = new ZENTERIX.AuditorRoleChangeNotice();
                notice.ReadFrom(input);


                string str = $"用户身份变更:lUid={notice.lUid}，lSubcid={notice.lSubcid},UserType={notice.iNewUserType}";
                Logging.Impl.Info(str);

                // The notice is applied only when it is about this user in this sub-channel. The
                // steps mirror OnGetUserRoleTypeFinish.
                if (notice.lUid == CenterInfo.Instance.UserId(false).lUid && notice.lSubcid == CenterInfo.Instance.lRoomSid)
                {
                    UserRoleType = (ZENTERIX.EAuditorUserType)notice.iNewUserType;
                    SendMsgSwitch = notice.bSendMessagePopUp;
                    SendMsgTip = notice.sSendMessageTips;
                    // Negative durations are clamped to 0.
                    SendMsgForbidTime = notice.iSendMessagePopUpAmtTime > 0 ? notice.iSendMessagePopUpAmtTime : 0;
                    if (ForbidSpeakTimer.Enabled)
                    {
                        ForbidSpeakTimer.Stop();
                    }

                    UpdateUserRoomRoleInfo();

                    IsRoomMgr = CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager;

                    if (UserRoleType == ZENTERIX.EAuditorUserType.EAU_Ban && SendMsgForbidTime > 0)
                    {
                        // Seconds to milliseconds, as in OnGetUserRoleTypeFinish.
                        ForbidSpeakTimer.Interval = SendMsgForbidTime * 1000;
                        ForbidSpeakTimer.Start();
                    }
                }
                // The popup and the auditor list refresh below run for every notice, not only ones
                // about this user.
                if (notice.bPopUp == true)
                {
                    CenterInfo.Instance.WatchRoomInfo.UserRoomRole.ActRoomMgrNotice?.Invoke(notice.sSystemTips);
                }
                ReqAuditorList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 收到被举报消息的通知
        /// </summary>
        /// <param name="vData"></param>
        private void HandleRMessageNotice(List<byte> vData)
        {
            try
            {
                // The payload is not decoded. The flag is only raised while a live id is known,
                // and it changes the empty-list wording the next time the panel opens.
                if (CenterInfo.Instance.lRoomLiveId != 0)
                {
                    NewMsgCome = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 处理公会管理员或副会长或会长局变更通知
        /// </summary>
        /// <param name="vData"></param>
        private void HandleGuildManagerChangeNotice(List<byte> vData)
        {
            try
            {
                JceInputStream input = new JceInputStream(vData.ToArray());
                ZENTERIX.GuildPosNotice notice = new ZENTERIX.GuildPosNotice();
                notice.ReadFrom(input);

                // Notices about other users, or with a non-positive uid, are ignored. Only the
                // position changes here; GuildId is left as it was.
                if (notice.lUid != CenterInfo.Instance.UserId(false).lUid || notice.lUid <= 0)
                {
                    return;
                }

                UserGuildRoleType = (ZENTERIX.EGuildPos)notice.iNewPos;

                UpdateUserRoomRoleInfo();

                IsRoomMgr = CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsRoomManager;
            }
            catch
            {
            }
        }


        #endregion

        #region 私有成员


        /// <summary>
        /// 显示警告弹窗
        /// </summary>
        /// <param name="msg">消息</param>
        /// <param name="iconType">图标类型</param>
        private void _showMessage(string msg, BoxIconType iconType)
        {
            try
            {
                MsgBox.Impl.ShowAsync(new MessageBoxOption
                {
                    MsgText = msg,
                    CancelVisible = false,
                    IconType = iconType
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 获取房管列表
        /// </summary>
        private void ReqAuditorList()
        {
            try
            {
                var cinfo = CenterInfo.Instance;
                // Only the presenter, or a guild chairman or vice president, gets the auditor
                // list. Everyone else has the cached list emptied, so IsUserInAuditorList returns
                // false for them. This reads the shared flag, so call it after
                // UpdateUserRoomRoleInfo.
                if (cinfo.UserId(false).lUid != cinfo.lRoomPid && cinfo.WatchRoomInfo.UserRoomRole.bIsGuildRoleCanOperateRoomMrg == false)
                {
                    AuditorList?.vAuditorItem?.Clear();
                    return;
                }

                var req = new ZENTERIX.GetAuditorListReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lPresenterUid = CenterInfo.Instance.lRoomPid;
                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getAuditorList"),
                    ActOnCall = OnGetAuditorListFinish
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取房管列表的回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnGetAuditorListFinish(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetAuditorListRsp>(pack);
                // A reply that cannot be decoded keeps the previous list.
                if (rsp != null)
                {
                    AuditorList = rsp;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 检查是否在显示ID的白名单中
        /// </summary>
        private void CheckUserIsInShowUidWhiteList()
        {
            try
            {
                var req = new CheckNameValidReq();
                req.tUserId = CenterInfo.Instance.UserId(false);
                // The name checked is the viewer's uid in decimal form.
                req.sName = req.tUserId.lUid.ToString();
                req.sType = "huyaid_uid_list";
                // TempObj records which uid asked, so the reply handler can drop a reply meant for
                // an account that has since logged out.
                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "huyauserui", "checkNameValid"),
                    TempObj = req.tUserId.lUid,
                    ActOnCall = OnCheckUserIsInShowUidWhiteListFinish
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// 检查是否在显示ID的白名单中的回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnCheckUserIsInShowUidWhiteListFinish(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                if (pack == null || obj == null || CenterInfo.Instance.UserInfo.bLogined == false)
                {
                    return;
                }

                // The cast unboxes the long placed in TempObj. Replies for a different uid than
                // the current one are discarded.
                if ((long)obj != CenterInfo.Instance.UserId(false).lUid)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<CheckNameValidRsp>(pack);
                if (rsp == null)
                {
                    return;
                }

                // An iCode of 0 means the viewer is on the list.
                bInShowUidWhiteList = rsp.iCode == 0;
                UpdateUserRoomRoleInfo();
                string str = $"显示Huya号白名单：{bInShowUidWhiteList}";
                Logging.Impl.Info(str);
            }
            catch
            {
            }
        }

        #endregion

        #region 命令

        /// <summary>
        /// 显示被举报弹幕命令
        /// </summary>
        public DelegateCommand ShowForidCmd
        {
            get
            {
                // Each read of this property builds a new command object.
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Opening the panel while it is already shown does nothing and does not
                        // refetch.
                        if (ShowRMsgList)
                        {
                            return;
                        }
                        // EmptyTipText must be chosen before NewMsgCome is cleared. If a report
                        // notice came in since the last look, an empty list is worded as already
                        // handled by other auditors.
                        EmptyTipText = NewMsgCome ? "被举报弹幕其他房管已经处理完毕" : "暂无被举报弹幕";
                        ReqRMeesageList();
                        NewMsgCome = false;
                        ShowRMsgList = true;

                    }
                    catch
                    {
                    }
                });

            }
        }

        /// <summary>
        /// 关闭被举报弹幕命令
        /// </summary>
        public DelegateCommand CloseForidCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        ShowRMsgList = false;
                    }
                    catch
                    {
                    }
                });
            }
        }
        /// <summary>
        /// 刷新被举报弹幕命令
        /// </summary>
        public DelegateCommand RefreshForidCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        EmptyTipText = NewMsgCome ? "被举报弹幕其他房管已经处理完毕" : "暂无被举报弹幕";
                        ReqRMeesageList();
                        NewMsgCome = false;
                    }
                    catch
                    {
                    }
                });
            }
        }

        #endregion

        #region 优先过滤关键字

        public ObservableCollection<FilterItem> vFilter
        {
            get
            {
                return _vFilter;
            }
            set
            {
                this.Set(nameof(vFilter), ref _vFilter, value);
            }
        }
        public Action<bool> ActSetBulletScreenFilterWndInputFieldEnable { get; set; }

        /// <summary>
        /// 获取用户优先过滤的弹幕关键字
        /// </summary>
        public void FetchUserBulletScreenFilterKeyword()
        {
            try
            {

                var req = new SettingFetchReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.vKeys = new List<string>();
                req.vKeys.Add("blockwords");
                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getUserSetting"),
                    ActOnCall = OnGetBulletScreenFilterKeywordFinish
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取用户优先过滤的弹幕关键字的回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnGetBulletScreenFilterKeywordFinish(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<SettingFetchRsp>(pack);
                if (rsp == null)
                {
                    return;
                }
                // If the reply has no items, the current filters and the input field state are
                // left unchanged.
                if (rsp != null && rsp.vItems != null && rsp.vItems.Count > 0)
                {
                    // Only the first returned setting item is read.
                    string keyword = rsp.vItems[0].sValue;
                    ObservableCollection<FilterItem> rsList = new ObservableCollection<FilterItem>();
                    List<string> keywordsList = new List<string>();
                    if (keyword.Length > 0)
                    {
                        string[] arr = keyword.Split('\u0001');
                        foreach (var each in arr)
                        {
                            if (each.Length > 0)
                            {
                                keywordsList.Add(each);
                                rsList.Add(new FilterItem { sItem = each });
                            }
                        }
                    }
                    vFilter = rsList;
                    // The input field stays enabled only while fewer than 5 keywords are stored.
                    ActSetBulletScreenFilterWndInputFieldEnable?.Invoke(vFilter.Count < 5);
                    CenterInfo.Instance.WatchRoomInfo.BulletScreenFilterKeywords.SetBulletScreenFilterKeywords(keywordsList);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 更新用户优先过滤的弹幕关键字
        /// </summary>
        public void UpdateUserFilterBulletScreenKeyword()
        {
            // Unlike the other methods, this one has no catch, so exceptions reach the caller. A
            // FilterItem with a null sItem throws here.
            var req = new ZENTERIX.SettingSetupReq();
            req.tId = CenterInfo.Instance.UserId(false);
            List<string> lst = new List<string>();
            string keyword = "";
            foreach (var each in vFilter)
            {
                if (each.sItem.Length > 0)
                {
                    if (keyword.Length > 0)
                    {
                        keyword += "\u0001";
                    }
                    keyword += each.sItem;
                    lst.Add(each.sItem);
                }
            }
            req.vItems = new List<ZENTERIX.UserSettingItem>();
            req.vItems.Add(new ZENTERIX.UserSettingItem { sKey = "blockwords", sValue = keyword });
            // No reply handler is attached. The local keyword list below is applied whatever the
            // server answers.
            NetImpl.Req(new TafReq()
            {
                Pack = WupHelper.MakeupPacket(req, "liveui", "setUserSetting")
            });
            CenterInfo.Instance.WatchRoomInfo.BulletScreenFilterKeywords.SetBulletScreenFilterKeywords(lst);
        }
        #endregion

        #region 发言徽章设置

        /// <summary>
        /// 用户徽章等级
        /// </summary>
        public int iBadgeLevel
        {
            get
            {
                return _iBadgeLevel;
            }
            set
            {
                this.Set(nameof(iBadgeLevel), ref _iBadgeLevel, value);
            }
        }

        /// <summary>
        /// 检查用户是否需要更新发言设置
        /// </summary>
        public void CheckBulletScreenSetting()
        {
            try
            {
                localBadgeInfo = CenterInfo.Instance.WatchRoomInfo.GetLocalBadgeInfo();
                iBadgeLevel = localBadgeInfo.iBadgeLevel;
                // Selector and colour are reset to defaults only when the worn badge changes, so a
                // choice survives repeated checks on the same badge.
                if (lLastBadgeId != localBadgeInfo.lCurBadgeId)
                {
                    lLastBadgeId = localBadgeInfo.lCurBadgeId;
                    iSelectorId = 0;
                    // This default matches the field initializer and CleanUp. Keep all three in
                    // step.
                    iBulletScreenColor = 16777215;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 更新发言设置的界面
        /// </summary>
        public void UpdateBulletScreenSetting()
        {
            try
            {
                // Three cases. If the presenter has no fan badge, every tip says so. If the user
                // wears a badge but is level 0 for this presenter, every tip asks for this
                // presenter's badge. Otherwise each tip names its unlock level: 4, 6, 8, 10, 14
                // and 18, then an exclusive seventh tip.
                if (localBadgeInfo.bOpenFansBadge == false)//主播未开启粉丝徽章
                {
                    sTips7 = sTips6 = sTips5 = sTips4 = sTips3 = sTips2 = sTips1 = "主播暂未开通粉丝徽章";
                }
                else if (localBadgeInfo.bHaveBadgeOfAnchor && localBadgeInfo.iBadgeLevel == 0) //佩戴其他主播的徽章
                {
                    sTips7 = sTips6 = sTips5 = sTips4 = sTips3 = sTips2 = sTips1 = $"请佩戴【{localBadgeInfo.sBadgeName}】徽章";
                }
                else
                {
                    sTips1 = $"4级【{localBadgeInfo.sBadgeName}】徽章解锁";
                    sTips2 = $"6级【{localBadgeInfo.sBadgeName}】徽章解锁";
                    sTips3 = $"8级【{localBadgeInfo.sBadgeName}】徽章解锁";
                    sTips4 = $"10级【{localBadgeInfo.sBadgeName}】徽章解锁";
                    sTips5 = $"14级【{localBadgeInfo.sBadgeName}】徽章解锁";
                    sTips6 = $"18级【{localBadgeInfo.sBadgeName}】徽章解锁";
                    // The super-fan wording is used when either the presenter has opened super-fan
                    // badges or the user already is a super fan.
                    sTips7 = $"{(localBadgeInfo.bAnchorOpenSuperFansBadge || localBadgeInfo.bIsSuperFan ? "超粉专属" : "钻粉专属")}";
                }
            }
            catch
            {
            }
        }

        public string sTips1 { get => _sTips1; set => this.Set(nameof(sTips1), ref _sTips1, value); }
        public string sTips2 { get => _sTips2; set => this.Set(nameof(sTips2), ref _sTips2, value); }
        public string sTips3 { get => _sTips3; set => this.Set(nameof(sTips3), ref _sTips3, value); }
        public string sTips4 { get => _sTips4; set => this.Set(nameof(sTips4), ref _sTips4, value); }
        public string sTips5 { get => _sTips5; set => this.Set(nameof(sTips5), ref _sTips5, value); }
        public string sTips6 { get => _sTips6; set => this.Set(nameof(sTips6), ref _sTips6, value); }
        public string sTips7 { get => _sTips7; set => this.Set(nameof(sTips7), ref _sTips7, value); }
        #endregion

        #region 业务通知

        #region 页面通知

        public void HandleEnterRoom(bool bEnter)
        {
            try
            {
                // When logged out, both entering and leaving are ignored. Logout has already run
                // CleanUp through OnLoginStateChange.
                if (CenterInfo.Instance.UserInfo.bLogined)
                {
                    if (bEnter)
                    {
                        DoOnUserLoginSuccess();
                    }
                    else
                    {
                        CleanUp();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 用户登录成功的处理
        /// </summary>
        private void DoOnUserLoginSuccess()
        {
            try
            {
                FetchUserRoomRole();
            }
            catch
            {
            }
        }

        #endregion

        #region 登录通知

        /// <summary>
        /// 登录态改变的处理
        /// </summary>
        /// <param name="param"></param>
        private void OnLoginStateChange(LoginContext param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }
                if (param.bLogined)
                {
                    DoOnUserLoginSuccess();
                }
                else
                {
                    // Filter keywords are cleared only on logout, before the rest of the session
                    // state is reset.
                    CenterInfo.Instance.WatchRoomInfo.BulletScreenFilterKeywords.SetBulletScreenFilterKeywords(null);
                    CleanUp();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 废弃上一个会话的内容
        /// </summary>
        private void CleanUp()
        {
            try
            {
                iBulletScreenColor = 16777215;
                iSelectorId = 0;
                lLastBadgeId = 0;
                UserRoleType = ZENTERIX.EAuditorUserType.EAU_NormalUser;
                UserGuildRoleType = ZENTERIX.EGuildPos.EG_NULL;
                GuildId = 0;
                SendMsgSwitch = false;
                SendMsgTip = "";
                IsRoomMgr = false;
                ShowRMsgList = false;
                SendMsgForbidTime = 0;
                bInShowUidWhiteList = false;
                NewMsgCome = false;
                // Stopping the timer keeps a pending unban from firing after the session has been
                // reset.
                if (ForbidSpeakTimer.Enabled)
                {
                    ForbidSpeakTimer.Stop();
                }
                if (AuditorList != null && AuditorList.vAuditorItem != null)
                {
                    AuditorList.vAuditorItem.Clear();
                }
                // State is pushed to the shared role object without firing the change callback.
                UpdateUserRoomRoleInfo(false);

            }
            catch
            {
            }
        }

        #endregion

        #endregion
    }
}
