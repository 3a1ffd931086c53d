/*
 * Holds a lazily created singleton that turns bus messages into recharge windows. InitMsgBus must
 * run first so that BusImpl forwards messages to OnBusRecvMsg. OnBusRecvMsg tracks login state,
 * dispatches ShowRecharge by iMode and sends ShowBuyMeme to the meme window. The recharge, noble,
 * guard, meme and mount windows each live in their own field: opening one closes any earlier
 * window of that kind, and its Closed handler clears the field. Windows are built through
 * InvokeOnUIAsync and shown modally over FXService's top window.
 */
using Zenterix.Recharge.Module.Gold;
using Zenterix.Recharge.Module.Guard;
using Zenterix.Recharge.Module.Noble;
using Zenterix.Recharge.Module.SuperFans;
using Zenterix.Recharge.Module.Ui;
using Zenterix.ReCharge.Module.DiyMounts;
using Zenterix.ReCharge.Module.MemeAuth;
using ZENTERIX;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using static BelvaTra.UI.Helper;
using VelreNex.WelriVo;
using System;
using System.Windows;
using Wup;
using Wup.Jce;

namespace Zenterix.ReCharge.ViewModel
{
    //充值视图模型类
    class RechargeViewModel : ViewModelBase
    {
        //单例
        private static readonly Lazy<RechargeViewModel> lazeVM = new Lazy<RechargeViewModel>(() => new RechargeViewModel());
        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe creation, so the first access from any thread
        /// builds the single instance.
        /// </summary>
        internal static RechargeViewModel Instance { get => lazeVM.Value; }

        /// <summary>
        /// Created together with the view model but not registered on the bus until InitMsgBus
        /// runs.
        /// </summary>
        internal MsgBusImpl BusImpl { get; set; } = new MsgBusImpl();              //接收Bus消息

