/*
 * View model for one guru card and its order-payment dialog, built from an AccompanyMasterProfile
 * and exposing skills, order count, price, balance and service time for WPF binding. Property
 * setters are chained, so changing the count text, the count or CurrentSkill recomputes the price
 * and the list of other skills. The pay flow runs OnOrderPayShowCommand to open the dialog, then
 * OnOrderClickedCommand to check login, count, self-ordering, time and balance, then a
 * confirmation box whose OK runs _reqACCreateOrder. Bound state written from network callbacks
 * goes through DispatcherHelper.CheckBeginInvokeOnUI. initTargetTime should run before the time
 * pickers are shown, because iDays is only filled when iMonth is set.
 */
extern alias order;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;

using ZENTERIX;

using Zenterix.MessageBus.CmdIM;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.LocalComm;
using static Zenterix.MessageBus.NetImpl;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Wup;
using ACOrderSource = order::ZENTERIX.ACOrderSource;
using AccompanyMasterProfile = order::ZENTERIX.AccompanyMasterProfile;
using Zenterix.JiaoYou.RoomOrderModule.Module;
using wup = order::wup;
using ACCreateOrderReq = order::ZENTERIX.ACCreateOrderReq;
using ACCreateOrderRsp = order::ZENTERIX.ACCreateOrderRsp;

namespace Zenterix.JiaoYou.RoomOrderModule.ViewModel
{
    /// <summary>
    /// Every bindable property goes through MVVM Light's Set, which raises PropertyChanged only
    /// when the value changes. Display-text properties have no setter of their own, so the setter
    /// that feeds them raises their change by name.
    /// </summary>
    public class GuruInfo : ViewModelBase
    {
        /// <summary>
        /// Holds the pos argument of the constructor; nothing else in this class reads it.
        /// </summary>
        private string _sPos = "";
        public string sPos
        {
            get
            {
                return _sPos;
            }
            set
            {
                Set(() => sPos, ref _sPos, value);
            }
        }

