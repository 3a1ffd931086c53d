/*
 * Singleton view model behind two guru windows: a modal order-payment dialog and a modeless list
 * of the gurus on mic. InitAction subscribes two bus handlers. A placing-order command triggers a
 * user-profile request, and its reply is merged with the command's channel and skill data into a
 * GuruInfo that goes to ShowOrderPayWindow. A show-list command runs _reqGuruInfo, which chains a
 * seat-user query into a room master-profile request, rebuilds vGuruInfos on the UI thread, makes
 * the first entry current and shows the list window. CurrentGuruInfo and vGuruInfos hold the
 * shared state, and InitAction has to run before either command can reach these handlers.
 */
extern alias order;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYou.RoomOrderModule.Viwer;
using Zenterix.MessageBus.CmdIM;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdWin;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.Login;
using System;
using System.Windows;
using System.Collections.ObjectModel;
using Wup;
using ZENTERIX;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CMD.CmdJiaoYou;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.MessageBus.CmdNet;
using Zenterix.JiaoYouOrder.ViewModel;
using Zenterix.MessageBus.CmdReport;
using System.Collections.Generic;
using ACOrderSource = order::ZENTERIX.ACOrderSource;
using AccompanyMasterProfile = order::ZENTERIX.AccompanyMasterProfile;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdLogin = Zenterix.MessageBus.CmdLogin;
using CmdJiaoYou = Zenterix.MessageBus.CMD.CmdJiaoYou;
using CmdJiaoYouOrder = Zenterix.MessageBus.CmdJiaoYouOrder;
using GuruSkillInfo = Zenterix.JiaoYou.RoomOrderModule.Module.GuruSkillInfo;
using MasterProfileInRoomReq = order::ZENTERIX.MasterProfileInRoomReq;
using MasterProfileInRoomRsp = order::ZENTERIX.MasterProfileInRoomRsp;
using AccompanyMasterSkillDetail = order::ZENTERIX.AccompanyMasterSkillDetail;

namespace Zenterix.JiaoYou.RoomOrderModule.ViewModel
{
  /// <summary>
  /// Both windows are tracked in fields so that repeated calls reuse or skip them instead of
  /// opening duplicates.
  /// </summary>
  public  class GuruInfosManagerVM : ViewModelBase
    {
        //加载登录相关
        private LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
        /// <summary>
        /// Non-null only while the order dialog is open. ShowOrderPayWindow returns early while it
        /// is set, and it is cleared after ShowDialog returns or by CloseOrderPayWindow.
        /// </summary>
        private GuruOrderPayWindow _orderPayWindow = null;  //创建下单弹窗(私聊、上麦）
        /// <summary>
        /// Created on first use and then kept, because CloseGuruInfoWindow only hides it, so later
        /// shows reuse the same instance.
        /// </summary>
        private GuruInfoWindow _guruInfoWindow = null;      //创建大神列表礼物窗口
        private GuruInfo _currentGuruInfo = null;

        /// <summary>
        /// Starts Collapsed and becomes Visible once a load or assignment finds no gurus.
        /// </summary>
        private Visibility _bShowNoMasterOnMaixu = System.Windows.Visibility.Collapsed;//上麦大神展示无麦上；
        public Visibility bShowNoMasterOnMaixu
        {
            get { return _bShowNoMasterOnMaixu; }
            // MvvmLight's Set raises PropertyChanged only when the new value differs from the
            // stored one.
            set { base.Set("bShowNoMasterOnMaixu", ref _bShowNoMasterOnMaixu, value); }
        }

        //成员订阅属性
        private ObservableCollection<GuruInfo> _vGuruInfos = new ObservableCollection<GuruInfo>();
        public System.Collections.ObjectModel.ObservableCollection<GuruInfo> vGuruInfos
        {
            get { return _vGuruInfos; }
            set
            {
                base.Set("vGuruInfos", ref _vGuruInfos, value);
                // Assigning a whole collection recomputes the flag, e.g. an empty collection gives
                // Visible. Clear and Add on the existing collection do not pass through this
                // setter, so _reqGuruInfo sets the flag itself.
                bShowNoMasterOnMaixu = (value.Count>0) ? Visibility.Hidden : Visibility.Visible;
            }

        }

        //默认第一位大神
        public GuruInfo CurrentGuruInfo
        {
            get { return _currentGuruInfo; }
            set { base.Set("CurrentGuruInfo", ref _currentGuruInfo, value); }
        }
        //声明单例对象
        private static GuruInfosManagerVM _instance = null;
        /// <summary>
        /// Shared lock object used only by Instance() to serialise the first creation.
        /// </summary>
        private static object LockInstance = new object();