        RechargeWnd _rechargeWnd = null;
        NobleWnd _noblewnd = null;
        GuardWnd _guardwnd = null;
        BuyMemeWnd _memeWnd = null;
        MountCenterWnd _diyMountWnd = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RechargeViewModel()
            : base()
        {

        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~RechargeViewModel()
        {

        }

        //是否在测试环境
        public bool IsInTestEnvironment()
        {
            // This is the same FXService dev flag that BuyMemeWnd passes to BuyMemeUrl, so every
            // window picks its host from one switch.
            return FXService.Instance.bDevEnv;
        }

        //注册Bus
        public void InitMsgBus()
        {
            // The callback is set before registering because BusRecv uses ?.Invoke; a message
            // delivered while the callback is null would be dropped.
            BusImpl.InvokeBusRecv = OnBusRecvMsg;        //接收bus消息
            BusImpl.RegiserMsg();
        }

        #region 充值业务

        /// <summary>
        /// Kept current from LoginStateChangeNotcie messages; OnCallShowRecharge checks FXService's
        /// bLogined, not this flag.
        /// </summary>
        public bool IsLogin { get; set; }

        /// <summary>
        /// The recharge, guard and noble windows read this to choose the IE engine over the web
        /// view.
        /// </summary>
        public bool bIEPriority { get; set; }

        /// <summary>
        /// 登录状态
        /// </summary>
        /// <param name="bIsLogin"></param>
        private void LoginStatusHandle(bool bIsLogin)
        {
            if (bIsLogin)
            {
                OnLoginSuccessEvent();
            }
            else
            {
                OnLoginOutEvent();
            }
        }

        //登录
        private void OnLoginSuccessEvent()
        {
            IsLogin = true;
        }

        //登出
        private void OnLoginOutEvent()
        {
            IsLogin = false;
        }

        //取得主界面
        private Window GetOwnWindow()
        {
            return FXService.Instance.GetTopWnd();
        }

        //bus消息通知
        private void OnBusRecvMsg(JceStruct jce, IMsgBus bus)
        {
            //登录状态改变
            try
            {
                // Matches on the full type-name string of the incoming message against each
                // registered type.
                if (jce.GetType().ToString() == typeof(LoginStateChangeNotcie).ToString())
                {
                    LoginStateChangeNotcie obj = WupHelper.JceToResp<LoginStateChangeNotcie>(jce);
                    LoginStatusHandle(obj.bLogined);
                }
                //通知弹出充值浮层
                if (jce.GetType().ToString() == typeof(ShowRecharge).ToString())
                {
                    ShowRecharge obj = WupHelper.JceToResp<ShowRecharge>(jce);
                    // A null conversion ends handling without opening any window.
                    if (obj == null)
                        return;
                    OnCallShowRecharge(obj);
                }
                //通知购买表情包
                else if (jce.GetType().ToString() == typeof(ShowBuyMeme).ToString())
                {
                    ShowBuyMeme obj = WupHelper.JceToResp<ShowBuyMeme>(jce);
                    ShowBuyMemeWnd(obj.lPid, obj.lPackageId);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// When the user is not logged in, this opens the login prompt and drops the request;
        /// nothing here replays it after login.
        /// </summary>
        private void OnCallShowRecharge(ShowRecharge recharge)
        {
            try
            {
                //未登录
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                LogHelper.LogInfo("Call ReCharge: " + string.Format("ReChargeMode={0}, ReChargeType={1}, ", recharge.iMode, recharge.iType)
                    + string.Format("Pid={0}, GameId={1}", recharge.lPid, recharge.iGameId));

                // iMode selects 1 recharge, 2 noble, 3 guard, 4 super fans, 5 super fans reminder
                // and 6 DIY mount; any other value does nothing. iType is used only by mode 1.
                switch (recharge.iMode)
                {
                    case 1: //充值
                        InvokeOnUIAsync(() =>
                        {
                            // Closing the earlier window runs its Closed handler, which also
                            // clears the field, before a new window is assigned.
                            if (_rechargeWnd != null)
                            {
                                _rechargeWnd.Close();
                                _rechargeWnd = null;
                            }

                            _rechargeWnd = new RechargeWnd(recharge.lPid, recharge.iGameId);
                            // Set before ShowDialog because RechargeWnd reads the type when it
                            // loads.
                            _rechargeWnd.RechargeWndType = recharge.iType;
                            _rechargeWnd.Owner = GetOwnWindow();
                            _rechargeWnd.Closed += (object s, EventArgs e) =>
                            {
                                try
                                {
                                    _rechargeWnd = null;
                                }
                                catch
                                {

                                }
                            };

                            // ShowDialog keeps this UI callback waiting until the window closes.
                            _rechargeWnd.ShowDialog();
                        });
                        break;

                    case 2: //开通贵族
                        InvokeOnUIAsync(() =>
                        {
                            if (_noblewnd != null)
                            {
                                _noblewnd.Close();
                                _noblewnd = null;
                            }

                            _noblewnd = new NobleWnd(recharge.lPid, recharge.iGameId);
                            _noblewnd.Owner = GetOwnWindow();
                            _noblewnd.Closed += (object s, EventArgs e) =>
                            {
                                try
                                {
                                    _noblewnd = null;
                                }
                                catch
                                {

                                }
                            };
                            _noblewnd.ShowDialog();
                        });
                        break;

                    case 3: //开通守护
                        showGuardWnd(recharge.lPid, recharge.iGameId);
                        break;

                    case 4:     // 开通粉丝帮
                        ShowOpenSuperFansWnd(recharge.lPid, recharge.iGameId);
                        break;
                    case 5: //提醒开通粉丝帮
                        ShowOpenSuperFansBeforeWnd(recharge.lPid, recharge.iGameId);
                        break;
                    case 6: // DIY坐骑
                        ShowMountCenterWnd(recharge.lPid);
                        break;
                    default:
                        break;
                }
            }
            catch(Exception ex)
            {
                
            }
        }

        // 提醒开通超级粉丝帮
        public void ShowOpenSuperFansWndByMsg(long pId, int gameId)
        {
            try
            {
                // Builds a mode-4 ShowRecharge, the same shape OnCallShowRecharge dispatches to
                // ShowOpenSuperFansWnd, and posts it on the bus instead of opening the window
                // directly.
                ShowRecharge recharge = new ShowRecharge { iMode = 4, lPid = pId, iGameId = gameId };
                BusImpl.PostMsg(recharge);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Asks the server, through GetOneUserGuardian, whether the current user guards lPid, then
        /// opens the guard window from the reply callback on the UI thread. The window opens only
        /// after a reply callback arrives.
        /// </summary>
        private void showGuardWnd(long lPid, int iGameId)
        {
            try
            {
                GetOneUserGuardianReq request = new GetOneUserGuardianReq();
                request.tUid = FXService.Instance.UserId(false);
                request.lPid = lPid;

                TafReq packet = new TafReq();
                packet.reqPack = WupHelper.MakeupPacket<GetOneUserGuardianReq>(request, "liveui", "GetOneUserGuardian");
                packet.OnCallRsp = (objRsp) => {
                    try
                    {
                        bool IsGuard = false;
                        // A missing response pack or null conversion leaves IsGuard false, so the
                        // page opens with the NORMAL type.
                        if(objRsp.rspPack != null)
                        {
                            GuardPresenterInfo guardPresenterInfo = WupHelper.PacketToResp<GuardPresenterInfo>(objRsp.rspPack);
                            if(guardPresenterInfo != null)
                            {
                                IsGuard = guardPresenterInfo.iLevel > 0;
                            }
                        }
                        InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                if (_guardwnd != null)
                                {
                                    _guardwnd.Close();
                                    _guardwnd = null;
                                }
                                // For example, iLevel 3 gives GuardType.HIGH, while 0 or no data
                                // gives GuardType.NORMAL.
                                int type = IsGuard ? (int)GuardType.HIGH : (int)GuardType.NORMAL;
                                _guardwnd = new GuardWnd();
                                // lPid serves as both the user id and the channel id; this must
                                // run before ShowDialog because GuardWnd builds its link on
                                // Loaded.
                                _guardwnd.InitGuildWnd(lPid, type, lPid, iGameId);
                                _guardwnd.Owner = FXService.Instance.GetTopWnd();
                                _guardwnd.Closed += (object s, EventArgs e) =>
                                {
                                    try
                                    {
                                        _guardwnd = null;
                                    }
                                    catch
                                    {

                                    }
                                };

                                _guardwnd.ShowDialog();
                            }
                            catch
                            {

                            }
                        });
                    }
                    catch
                    {

                    }
                };
                NetService.Instance.Req(packet);
            }
            catch(Exception ex)
            {

            }
        }

        // 显示开通超级粉丝帮提示窗口
        private void ShowOpenSuperFansBeforeWnd(long lPid, int iGameId) 
        {
            try
            {
                InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // The reminder window is not kept in a field, so each request opens its
                        // own window; Init runs before ShowDialog.
                        OpenSuperFansBeforeWnd openWnd = new OpenSuperFansBeforeWnd();
                        openWnd.Owner = FXService.Instance.GetTopWnd();
                        openWnd.Init(lPid, iGameId);
                        openWnd.ShowDialog();
                    }
                    catch
                    {

                    }
                });
            }
            catch
            {

            }
        }