        /// <summary>
        /// The guru's user id, which ToChatCommand passes as the chat target.
        /// </summary>
        private long _lUid;
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                Set(() => lUid, ref _lUid, value);
            }
        }

        private string _sGuruName = "";
        public string sGuruName
        {
            get
            {
                return _sGuruName;
            }
            set
            {
                Set(() => sGuruName, ref _sGuruName, value);
            }
        }        

        /// <summary>
        /// Starts as a bundled placeholder image URI so the avatar is never blank before data
        /// arrives.
        /// </summary>
        private string _sAvatar = "pack://application:,,,/Zenterix.JiaoYouOrder;Component/RoomModule/Resources/empty_img.png";
        public string sAvatar
        {
            get
            {
                return _sAvatar;
            }
            set
            {
                string tmpValue = "pack://application:,,,/Zenterix.JiaoYouOrder;Component/RoomModule/Resources/empty_img.png";

                // An empty string is replaced by the placeholder, so a profile without an avatar
                // URL still shows an image. Any other value is stored unchanged.
                if (value != "")
                {
                    tmpValue = value;
                }

                Set(() => sAvatar, ref _sAvatar, tmpValue);
            }
        }
        
        /// <summary>
        /// Number of units ordered. It starts at 1, and the +/- commands keep it within 1 to 999.
        /// </summary>
        private int _iOrderCountInPay = 1;
        public int iOrderCountInPay
        {
            get
            {
                return _iOrderCountInPay;
            }
            set
            {
                Set(() => iOrderCountInPay, ref _iOrderCountInPay, value);
                // Price follows count times the current skill's unit price, e.g. price 20 and
                // count 3 give 60. CurrentSkill is read here, so it must be set before the count
                // changes.
                iOrderPriceInPay = CurrentSkill.iSkillPrice * _iOrderCountInPay;

                RaisePropertyChanged("sOrderCountInPayText");
            }
        }
        
        /// <summary>
        /// Records whether the last typed count text parsed to 1..999. OnOrderClickedCommand
        /// refuses to order while it is false.
        /// </summary>
        private bool _bOrderCountTextValid = true;
        /// <summary>
        /// Text box side of the count, kept separate from iOrderCountInPay so that invalid text can
        /// be shown without changing the count.
        /// </summary>
        private string _sOrderCountInPay = "1";
        public string sOrderCountInPay
        {
            get
            {
                return _sOrderCountInPay;
            }
            set
            {
                Set(() => sOrderCountInPay, ref _sOrderCountInPay, value);

                int tmpValue = 0;
                _bOrderCountTextValid = int.TryParse(_sOrderCountInPay, out tmpValue);
                // The parse must succeed and the value must lie in 1..999. "0", "1000" and "abc"
                // all clear the flag.
                _bOrderCountTextValid = (_bOrderCountTextValid == true && (tmpValue >= 1 && tmpValue <= 999)) ? true : false;

                // On invalid text the count and price keep their last valid values. Only the flag
                // records the problem.
                if (_bOrderCountTextValid == true)
                {
                    iOrderCountInPay = tmpValue;
                }
            }
        }

        public string sOrderCountInPayText
        {
            get
            {
                return "共" + iOrderCountInPay + "单";
            }
        }

        /// <summary>
        /// Whole-coin total for the order, compared with fAccountBalance before ordering.
        /// </summary>
        private int _iOrderPriceInPay = 1;
        public int iOrderPriceInPay
        {
            get
            {
                return _iOrderPriceInPay;
            }
            set
            {
                Set(() => iOrderPriceInPay, ref _iOrderPriceInPay, value);

                RaisePropertyChanged("sOrderPriceInPayText");
            }
        }

        public string sOrderPriceInPayText
        {
            get
            {
                return iOrderPriceInPay + "币";
            }
        }

        /// <summary>
        /// Usable balance parsed from the balance query response by OnHYCoinUpdateCommand. It stays
        /// 0 until that query succeeds.
        /// </summary>
        private double _fAccountBalance = 0;
        public double fAccountBalance
        {
            get
            {
                return _fAccountBalance;
            }
            set
            {
                Set(() => fAccountBalance, ref _fAccountBalance, value);

                RaisePropertyChanged("sAccountBalanceText");
            }
        }
        public string sAccountBalanceText
        {
            get
            {
                return "星钻币（"+fAccountBalance.ToString()+"币）";
            }
        }

        /// <summary>
        /// Toggled by OnTitleClickedCommand. It is kept separate from bSkillInOrderVisible, so the
        /// card and the pay dialog each control their own skill list.
        /// </summary>
        private bool _bSkillVisible =false;
        public bool bSkillVisible
        {
            get
            {
                return _bSkillVisible;
            }
            set
            {
                Set(() => bSkillVisible, ref _bSkillVisible, value);
            }
        }

        private bool _bSkillInOrderVisible = false;
        public bool bSkillInOrderVisible
        {
            get
            {
                return _bSkillInOrderVisible;
            }
            set
            {
                Set(() => bSkillInOrderVisible, ref _bSkillInOrderVisible, value);
            }
        }

        /// <summary>
        /// Sum of iOrderCount over all skills, computed in the constructor and in the GuruSkills
        /// setter.
        /// </summary>
        private int _iTotalSkillOrderCount = 0;
        public int iTotalSkillOrderCount
        {
            get
            {
                return _iTotalSkillOrderCount;
            }
            set
            {
                Set(() => iTotalSkillOrderCount, ref _iTotalSkillOrderCount, value);
                RaisePropertyChanged("sTotalSkillOrderCount");
            }
        }
        public string sTotalSkillOrderCount
        {
            get
            {
                return "已接单" + iTotalSkillOrderCount.ToString() + "次";
            }
        }

        private ObservableCollection<GuruSkillInfo> _GuruSkills = new ObservableCollection<GuruSkillInfo>();
        public ObservableCollection<GuruSkillInfo> GuruSkills
        {
            get
            {
                return _GuruSkills;
            }
            set
            {
                Set(() => GuruSkills, ref _GuruSkills, value);

                // Rebuilt as a copy of the new list minus the current skill. Recomputing the total
                // here keeps the order-count text consistent with whatever list is assigned.
                GuruSkillsWithoutCurrent = new ObservableCollection<GuruSkillInfo>(value);

                int iTotal = 0;
                // The loop walks GuruSkills while removing from the copy. Removing from the
                // collection being enumerated would throw.
                foreach (GuruSkillInfo one in GuruSkills)
                {
                    iTotal += one.iOrderCount;
                    // Skills match by iSkillId, so an equal id counts as current even when the
                    // objects differ. This line reads CurrentSkill, which must already be set.
                    if (one.iSkillId == CurrentSkill.iSkillId)
                    {
                        GuruSkillsWithoutCurrent.Remove(one);
                    }
                }
                iTotalSkillOrderCount = iTotal;
            }
        }

        private GuruSkillInfo _CurrentSkill;
        public GuruSkillInfo CurrentSkill
        {
            get
            {
                return _CurrentSkill;
            }
            set
            {
                Set(() => CurrentSkill, ref _CurrentSkill, value);

                // A new skill changes the unit price, so the total is recomputed with the
                // unchanged count, e.g. count 2 and a skill priced 15 give 30.
                iOrderPriceInPay = CurrentSkill.iSkillPrice * _iOrderCountInPay;

                // The list of other skills is rebuilt from scratch on every change, so the
                // previously current skill returns to it.
                GuruSkillsWithoutCurrent = new ObservableCollection<GuruSkillInfo>(GuruSkills);
                foreach (GuruSkillInfo one in GuruSkills)
                {
                    if (one.iSkillId == CurrentSkill.iSkillId)
                    {
                        GuruSkillsWithoutCurrent.Remove(one);
                    }
                }

            }
        }

        private ObservableCollection<GuruSkillInfo> _GuruSkillsWithoutCurrent;
        public ObservableCollection<GuruSkillInfo> GuruSkillsWithoutCurrent
        {
            get
            {
                return _GuruSkillsWithoutCurrent;
            }
            set
            {
                Set(() => GuruSkillsWithoutCurrent, ref _GuruSkillsWithoutCurrent, value);
            }
        }

        #region 下单时间选择页面
        /// <summary>
        /// The constructor adds skills to the existing collection without using the GuruSkills
        /// setter, so GuruSkillsWithoutCurrent is first built when CurrentSkill is assigned. A
        /// profile with no skills leaves CurrentSkill and GuruSkillsWithoutCurrent null.
        /// </summary>
        public GuruInfo(AccompanyMasterProfile p, string pos)
        {
            sPos = pos;
            lUid = p.tUserBase.lUid;
            // Goes through the sAvatar setter, so an empty URL becomes the placeholder.
            sAvatar = p.tUserBase.sAvatarUrl;
            sGuruName = p.tUserBase.sNickName;

            int iTotal = 0;
            foreach (var one in p.vSkill)
            {
                GuruSkillInfo newGuruSkill = new GuruSkillInfo(one);
                iTotal += newGuruSkill.iOrderCount;
                GuruSkills.Add(newGuruSkill);
            }
            iTotalSkillOrderCount = iTotal;

            // The first skill becomes current, which also sets the price from the default count of
            // 1.
            if (GuruSkills.Count > 0)
            {
                CurrentSkill = GuruSkills[0];
            }
        }
        
        /// <summary>
        /// Month choices for the picker. The year is not chosen here; _getPickedTime decides it.
        /// </summary>
        private ObservableCollection<int> _iMonths = new ObservableCollection<int>() {1,2,3,4,5,6,7,8,9,10,11,12 };
        public ObservableCollection<int> iMonths
        {
            get
            {
                return _iMonths;
            }
            set
            {
                Set(() => iMonths, ref _iMonths, value);
            }
        }

        private int _iMonth;
        public int iMonth
        {
            get
            {
                return _iMonth;
            }
            set
            {
                Set(() => iMonth, ref _iMonth, value);

                // Days are counted for the current year, e.g. month 2 in a non-leap year gives 28
                // entries.
                int iDayMax = DateTime.DaysInMonth(DateTime.Now.Year, _iMonth);
                iDays = new ObservableCollection<int>(Enumerable.ToList(Enumerable.Range(1, iDayMax)));
                
                // A day that does not exist in the new month falls back to 1. Going from day 31 to
                // month 4 gives day 1, which keeps the DateTime built in _getPickedTime valid.
                if (iDay > iDayMax)
                {
                    iDay = 1;
                }
            }
        }

        private int _iDay;
        public int iDay
        {
            get
            {
                return _iDay;
            }
            set
            {
                Set(() => iDay, ref _iDay, value);
            }
        }

        private int _iHour;
        public int iHour
        {
            get
            {
                return _iHour;
            }
            set
            {
                Set(() => iHour, ref _iHour, value);
            }
        }

        private int _iMinute;
        public int iMinute
        {
            get
            {
                return _iMinute;
            }
            set
            {
                Set(() => iMinute, ref _iMinute, value);
            }
        }

        /// <summary>
        /// Null until iMonth is first assigned, so the day picker has no items before
        /// initTargetTime or a month choice.
        /// </summary>
        private ObservableCollection<int> _iDays;
        public ObservableCollection<int> iDays
        {
            get
            {
                return _iDays;
            }
            set
            {
                Set(() => iDays, ref _iDays, value);
            }
        }

        private ObservableCollection<int> _iHours = new ObservableCollection<int>(Enumerable.ToList(Enumerable.Range(0, 24)));
        public ObservableCollection<int> iHours
        {
            get
            {
                return _iHours;
            }
            set
            {
                Set(() => iHours, ref _iHours, value);
            }
        }

        private ObservableCollection<int> _iMinutes = new ObservableCollection<int>(Enumerable.ToList(Enumerable.Range(0, 60)));
        public ObservableCollection<int> iMinutes
        {
            get
            {
                return _iMinutes;
            }
            set
            {
                Set(() => iMinutes, ref _iMinutes, value);
            }
        }

        /// <summary>
        /// Composed from the four picker fields each time it is read, e.g. month 3, day 7, 14:5
        /// gives "3月7日14时5分".
        /// </summary>
        public string sOrderTimeInPayText
        {
            get
            {
                return iMonth + "月" + iDay + "日" + iHour + "时" + iMinute + "分";
            }
        }

        /// <summary>
        /// 默认下单时间为当前时间10分钟后
        /// </summary>
        public void initTargetTime()
        {
            // The month is set first because its setter rebuilds iDays and may reset iDay; setting
            // the day afterwards keeps the target day. The 10-minute offset can roll into the next
            // hour, day or month, e.g. 23:55 becomes 00:05 of the next day.
            DateTime tTarget = DateTime.Now.AddMinutes(10);
            iMonth = tTarget.Month;
            iDay = tTarget.Day;
            iHour = tTarget.Hour;
            iMinute = tTarget.Minute;
        }

        private DateTime _getPickedTime()
        {
            // The picked time uses the current year with seconds at 0, so it is built in local
            // time.
            DateTime tPicked = new DateTime(DateTime.Now.Year, iMonth, iDay, iHour, iMinute, 0);
            // A month earlier than the present month means next year, e.g. in month 11 a pick of
            // month 2 becomes month 2 of the following year. A past day in the present month is
            // not rolled forward, and OnOrderClickedCommand rejects it as earlier than now.
            if (iMonth < DateTime.Now.Month)
            {
                tPicked = tPicked.AddYears(1);
            }
            return tPicked;
        }
        #endregion



        #region RelayCommand
        private RelayCommand _OnTitleClickedCommand;
        /// <summary>
        /// 打开技能选择列表
        /// </summary>
        public RelayCommand OnTitleClickedCommand
        {
            get
            {
                // Each command is created lazily on first read and cached in its field, so the
                // view always binds to the same instance.
                return _OnTitleClickedCommand ?? (
                    _OnTitleClickedCommand = new RelayCommand(() =>
                    {
                        try
                        {
                            // Only toggles the card's skill list. Any exception is swallowed.
                            bSkillVisible = !bSkillVisible;
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        private RelayCommand _OnTitleInOrderClickedCommand;
        /// <summary>
        /// 打开技能选择列表
        /// </summary>
        public RelayCommand OnTitleInOrderClickedCommand
        {
            get
            {
                return _OnTitleInOrderClickedCommand ?? (
                    _OnTitleInOrderClickedCommand = new RelayCommand(() =>
                    {
                        try
                        {
                            // Same toggle for the skill list inside the pay dialog.
                            bSkillInOrderVisible = !bSkillInOrderVisible;
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        /// <summary>
        /// 获取用户余额，如果用户未登录，则提示
        /// </summary>
        private RelayCommand _OnHYCoinUpdateCommand;
        /// <summary>
        /// Queries the user's usable balance and writes it into fAccountBalance. It is also run
        /// after every order attempt to refresh the balance.
        /// </summary>
        public RelayCommand OnHYCoinUpdateCommand
        {
            get
            {
                return _OnHYCoinUpdateCommand ?? (
                    _OnHYCoinUpdateCommand = new RelayCommand(() =>
                    {
                        // Without a login there is no user id or token for the request, so a
                        // message box with only an OK button is posted instead.
                        if (global::MsgBus.CenterInfo.Instance().bLogined == false)
                        {
                            MessageBoxReq msgBoxReq = new MessageBoxReq();
                            msgBoxReq.MsgText = "用户未登录";
                            msgBoxReq.CancelVisible = false;
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);

                            return;
                        }

                        ZENTERIX.UserId tId = global::MsgBus.CenterInfo.Instance().UserId(false);

                        // The request identifies the user by uid, token and token type from the
                        // current login. context and version are fixed at "1".
                        wup.CommonRequest CommonReq = new wup.CommonRequest();
                        CommonReq.context = "1";
                        CommonReq.version = "1";
                        CommonReq.uid = tId.lUid;
                        CommonReq.token = tId.sToken;
                        CommonReq.tokenType = tId.iTokenType;
                        var tafReq = new TafReq();

                        // The request is packed with a service name and the balance query function
                        // name, and the response is read back as a BalanceRsp.
                        tafReq.Pack = WupHelper.MakeupPacket<wup.CommonRequest>(CommonReq, "hyudbrechargeui", "queryBalance");
                        // Runs when the response arrives. It is attached before NetRequest so a
                        // fast reply is not missed.
                        tafReq.act3 += (Action<UniPacket, object, int>)((obj, objCallback, iRet) =>
                        {
                            #region 获取用户余额
                            try
                            {
                                // A missing packet or a non-zero return code leaves the balance as
                                // it was, without any message.
                                if (obj == null || iRet != 0)
                                {
                                    return;
                                }

                                wup.BalanceRsp tRsp = WupHelper.PacketToResp<wup.BalanceRsp>(obj);
                                double iTmpBalance = 0;
                                // useableBalance arrives as a string. Unparseable text also leaves
                                // the balance unchanged.
                                if (double.TryParse(tRsp.useableBalance, out iTmpBalance))
                                {
                                    // fAccountBalance is bound to the view, so it is written on
                                    // the UI thread.
                                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                    {
                                        fAccountBalance = iTmpBalance;
                                    });

                                }
                            }
                            catch (Exception e)
                            {

                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                                Console.WriteLine(e.Message);
                            }
                            #endregion
                        });
                        // Sends the request. The method returns at once, and the balance is
                        // updated later by the callback above.
                        Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
                    })
                );
            }
        }

        /// <summary>
        /// 下单支付按钮响应事件
        /// </summary>
        private RelayCommand<object> _OnOrderClickedCommand;
        /// <summary>
        /// Handles the pay button. param is expected to be an object array holding the owner Window
        /// and the chosen GuruSkillInfo. The checks run in order: login, count text, self-order,
        /// time in the past, then balance. The first check that fails posts a message box and
        /// stops.
        /// </summary>
        public RelayCommand<object> OnOrderClickedCommand
        {
            get
            {
                return _OnOrderClickedCommand ?? (
                    _OnOrderClickedCommand = new RelayCommand<object>((param) =>
                    {
                        // A null parameter is only logged; the user sees nothing.
                        if (param == null)
                        {
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog("用户点击下单，订单异常，参数为NULL.", true));
                            return;
                        }

                        try
                        {
                            if (global::MsgBus.CenterInfo.Instance().bLogined == false)
                            {
                                MessageBoxReq msgBoxReq = new MessageBoxReq();
                                msgBoxReq.MsgText = "用户未登录";
                                msgBoxReq.CancelVisible = false;
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);

                                return;
                            }

                            // A cast failure, or an array without two entries, lands in the outer
                            // catch and is ignored.
                            object[] objParam = (object[])param;
                            if (objParam.Length != 2 && (objParam[0] is Window) == true)
                            {
                                return;
                            }
                            // Assigning the skill here recomputes iOrderPriceInPay, so the balance
                            // check below compares against that skill's price.
                            CurrentSkill = (GuruSkillInfo)(objParam[1]);
                            Window parentWindow = (Window)(objParam[0]);

                            // Blocks ordering while the count text box holds text outside 1..999,
                            // even though iOrderCountInPay still holds the last valid count.
                            if (_bOrderCountTextValid == false)
                            {
                                MessageBoxReq msgBoxReq = new MessageBoxReq();
                                msgBoxReq.MsgText = "请输入正确下单数量";
                                msgBoxReq.CancelVisible = false;
                                msgBoxReq.pWnd = parentWindow;
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                                return;
                            }

                            ZENTERIX.UserId tId = global::MsgBus.CenterInfo.Instance().UserId(false);

                            // The guru's user id is compared with the logged-in user's, so users
                            // cannot order from themselves.
                            if (CurrentSkill.lMTUid == tId.lUid)
                            {
                                MessageBoxReq msgBoxReq = new MessageBoxReq();
                                msgBoxReq.MsgText = "不能自己给自己下单哟";
                                msgBoxReq.CancelVisible = false;
                                msgBoxReq.pWnd = parentWindow;
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                                return;
                            }

                            //时间不能早过现在
                            if (DateTime.Compare(_getPickedTime(), DateTime.Now) < 0)
                            {
                                MessageBoxReq msgBoxReq = new MessageBoxReq();
                                msgBoxReq.MsgText = "不合法的时间";
                                msgBoxReq.CancelVisible = false;
                                msgBoxReq.pWnd = parentWindow;
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                                return;
                            }

                            //判定余额是否足够
                            if (fAccountBalance < iOrderPriceInPay)
                            {   
                                MessageBoxReq msgBoxReq = new MessageBoxReq();
                                msgBoxReq.MsgText = "余额不足";
                                msgBoxReq.CancelVisible = false;
                                msgBoxReq.OkContent = "去充值";
                                msgBoxReq.HasOwner = true;
                                msgBoxReq.pWnd = parentWindow;
                                // The box reports its result as an object whose text must parse as
                                // a bool. true means the OK ("去充值") button was pressed, and
                                // anything unparseable is swallowed by the catch.
                                msgBoxReq.act += (object obj2) =>
                                {
                                    try
                                    {
                                        if (bool.Parse(obj2.ToString()) == true)
                                        {
                                            // Login is checked again because the user may have
                                            // logged out while the box was open. Without a login
                                            // the login window is requested instead of the
                                            // recharge window.
                                            if (global::MsgBus.CenterInfo.Instance().bLogined == true)
                                            {
                                                global::MsgBus.LocalCommImpl.Instance().PostMessage(
                                                    global::MsgBus.LocalCommDefine.RechargeReq, 
                                                    new RechargeWin() { SelectedOptionType = RechargeWin.RechargeWndType.Month }
                                                );
                                            }
                                            else
                                            {
                                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLogin.ReqLoginWnd());
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                };
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                            }
                            else
                            {
                                // With enough balance a coin confirmation box shows the total
                                // price. The order is only created when that box returns true.
                                HYCoinMessageBoxReq msgBoxReq = new HYCoinMessageBoxReq();
                                msgBoxReq.HasOwner = true;
                                msgBoxReq.pWnd = parentWindow;
                                msgBoxReq.MsgCoin = iOrderPriceInPay.ToString();
                                msgBoxReq.act += (object obj2) =>
                                {
                                    try
                                    {
                                        if (bool.Parse(obj2.ToString()) == true)
                                        {
                                            _reqACCreateOrder();
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                };
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                            }
                        }
                        catch
                        {
                        }

                    }));
            }
        }
        
        /// <summary>
        /// 点击技能选择列表中的一条
        /// </summary>
        private RelayCommand<GuruSkillInfo> _OnSkillInOrderClickedCommand;
        public RelayCommand<GuruSkillInfo> OnSkillInOrderClickedCommand
        {
            get
            {
                return _OnSkillInOrderClickedCommand ?? (
                    _OnSkillInOrderClickedCommand = new RelayCommand<GuruSkillInfo>((obj) =>
                    {
                        try
                        {                            
                            // The skill change is marshalled to the UI thread, and the dialog's
                            // skill list closes after the pick.
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                CurrentSkill = obj;
                                bSkillInOrderVisible = false;                                
                            });                            
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        /// <summary>
        /// 下单数量+1 
        /// </summary>
        private RelayCommand _OnOrderCountInPayAddCommand;
        public RelayCommand OnOrderCountInPayAddCommand
        {
            get
            {
                return _OnOrderCountInPayAddCommand ?? (
                    _OnOrderCountInPayAddCommand = new RelayCommand(() =>
                    {
                        try
                        {
                            // The count is capped at 999, the same upper bound the text parser
                            // accepts.
                            if (iOrderCountInPay < 999)
                            {
                                iOrderCountInPay++;
                            }
                            else
                            {
                                iOrderCountInPay = 999;
                            }
                            // Writing the text back keeps the text box in step, and its setter
                            // re-parses the text, which sets the validity flag true again.
                            sOrderCountInPay = iOrderCountInPay.ToString();
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        /// <summary>
        /// 下单数量-1
        /// </summary>
        private RelayCommand _OnOrderCountInPayReduceCommand;
        public RelayCommand OnOrderCountInPayReduceCommand
        {
            get
            {
                return _OnOrderCountInPayReduceCommand ?? (
                    _OnOrderCountInPayReduceCommand = new RelayCommand(() =>
                    {
                        try
                        {
                            // The count never goes below 1, the lower bound the text parser
                            // accepts.
                            if (iOrderCountInPay > 1)
                            {
                                iOrderCountInPay--;
                            }
                            else
                            {
                                iOrderCountInPay = 1;
                            }
                            sOrderCountInPay = iOrderCountInPay.ToString();
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        /// <summary>
        /// 点击下单按钮，打开支付弹框页面
        /// </summary>
        private RelayCommand<object> _OnOrderPayShowCommand;
        /// <summary>
        /// Opens the pay dialog. obj is cast to the owner Window, and the dialog is shown through
        /// GuruInfosManagerVM with this instance as its data.
        /// </summary>
        public RelayCommand<object> OnOrderPayShowCommand
        {
            get
            {
                return _OnOrderPayShowCommand ?? (
                    _OnOrderPayShowCommand = new RelayCommand<object>((obj) =>
                    {
                        try
                        {

                            // Unlike the pay button, this asks for the login window instead of
                            // showing a message box.
                            if (!global::MsgBus.CenterInfo.Instance().bLogined)
                            {                                
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLogin.ReqLoginWnd());

                                return;
                            }

                            // A guru with no skills cannot be ordered, so the click is only
                            // logged.
                            if (GuruSkills.Count < 1)
                            {
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog("用户点击下单，但是大神一个技能都没有.", true));
                                return;
                            }

                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                // Every opening of the dialog starts from the first skill and
                                // marks the order source as the room. Source, price and the
                                // other-skill list are reset each time.
                                CurrentSkill = GuruSkills[0];//下单的时候永远默认为第一个技能
                                bSkillInOrderVisible = true;
                                CurrentSkill.iSrcType = ACOrderSource.AC_SRC_ROOM;
                                
                                GuruInfosManagerVM.Instance().ShowOrderPayWindow(this, (Window)obj, "");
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

        /// <summary>
        /// 打开聊天窗口
        /// </summary>
        private RelayCommand _ToChatCommand;
        public RelayCommand ToChatCommand
        {
            get
            {
                return _ToChatCommand ?? (
                    _ToChatCommand = new RelayCommand(() =>
                    {
                        try
                        {
                            // Checks the login proxy's flag instead of the CenterInfo flag used by
                            // the order commands.
                            if (!Zenterix.MessageBus.NetImpl.Impl.loginProxy.LoginArgs.bLogin)
                            {
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLogin.ReqLoginWnd());
                                return;
                            }

                            // Posts a chat request addressed to this guru using the card's id,
                            // nickname and avatar.
                            ChatToUser objChatWnd = new ChatToUser();
                            objChatWnd.lUid = lUid;
                            objChatWnd.sNick = sGuruName;
                            objChatWnd.sAvatar = sAvatar;
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(objChatWnd);
                        }
                        catch (Exception e)
                        {
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// 下单
        /// </summary>
        private void _reqACCreateOrder()
        {
            #region 向服务器请求下单

            // Builds and sends the create-order request. It runs only from the coin confirmation
            // box, after OnOrderClickedCommand has checked the count, time and balance.
            ACCreateOrderReq tReq = new ACCreateOrderReq();

            tReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
            tReq.lMTUid = CurrentSkill.lMTUid;
            tReq.iNum = iOrderCountInPay;
            tReq.iSkillId = CurrentSkill.iSkillId;
            // Pay type is fixed at 0.
            tReq.iPayType = 0;
            // The skill price is sent multiplied by 100, e.g. 20 becomes 2000.
            tReq.iPrice = CurrentSkill.iSkillPrice * 100;
            // The source enum is sent as its integer value plus 100.
            tReq.iSrcType = (int)CurrentSkill.iSrcType + 100;
            // Only the room source (0) or the homepage source carries a room id in sSrcExt. For
            // other sources sSrcExt is left unset.
            if (CurrentSkill.iSrcType == 0 || CurrentSkill.iSrcType == ACOrderSource.AC_SRC_HOMEPAGE)
            {
                // A skill without a room id takes the current room id from CenterInfo. The value
                // is written back onto the skill, so later orders for it reuse this id.
                if (CurrentSkill.lPid == 0)
                {
                    CurrentSkill.lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;//赋值房间号
                }
                tReq.sSrcExt = CurrentSkill.lPid.ToString();
            }
            //服务器时间=北京时间-8小时
            DateTime tBeiJingTime = _getPickedTime();
            // _getPickedTime returns a DateTime of unspecified kind, which ToUniversalTime treats
            // as local time. On a machine at UTC+8, 08:00 local becomes 00:00 UTC.
            tBeiJingTime = tBeiJingTime.ToUniversalTime();
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0);
            // Unix seconds: seconds elapsed since 1970-01-01 00:00 UTC, sent as iServiceTime.
            tReq.iServiceTime = (long)tBeiJingTime.Subtract(time).TotalSeconds;

            // Logs the request fields before sending. The price logged is the unscaled skill
            // price, not the value sent in iPrice.
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("用户陪玩下单 lUid={0},lMTUid={1},iNum={2},iSkillId={3},iPayType={4},iPrice={5},iSrcType={6},sSrcExt={7},iServiceTime={8}/{9} {10}:{11}=>{12},lPid={13}", tReq.tId.lUid, CurrentSkill.lMTUid, iOrderCountInPay, CurrentSkill.iSkillId, tReq.iPayType, CurrentSkill.iSkillPrice, tReq.iSrcType, tReq.sSrcExt, iMonth, iDay, iHour, iMinute, tReq.iServiceTime, CurrentSkill.lPid), false));

            var tafReq = new TafReq();

            tafReq.Pack = WupHelper.MakeupPacket<ACCreateOrderReq>(tReq, "accompanyui", "acCreateOrder");
            tafReq.act3 += (Action<UniPacket, object, int>)((packet, objExtren, iRet) =>
            {
                // The balance is re-queried on every response, successful or not, before the
                // result is examined.
                OnHYCoinUpdateCommand?.Execute(null);
                try
                {
                    // Transport failure is only logged. The pay dialog stays open.
                    if (packet == null || iRet != 0)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("用户陪玩下单,回包 iRet={0}", iRet), true));
                        return;
                    }

                    ACCreateOrderRsp rsp = WupHelper.PacketToResp<ACCreateOrderRsp>(packet);

                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("用户陪玩下单,回包 lUid={0},lMTUid={1},iNum={2},iSkillId={3},iPayType={4},iPrice={5},iSrcType={6},sSrcExt={7},iServiceTime={8}/{9} {10}:{11}=>{12},lPid={13},iRet={14},sDes={15},sOrderId={16}",
                        tReq.tId.lUid, CurrentSkill.lMTUid, iOrderCountInPay, CurrentSkill.iSkillId, tReq.iPayType, CurrentSkill.iSkillPrice, tReq.iSrcType, tReq.sSrcExt, iMonth, iDay, iHour, iMinute, tReq.iServiceTime, CurrentSkill.lPid,
                        rsp.tRet.iRet, rsp.tRet.sDes, rsp.sOrderId
                        ), (rsp.tRet.iRet != 0)));

                    // A business error from the server is shown to the user with the server's
                    // description text.
                    if (rsp.tRet.iRet != 0)
                    {
                        MessageBoxReq msgBoxReq = new MessageBoxReq();
                        msgBoxReq.MsgText = rsp.tRet.sDes;
                        msgBoxReq.CancelVisible = false;
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                        return;
                    }

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Closes the pay dialog. The flag passed is false only when the order came
                        // from the letter source.
                        GuruInfosManagerVM.Instance().CloseOrderPayWindow((CurrentSkill.iSrcType==ACOrderSource.AC_SRC_LETTER)?false:true);

                        ChatToUser objChatWnd = new ChatToUser();
                        objChatWnd.lUid = CurrentSkill.lMTUid;
                        objChatWnd.sAvatar = sAvatar;
                        objChatWnd.sNick = sGuruName;
                        // The chat window opens with the new order id and order state 1, addressed
                        // to the skill's guru id.
                        objChatWnd.bReOpenImWin = false;

                        objChatWnd.sJiaoyouOrderId = rsp.sOrderId;
                        objChatWnd.iJiaoyouOrderState = 1;

                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(objChatWnd);

                    });
                }
                catch (Exception e)
                {

                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            });
            // Sends the request. Everything after success runs in the callback above.
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

            #endregion
        }
        #endregion
    }
}