        /// <summary>
        /// The private constructor leaves Instance() as the only way to get an object.
        /// </summary>
        private GuruInfosManagerVM() { }
        //单例类方法
        public static GuruInfosManagerVM Instance()
        {
            // Double-checked creation: the outer test skips the lock once the instance exists, and
            // the inner test stops a second thread that passed the outer test from creating
            // another instance.
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                        _instance = new GuruInfosManagerVM();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Linear scan returning the first entry whose lUid matches, or null when that uid is not
        /// in the list. For example, searching for 1002 in a list holding only 1001 returns null.
        /// </summary>
        public GuruInfo findGuruByUid(long mtUid)
        {
            foreach (GuruInfo currentGuruInfo in this.vGuruInfos)
            {
                if (currentGuruInfo.lUid == mtUid)
                {
                    return currentGuruInfo;
                }
            }
            return null;
        }

        public void InitAction()
        {
            // The bus keys handlers by the runtime type, so a throwaway instance is built just to
            // obtain that type.
            Zenterix.MessageBus.CommImpl.Impl.Register(new CmdJiaoYouOrder.PlacingOrder().GetType(), delegate (object obj)
            {
                // The type test guards the cast below, so a mismatched payload does nothing.
                if ((obj is CmdJiaoYouOrder.PlacingOrder))
                {
                    CmdJiaoYouOrder.PlacingOrder placingOrder = obj as CmdJiaoYouOrder.PlacingOrder;

                    // Asks for the profile of the guru named in the command (lMTUid), sent under
                    // the current user's own id.
                    GetUserProfileReq tReq = new GetUserProfileReq();
                    tReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                    tReq.lUid = placingOrder.lMTUid;

                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("ZENTERIX.GetUserProfileReq tId.lUid={0},lUid={1}", tReq.tId.lUid, tReq.lUid)));

                    TafReq tarReq = new TafReq();
                    tarReq.Pack = WupHelper.MakeupPacket<GetUserProfileReq>(tReq, "huyauserui", "getUserProfile");
                    // Runs when the network layer answers. It captures tReq and placingOrder, so
                    // the command's channel, skill and window data survive until the reply.
                    tarReq.act3 += delegate (UniPacket packet, object objExtren, int iRet)
                    {
                        try
                        {
                            // A missing packet or a nonzero return code is logged and stops here,
                            // so no dialog opens.
                            if ((null == packet) || (0 != iRet))
                            {
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("获取用户信息失败,lUid={0},iRet={1}", tReq.lUid, iRet), true));
                                return;
                            }

                            GetUserProfileRsp Rsp = WupHelper.PacketToResp<GetUserProfileRsp>(packet);

                            // A response without a profile or its base user info is logged and
                            // dropped below.
                            if (null!=Rsp)
                            {
                                //组装数据
                                if ((null == Rsp.tUserProfile) || (null == Rsp.tUserProfile.tUserBase))
                                {
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("获取用户信息失败,返回结果错误,lUid={0},iRet={1}", tReq.lUid, iRet), true));
                                    return;
                                }

                                // Combines the server's user base with the signing channel fields
                                // carried by the command itself.
                                AccompanyMasterProfile mAccProfile = new AccompanyMasterProfile();
                                mAccProfile.tUserBase = Rsp.tUserProfile.tUserBase;
                                mAccProfile.sSignChannel = placingOrder.sSignChannel;
                                mAccProfile.sSignChannelName = placingOrder.sSignChannelName;

                                mAccProfile.vSkill = new List<AccompanyMasterSkillDetail>();
                                // Each skill entry arrives as serialized bytes and is decoded one
                                // by one. A malformed entry throws into the catch below, and no
                                // dialog opens.
                                foreach (var d in placingOrder.vAccompanyMasterSkillDetail)
                                {
                                    mAccProfile.vSkill.Add(WupHelper.ByteToResp<AccompanyMasterSkillDetail>(d.ToArray()));
                                }

                                // An empty sign channel is passed because the channel fields were
                                // already placed on the profile above.
                                GuruInfo mGuruInfo = new GuruInfo(mAccProfile, "");

                                // The first skill whose id equals iSkillId becomes the current
                                // skill, tagged with the command's source type and pid. If no id
                                // matches, this loop sets no skill.
                                foreach (var d in mAccProfile.vSkill)
                                {
                                    if (d.tBase.iId == placingOrder.iSkillId)
                                    {
                                        mGuruInfo.CurrentSkill = new GuruSkillInfo(d);
                                        mGuruInfo.CurrentSkill.iSrcType = (ACOrderSource)placingOrder.iSrcType;
                                        mGuruInfo.CurrentSkill.lPid = placingOrder.lPid;
                                        break;
                                    }
                                }
                                // The parent window and position string from the command are
                                // handed straight to the dialog.
                                ShowOrderPayWindow(mGuruInfo, placingOrder.wnd, placingOrder.sPos);
                            }
                        }
                        catch (Exception e)
                        {
                            // Any failure while decoding or building is only logged and printed,
                            // and no dialog is shown.
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    };
                    // Sends the request. Everything after this happens in the act3 callback above.
                    Zenterix.MessageBus.NetImpl.Impl.NetRequest(tarReq);
                }

            });

            //处理开启大神列表窗口指令
            Zenterix.MessageBus.CommImpl.Impl.Register(new Zenterix.MessageBus.CMD.CmdJiaoYouOrder.toShowGuruInfoWindow().GetType(), delegate (object obj)
            {
                 
                   // The command's payload is ignored, and the list always covers the current
                   // room.
                   this.ShowGuruInfoWindow();
            
            });

        }

        /// <summary>
        /// Sets CurrentGuruInfo and its position on the calling thread, triggers a coin refresh,
        /// then builds and shows the dialog on the UI thread. ShowDialog blocks until the user
        /// closes it.
        /// </summary>
        public void ShowOrderPayWindow(GuruInfo info, Window hParent = null, string pos = "")
        {
            if (_orderPayWindow != null)
                return;
            //实例化业务数据模型指向当前的大神
            this.CurrentGuruInfo = info;

            this.CurrentGuruInfo.sPos = pos;

            // The coin refresh command runs before the window exists, with no parameter.
            info.OnHYCoinUpdateCommand.Execute(null);

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    //initTargetTime是一个大神的约定参数（不设置可能导致逻辑错误）
                    this.CurrentGuruInfo.initTargetTime();
                    _orderPayWindow = new GuruOrderPayWindow();
                    _orderPayWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    // With no parent given, the dialog is centred on the application's main
                    // window.
                    _orderPayWindow.Owner = hParent == null ? System.Windows.Application.Current.MainWindow : hParent;

                    _orderPayWindow.ShowDialog();
                    // Clearing the field after the modal loop ends lets the next
                    // ShowOrderPayWindow call open a new dialog.
                    _orderPayWindow = null;

                }
                catch (Exception e)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            });
        }
        //获取创建下单主窗口的父窗口
        public Window GetParentWnd()
        {
            // Returns the owner only while an order dialog is open, and null otherwise.
            if (null == _orderPayWindow)
            {
                return null;
            }

            return _orderPayWindow.Owner;
        }
        /// <summary>
        /// Closes the order dialog on the UI thread and forwards bCloseParen to it. Clearing the
        /// field lets a later ShowOrderPayWindow call proceed.
        /// </summary>
        public void CloseOrderPayWindow(bool bCloseParen = false)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (_orderPayWindow == null)
                    return;
                _orderPayWindow.CloseWndWithParam(bCloseParen);
                _orderPayWindow = null;
            });
        }      

        /// <summary>
        /// 麦上大神约列表窗口ns
        /// 不绑定数据源，默认处理显示同界别的大神数据
        /// </summary>
        public void ShowGuruInfoWindow()
        {
            // The window appears only after both the seat-user query and the master-profile
            // request have answered successfully.
            this._reqGuruInfo();
        } 
        //请求数据
        private void _reqGuruInfo()
        {
            // The first step is a bus request for the seated users. Its act callback receives the
            // reply and starts the network request.
            CmdJiaoYou.reqSeatUser tUsersReq = new CmdJiaoYou.reqSeatUser();
            tUsersReq.act = delegate (object userRsp)
            {
                // Replies of any other type end the chain silently.
                if (userRsp is CmdJiaoYou.SeatUserRsp)
                {
                    // Requests the guru profiles for the room of the current presenter (lRoomPid).
                    MasterProfileInRoomReq Req = new MasterProfileInRoomReq();
                    Req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                    Req.lPresenterUid = global::MsgBus.CenterInfo.Instance().lRoomPid;

                    TafReq netReq = new TafReq();
                    netReq.Pack = WupHelper.MakeupPacket<MasterProfileInRoomReq>(Req, "accompanyui", "getMasterProfileInRoom");
                    netReq.act3 = delegate (UniPacket obj, object objCallBack, int iRetCode)
                    {
                        // A nonzero code is only logged. Parsing is still attempted below, and any
                        // failure there lands in the catch.
                        if (iRetCode != 0)
                        {
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("获取麦上大神用户失败：错误码 {0}", iRetCode)));
                        }

                        MasterProfileInRoomRsp rsp = null;
                        try
                        {
                            rsp = WupHelper.PacketToResp<MasterProfileInRoomRsp>(obj);
                            // The collection is rebuilt on the UI thread so that its change
                            // notifications reach bound views from the dispatcher.
                            if (obj != null && rsp != null)
                            {
                                //数据进行组装
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    // Clears and refills the list. Each guru takes its sign
                                    // channel from the seat map by uid, or "" when not seated. For
                                    // example, with seat map {1001:"a"} and masters 1001 and 1002,
                                    // the channels are "a" and "".
                                    this.vGuruInfos.Clear();
                                    foreach (var mProfile in rsp.vMaster)
                                    {
                                        string tSignChannel = "";
                                        if ((userRsp as SeatUserRsp).vUids.ContainsKey(mProfile.tUserBase.lUid))
                                        {
                                            tSignChannel = (userRsp as SeatUserRsp).vUids[mProfile.tUserBase.lUid];
                                        }

                                        GuruInfo mGuruInfo = new GuruInfo(mProfile, tSignChannel);                                     
                                        this.vGuruInfos.Add(mGuruInfo);
                                    }
                                    //设置默认大神

                                    if (rsp.vMaster.Count > 0)
                                        this.CurrentGuruInfo = this.vGuruInfos[0];                               

                                    // An empty result sets the flag Visible, and the window is
                                    // still shown below.
                                    bShowNoMasterOnMaixu = (vGuruInfos.Count > 0) ? Visibility.Collapsed : Visibility.Visible;                               

                                    // Shown after every successful load, including an empty one.
                                    this._showGuruInfoWindow();   //显示大神列表窗口跳转入口方式1
                                });
                            }
                            else
                            {
                                // When the packet or the parsed response is missing, only the flag
                                // is touched and no window is shown.
                                bShowNoMasterOnMaixu = (rsp.vMaster.Count > 0) ? Visibility.Collapsed : Visibility.Visible;
                            }

                        }
                        catch (Exception e)
                        {
                            // Parse and UI errors are logged with the method name.
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:_reqGuruInfo:" + e.Message.ToString()));
                        }
                    };

                    Zenterix.MessageBus.NetImpl.Impl.NetRequest(netReq);
                }
            };
            Zenterix.MessageBus.CommImpl.Impl.SendMessage(tUsersReq);
        }

        //显示大神列表窗口跳转入口方式1
        private void _showGuruInfoWindow()
        {
            // Lazily created once. The owner and startup location are reapplied on every show.
            if (_guruInfoWindow == null)
            {
                _guruInfoWindow = new GuruInfoWindow();
            }

            _guruInfoWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            _guruInfoWindow.Owner = System.Windows.Application.Current.MainWindow;
            // Modeless, unlike the order dialog, so this call returns at once.
            _guruInfoWindow.Show();
        }
        public void CloseGuruInfoWindow()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (_guruInfoWindow != null)
                {
                    // Hiding rather than closing keeps the instance usable, since a closed WPF
                    // window cannot be shown again.
                    _guruInfoWindow.Hide();
                }

            });
        }      

        //设置当前大神出发
        private RelayCommand<object> _UpdateCurrentGuruCommand;
        /// <summary>
        /// Created on first access and then cached, so bindings always get the same command object.
        /// </summary>
        public RelayCommand<object> UpdateCurrentGuruCommand
        {
            get
            {
                return _UpdateCurrentGuruCommand ?? (_UpdateCurrentGuruCommand = new RelayCommand<object>(obj =>
                {
                    // A null parameter is logged and ignored.
                    if (obj == null)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog("更新当前大神异常，参数为NULL."));
                        return;
                    }
                    try
                    {
                        // A logged-out user gets a login window request, and the current guru
                        // stays unchanged.
                        if (Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.bLogin == false)
                        {
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new CmdLogin.ReqLoginWnd());
                            return;
                        }                        

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            GuruInfo president = (GuruInfo)obj;
                            // Looks the guru up by uid in vGuruInfos rather than keeping the
                            // passed object, so CurrentGuruInfo is always the list's own instance,
                            // or null if the uid is not listed.
                            this.CurrentGuruInfo = findGuruByUid(president.lUid);
                        });
                    }
                    catch (Exception e)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }

                }));
            }
        }

    }  
    
}