        // 显示开通超级粉丝帮
        private void ShowOpenSuperFansWnd(long lPid, int iGameId)
        {
            try
            {
                InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Also untracked, unlike the recharge, noble, guard, meme and mount
                        // windows; GetOwnWindow returns the same FXService top window.
                        OpenSuperFansWnd openWnd = new OpenSuperFansWnd();
                        openWnd.Owner = GetOwnWindow();
                        openWnd.Initialize(lPid, iGameId);
                        openWnd.ShowDialog();
                    }
                    catch
                    {

                    }
                });
            }
            catch
            {

            }
        }

        //购买表情包
        private void ShowBuyMemeWnd(long lPid, long lPackageId)
        {
            try
            {
                InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (_memeWnd != null)
                        {
                            _memeWnd.Close();
                            _memeWnd = null;
                        }

                        // BuyMemeWnd takes its ids as strings, so both long values are converted
                        // here.
                        _memeWnd = new BuyMemeWnd(lPid.ToString(), lPackageId.ToString());
                        _memeWnd.Owner = FXService.Instance.GetTopWnd();
                        _memeWnd.Closed += (object s, EventArgs e) =>
                        {
                            try
                            {
                                _memeWnd = null;
                            }
                            catch
                            {

                            }
                        };
                        _memeWnd.ShowDialog();
                    }
                    catch
                    {

                    }
                });
            }
            catch
            {

            }
        }

        //显示坐骑购买窗口
        private void ShowMountCenterWnd(long pid)
        {
            try
            {
				InvokeOnUIAsync(() =>
                {
                    if (_diyMountWnd != null)
                    {
                        _diyMountWnd.Close();
                        _diyMountWnd = null;
                    }

                    // Only the pid is passed on; the game id from the ShowRecharge message is not
                    // used for mounts.
                    _diyMountWnd = new MountCenterWnd(pid);
					_diyMountWnd.Owner = GetOwnWindow();
                    _diyMountWnd.Closed += (object s, EventArgs e) =>
                    {
                        try
                        {
                            _diyMountWnd = null;
                        }
                        catch
                        {

                        }
                    };
                    _diyMountWnd.ShowDialog();
                });
            }
            catch
            {

            }
        }

        #endregion
    }
}
