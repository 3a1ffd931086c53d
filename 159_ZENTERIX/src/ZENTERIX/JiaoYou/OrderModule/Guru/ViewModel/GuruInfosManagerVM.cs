/*
 * Holds one shared view model that drives two modal windows: an order-payment dialog and a list of
 * masters on the room's seats. InitAction registers two dispatcher handlers. A PlacingOrder
 * message starts a getUserProfile request, and its reply builds a GuruInfo from the profile plus
 * the message's skill data, then opens the pay dialog. The show message requests the masters in
 * the room, rebuilds vGuruInfos on the UI thread with their seat numbers and then shows the info
 * window. init must run before either message is handled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zenterix.MsgBus;
using System.Windows;
using Zenterix.JiaoYou.OrderModule.Guru.View;
using BelvaTra.UILibrary.Helper;
using BelvaTra.Log;
using Wup;
using BelvaTra.Dispatcher;
using BelvaTra.Net;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using ZENTERIX;
using BelvaTra.Login;
using Newtonsoft.Json;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    using PlacingOrder = Zenterix.MessageBus.CmdJiaoYouOrder.PlacingOrder;
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = BelvaTra.Net.TafReq;
    public class GuruInfosManagerVM : ViewModelBase
    {
        /// <summary>
        /// Set on the UI thread just before ShowDialog and cleared after it returns or in
        /// CloseOrderPayWindow; ShowOrderPayWindow checks it on entry to skip opening a second
        /// dialog.
        /// </summary>
        private GuruOrderPayWindow _orderPayWindow;

        /// <summary>
        /// Created once and then reused; uninit and CloseGuruInfoWindow only hide it.
        /// </summary>
        private GuruInfoWindow _guruInfoWindow;

        /// <summary>
        /// Visible when the master list is empty and collapsed otherwise; it starts collapsed until
        /// a list arrives.
        /// </summary>
        private Visibility _bShowNoMasterOnMaixu = Visibility.Collapsed;
        public Visibility bShowNoMasterOnMaixu
        {
            get { return _bShowNoMasterOnMaixu; }
            set
            {
                Set<Visibility>(nameof(bShowNoMasterOnMaixu), ref _bShowNoMasterOnMaixu, value);
            }
        }

        private ObservableCollection<GuruInfo> _vGuruInfos = new ObservableCollection<GuruInfo>();
        public ObservableCollection<GuruInfo> vGuruInfos
        {
            get { return _vGuruInfos; }
            set
            {
                Set<ObservableCollection<GuruInfo>>(nameof(vGuruInfos), ref _vGuruInfos, value);
                // Only replacing the whole collection passes through here; the in-place Clear and
                // Add in _reqGuruInfo don't, so that method sets the flag itself.
                bShowNoMasterOnMaixu = value.Count > 0 ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        private GuruInfo _currentGuruInfo;
        public GuruInfo CurrentGuruInfo
        {
            get { return _currentGuruInfo; }
            set { Set<GuruInfo>(nameof(CurrentGuruInfo), ref _currentGuruInfo, value); }
        }

        /// <summary>
        /// Lazy creates the single instance on the first read of Instance, and the private
        /// constructor blocks any other construction.
        /// </summary>
        private static readonly Lazy<GuruInfosManagerVM> lazy = new Lazy<GuruInfosManagerVM>(() =>
        {
            return new GuruInfosManagerVM();
        });

        public static GuruInfosManagerVM Instance
        {
            get { return lazy.Value; }
        }

        private GuruInfosManagerVM()
        {
        }

        public void init()
        {
            InitAction();
        }

        public void uninit()
        {
            if (_guruInfoWindow != null)
            {
                _guruInfoWindow.Hide();
            }

            if (_orderPayWindow != null)
            {
                _orderPayWindow.CloseWndWithParam(true);
            }
        }

        /// <summary>
        /// Linear scan that returns the first entry whose lUid matches, or null when no entry
        /// matches.
        /// </summary>
        public GuruInfo findGuruByUid(long mtUid)
        {
            foreach (var guru in vGuruInfos)
            {
                if (guru.lUid == mtUid)
                {
                    return guru;
                }
            }

            return null;
        }

        public void InitAction()
        {
            // Objects of any other type are ignored.
            ThDispatcher.Current.Register(typeof(PlacingOrder).ToString(), delegate (object obj)
               {
                   if (obj is PlacingOrder)
                   {
                       PlacingOrder param = obj as PlacingOrder;
                   ZENTERIX.GetUserProfileReq tReq = new ZENTERIX.GetUserProfileReq();
                   tReq.tId = CenterInfo.Instance.UserId();
                   // tId identifies the logged-in caller, while lUid is the master whose profile
                   // is wanted.
                   tReq.lUid = param.lMTUid;
                   Logging.Impl.Info(string.Format("ZENTERIX.GetUserProfileReq tId.lUid={0},lUid={1}", tReq.tId.lUid, tReq.lUid));
                   TafReq stuMTInfoTafReq = new TafReq();
                   stuMTInfoTafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetUserProfileReq>(tReq, "huyauserui", "getUserProfile");
                   // Reply handler: any exception thrown inside it is logged and not rethrown.
                   stuMTInfoTafReq.ActOnCall += (UniPacket packet, int id, int iRet, object objExtren) =>
                   {
                       try
                       {
                           // A null packet or a nonzero return code ends here, so no pay window
                           // opens.
                           if (packet == null || iRet != 0)
                           {
                               Logging.Impl.Error(string.Format("获取用户信息失败,lUid={0},iRet={1}", tReq.lUid, iRet));
                               return;
                           }

                           var stuMTInfo = WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(packet);
                           // A reply without a profile or its base user info is logged and
                           // dropped below.
                           if (stuMTInfo != null)
                           {
                               if (stuMTInfo.tUserProfile == null || stuMTInfo.tUserProfile.tUserBase == null)
                               {
                                   Logging.Impl.Error(string.Format("获取用户信息失败,返回结果错误,lUid={0},iRet={1}", tReq.lUid, iRet));
                                   return;
                               }

                               // The user base comes from the server reply, while the sign channel
                               // and skills come from the PlacingOrder message.
                               AccompanyMasterProfile amp = new AccompanyMasterProfile();
                               amp.tUserBase = stuMTInfo.tUserProfile.tUserBase;
                               amp.sSignChannel = param.sSignChannel;
                               amp.sSignChannelName = param.sSignChannelName;
                               amp.vSkill = new List<AccompanyMasterSkillDetail>();
                               foreach (var skill in param.vAccompanyMasterSkillDetail)
                               {
                                   // Each skill in the message is stored as bytes and decoded back
                                   // into an AccompanyMasterSkillDetail.
                                   amp.vSkill.Add(WupHelper.ByteToResp<AccompanyMasterSkillDetail>(skill.ToArray()));
                               }
                               // -1 is the seat number, matching the value _reqGuruInfo gives
                               // masters not found on any seat.
                               GuruInfo iGuruInfo = new GuruInfo(amp, -1);
                               foreach (var skill in amp.vSkill)
                               {
                                   // Picks the first decoded skill whose id equals the ordered
                                   // skill id. If none matches, CurrentSkill keeps whatever
                                   // GuruInfo's constructor gave it.
                                   if (skill.tBase.iId == param.iSkillId)
                                   {
                                       iGuruInfo.CurrentSkill = new JiaoYouOrder.Model.GuruSkillInfo(skill);
                                       iGuruInfo.CurrentSkill.iSrcType = (ACOrderSource)param.iSrcType;
                                       iGuruInfo.CurrentSkill.lPid = param.lPid;
                                       break;
                                   }
                               }

                               ShowOrderPayWindow(iGuruInfo, param.wnd, param.iPos);
                           }
                       }
                       catch (Exception ex)
                       {
                           Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
                       }
                   };

                       // The request is sent only after the reply handler is attached.
                       NetImpl.Req(stuMTInfoTafReq);
                   }
               }, null);

            ThDispatcher.Current.Register(typeof(toShowGuruInfoWindow).ToString(), delegate (object obj)
               {
                   ShowGuruInfoWindow();
               }, null);
        }

        /// <summary>
        /// info must not be null, because its iPos is written before anything else. The coin-update
        /// command runs before the window is created.
        /// </summary>
        public void ShowOrderPayWindow(GuruInfo info, Window hParent = null, int pos = -1)
        {

            if (_orderPayWindow != null)
            {
                return;
            }

            CurrentGuruInfo = info;
            CurrentGuruInfo.iPos = pos;
            info.OnHYCoinUpdateCommand.Execute(null);
            // ShowDialog blocks inside this UI-thread callback until the dialog closes. Only then
            // is the field cleared, which lets the next order open a window.
            DispatcherHelper.InvokeOnUIAsync(new Action(() =>
            {
                try
                {
                    CurrentGuruInfo.initTargetTime();
                    _orderPayWindow = new GuruOrderPayWindow();
                    _orderPayWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    // Without a parent from the message, the dialog is owned by the application's
                    // main window.
                    _orderPayWindow.Owner = hParent == null ? Application.Current.MainWindow : hParent;
                    _orderPayWindow.ShowDialog();

                    _orderPayWindow = null;
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
                }
            }));
        }

        /// <summary>
        /// Returns the owner of the open pay dialog, or null when no dialog is open.
        /// </summary>
        public Window GetParentWnd()
        {
            if (_orderPayWindow == null)
            {
                return null;
            }

            return _orderPayWindow.Owner;
        }

        public void CloseOrderPayWindow(bool bCloseParen = false)
        {

            // The null check runs inside the UI-thread callback because the field is written only
            // on that thread.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                if (_orderPayWindow == null)
                {
                    return;
                }

                _orderPayWindow.CloseWndWithParam(bCloseParen);
                _orderPayWindow = null;
            });
        }

        public void ShowGuruInfoWindow()
        {
            _reqGuruInfo();
        }

        private void _reqGuruInfo()
        {
            // Snapshot of the seat map (uid to seat number), taken before the request is sent.
            Dictionary<long, int> vRet = JiaoYou.Module.WatchRoom.ViewModel.WatchVM.Instance.getSeatUser();
            ZENTERIX.MasterProfileInRoomReq iReq = new ZENTERIX.MasterProfileInRoomReq();
            iReq.tId = CenterInfo.Instance.UserId();
            iReq.lPresenterUid = CenterInfo.Instance.lRoomPid;
            TafReq gmpInRoomTafReq = new TafReq();
            gmpInRoomTafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.MasterProfileInRoomReq>(iReq, "accompanyui", "getMasterProfileInRoom");
            gmpInRoomTafReq.ActOnCall += (UniPacket obj, int id, int iRetCode, object objExtren) =>
            {
                // A nonzero code is only logged, and the reply is still parsed below.
                if (iRetCode != 0)
                {
                    Logging.Impl.Error(string.Format("获取麦上大神用户失败：错误码 {0}", iRetCode));
                }
                ZENTERIX.MasterProfileInRoomRsp iRsp = null;
                try
                {
                       iRsp = WupHelper.PacketToResp<ZENTERIX.MasterProfileInRoomRsp>(obj);
                       if (obj != null && iRsp != null)
                       {
                           DispatcherHelper.InvokeOnUIAsync(new Action(() =>
                           {
                                // The list is rebuilt in place on the UI thread so that bound
                                // views see each change.
                                vGuruInfos.Clear();
                                foreach (var card in iRsp.vMaster)
                                {
                                    int seatNo = -1;
                                    // Masters missing from the seat map keep -1. For example, with
                                    // the map {1001: 3}, master 1001 gets seat 3 and master 1002
                                    // gets -1.
                                    if (vRet.ContainsKey(card.tUserBase.lUid))
                                    {
                                        seatNo = vRet[card.tUserBase.lUid];
                                    }

                                    GuruInfo stuGuruInfo = new GuruInfo(card, seatNo);
                                    vGuruInfos.Add(stuGuruInfo);
                                }

                                // The first master returned becomes the current selection.
                                if (iRsp.vMaster.Count > 0)
                                {
                                    CurrentGuruInfo = vGuruInfos[0];
                                }

                                bShowNoMasterOnMaixu = vGuruInfos.Count > 0 ? Visibility.Collapsed : Visibility.Visible;
                                // The info window opens only after a reply that parsed without
                                // error.
                                _showGuruInfoWindow();
                           }));
                       }
                       else
                       {
                           bShowNoMasterOnMaixu = iRsp.vMaster.Count > 0 ? Visibility.Collapsed : Visibility.Visible;
                       }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
                }
            };

            NetImpl.Req(gmpInRoomTafReq);
        }

        /// <summary>
        /// The window is created only the first time and is reused on later calls.
        /// </summary>
        private void _showGuruInfoWindow()
        {
            if (_guruInfoWindow == null)
            {
                _guruInfoWindow = new GuruInfoWindow();
            }

            _guruInfoWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _guruInfoWindow.Owner = Application.Current.MainWindow;
            _guruInfoWindow.ShowDialog();
        }

        public void CloseGuruInfoWindow()
        {

            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                // Does nothing if the window was never created.
                _guruInfoWindow?.Hide();
            });
        }

        public DelegateCommand UpdateCurrentGuruCommand
        {

            // Each read builds a new command instance.
            get
            {
                return new DelegateCommand(new Action<object>(delegate (object obj)
               {
                   if (obj == null)
                   {
                       Logging.Impl.Error("更新当前大神异常，参数为NULL.");
                       return;
                   }
                   try
                   {
                       // A user who is not logged in is sent to login, and the selection stays
                       // unchanged.
                       if (!CenterInfo.Instance.UserInfo.bLogined)
                       {
                           LoginService.Instance.Login();
                           return;
                       }
                       DispatcherHelper.InvokeOnUIAsync(new Action(() =>
                       {
                           GuruInfo iGuruInfo = (GuruInfo)obj;
                           // Selects the list's own entry with the same uid as the argument, or
                           // null if the list has no such entry.
                           CurrentGuruInfo = findGuruByUid(iGuruInfo.lUid);
                       }));
                   }
                   catch (Exception ex)
                   {
                       Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
                   }
               }));
            }
        }
    }
}
