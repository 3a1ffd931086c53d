/*
 * Holds one service provider's profile for display and drives the order dialog built on it: user
 * id, avatar, nickname, a list of skills with prices, the chosen skill, an order count, a service
 * time and the buyer's coin balance. The constructor copies an AccompanyMasterProfile, sums the
 * skills' order counts and makes the first skill current. Setters chain into each other: the count
 * text feeds the integer count, and the count and the current skill both recompute the price.
 * OnOrderClickedCommand checks login, count, self-ordering, time and balance, then confirms and
 * calls _reqACCreateOrder. That request refreshes the balance, closes the pay window and opens a
 * chat carrying the new order id. The month and day start at 0, so initTargetTime must run before
 * an order can build a valid date.
 */
using BelvaTra.Log;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

using BelvaTra.Dispatcher;
using BelvaTra.Net;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;

using ZENTERIX;

using Zenterix.JiaoYou.JiaoYouOrder.Model;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPWork;

using BelvaTra.UILibrary.Helper;
using Wup;
using wup;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    using ChatToUser = Zenterix.MessageBus.CmdIM.ChatToUser;
    using MsgBox = BelvaTra.MsgBox;
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = BelvaTra.Net.TafReq;
    /// <summary>
    /// Each property goes through the base class Set with its own name. Text properties that depend
    /// on another value get no setter of their own; the setter they depend on raises their change
    /// notice.
    /// </summary>
    public class GuruInfo : ViewModelBase
    {
        private long _lUid = 0;
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                Set("lUid", ref _lUid, value);
            }
        }

        /// <summary>
        /// Stays -1 unless the constructor receives a position. OnOrderPayShowCommand hands the
        /// manager's current instance's value to ShowOrderPayWindow.
        /// </summary>
        private int _iPos = -1;
        public int iPos
        {
            get
            {
                return _iPos;
            }
            set
            {
                Set("iPos", ref _iPos, value);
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
                Set("sGuruName", ref _sGuruName, value);
            }
        }

        /// <summary>
        /// Created up front so the constructor can Add to it directly. Only the GuruSkills setter
        /// replaces it, and only that setter rebuilds the filtered list at the same time.
        /// </summary>
        private ObservableCollection<GuruSkillInfo> _GuruSkills = new ObservableCollection<GuruSkillInfo>();

        private string _sAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/empty_img.png";
        public string sAvatar
        {
            get
            {
                return _sAvatar;
            }
            set
            {
                // An empty value is swapped for the bundled placeholder image. Any other value,
                // including null, is stored as given, because null does not equal "".
                var sAvatarTemp = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/empty_img.png";
                if (value != "")
                {
                    sAvatarTemp = value;
                }
                Set("sAvatar", ref _sAvatar, sAvatarTemp);
            }
        }

        private int _iOrderCountInPay = 1;
        public int iOrderCountInPay
        {
            get
            {
                return _iOrderCountInPay;
            }
            set
            {
                Set("iOrderCountInPay", ref _iOrderCountInPay, value);
                // The price always follows the current skill. For a skill price of 20 and a count
                // of 3 it becomes 60. CurrentSkill must already be set, or this line throws.
                iOrderPriceInPay = CurrentSkill.iSkillPrice * _iOrderCountInPay;
                RaisePropertyChanged("sOrderCountInPayText");
            }
        }

        /// <summary>
        /// Set false whenever the typed text is not a whole number from 1 to 999.
        /// OnOrderClickedCommand reads this flag and blocks the order while it is false.
        /// </summary>
        private bool _bOrderCountTextValid = true;
        private String _sOrderCountInPay = "1";
        public String sOrderCountInPay
        {
            get
            {
                return _sOrderCountInPay;
            }

            set
            {
                // The raw text is stored even when it is invalid, so the box keeps what the user
                // typed. Only a value in range is pushed into iOrderCountInPay. For "0", "abc" or
                // "1000" the integer count, and so the price, keeps its last valid value.
                Set("sOrderCountInPay", ref _sOrderCountInPay, value);
                int value_int = 0;
                _bOrderCountTextValid = int.TryParse(_sOrderCountInPay, out value_int);
                _bOrderCountTextValid = _bOrderCountTextValid && value_int >= 1 && value_int <= 999;
                if(_bOrderCountTextValid)
                {
                    iOrderCountInPay = value_int;
                }
            }
        }

        public string sOrderCountInPayText
        {
            get
            {
                // Wraps the integer count in fixed text, so a count of 3 yields "共3单". It follows
                // iOrderCountInPay, not the raw text.
                return "共" + iOrderCountInPay.ToString() + "单";
            }
        }

        /// <summary>
        /// Holds 1 only until a current skill is set. After that it is always the skill price times
        /// the count.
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
                Set("iOrderPriceInPay", ref _iOrderPriceInPay, value);
                RaisePropertyChanged("sOrderPriceInPayText");
            }
        }

        public string sOrderPriceInPayText
        {
            get
            {
                return iOrderPriceInPay.ToString() + "币";
            }
        }
        
        /// <summary>
        /// Filled only by the balance query's callback, after the server's string parses as a
        /// double. It is compared with iOrderPriceInPay before an order is confirmed.
        /// </summary>
        private double _fAccountBalance;
        public double fAccountBalance
        {
            get
            {
                return _fAccountBalance;
            }
            set
            {
                Set("fAccountBalance", ref _fAccountBalance, value);
                RaisePropertyChanged("sAccountBalanceText");
            }
        }

        public string sAccountBalanceText
        {
            get
            {
                // Formats with double.ToString under the current culture, so decimals appear as
                // the server value parsed.
                return "星光币（" + fAccountBalance.ToString() + "币）";
            }
        }

        /// <summary>
        /// Flipped by OnTitleClickedCommand. Nothing else in this class sets it.
        /// </summary>
        private bool _bSkillVisible;
        public bool bSkillVisible
        {
            get
            {
                return _bSkillVisible;
            }
            set
            {
                Set("bSkillVisible", ref _bSkillVisible, value);
            }
        }
        /// <summary>
        /// Flipped by OnTitleInOrderClickedCommand, set true when the pay window is shown and set
        /// false after a skill is picked from the in-order list.
        /// </summary>
        private bool _bSkillInOrderVisible;
        public bool bSkillInOrderVisible
        {
            get
            {
                return _bSkillInOrderVisible;
            }
            set
            {
                Set("bSkillInOrderVisible", ref _bSkillInOrderVisible, value);
            }
        }

        /// <summary>
        /// The sum of iOrderCount over every skill. The constructor and the GuruSkills setter both
        /// recompute it.
        /// </summary>
        private int _iTotalSkillOrderCount;
        public int iTotalSkillOrderCount
        {
            get
            {
                return _iTotalSkillOrderCount;
            }
            set
            {
                Set("iTotalSkillOrderCount", ref _iTotalSkillOrderCount, value);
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

        public ObservableCollection<GuruSkillInfo> GuruSkills
        {
            get
            {
                return _GuruSkills;
            }
            set
            {
                // Replacing the list rebuilds the filtered copy and the order total in one pass.
                // The loop walks GuruSkills while removing from the copy, so the collection being
                // enumerated is never changed. When the new list has items, CurrentSkill must not
                // be null, because its id is read for each item.
                Set("GuruSkills", ref _GuruSkills, value);
                GuruSkillsWithoutCurrent = new ObservableCollection<GuruSkillInfo>(value);

                int totalOrderCount = 0;
                foreach (GuruSkillInfo gSkillInfo in GuruSkills)
                {
                    totalOrderCount += gSkillInfo.iOrderCount;
                    if (gSkillInfo.iSkillId == CurrentSkill.iSkillId)
                    {
                        GuruSkillsWithoutCurrent.Remove(gSkillInfo);
                    }
                }
                iTotalSkillOrderCount = totalOrderCount;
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
                // Changing the skill recomputes the price with the existing count and rebuilds the
                // list of the other skills. For skill ids 1, 2 and 3 with id 2 current,
                // GuruSkillsWithoutCurrent becomes [1, 3]. Every entry sharing the current id is
                // removed, not just one.
                Set("CurrentSkill", ref _CurrentSkill, value);
                iOrderPriceInPay = CurrentSkill.iSkillPrice * _iOrderCountInPay;
                GuruSkillsWithoutCurrent = new ObservableCollection<GuruSkillInfo>(GuruSkills);
                foreach (GuruSkillInfo gSkillInfo in GuruSkills)
                {
                    if (gSkillInfo.iSkillId == CurrentSkill.iSkillId)
                    {
                        GuruSkillsWithoutCurrent.Remove(gSkillInfo);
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
                Set("GuruSkillsWithoutCurrent", ref _GuruSkillsWithoutCurrent, value);
            }
        }

        /// <summary>
        /// The fixed 1 to 12 choices for the month picker.
        /// </summary>
        private ObservableCollection<int> _iMonths = new ObservableCollection<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        public ObservableCollection<int> iMonths
        {
            get
            {
                return _iMonths;
            }
            set
            {
                Set("iMonths", ref _iMonths, value);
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
                // Rebuilds the day choices from the length of the chosen month in the current
                // year. A day past the new month's end resets to 1: with February in a non-leap
                // year there are 28 days, so day 30 becomes 1. DateTime.DaysInMonth throws for a
                // month outside 1 to 12.
                Set("iMonth", ref _iMonth, value);
                int days = DateTime.DaysInMonth(DateTime.Now.Year, _iMonth);
                iDays = new ObservableCollection<int>(Enumerable.Range(1, days).ToList());
                if (iDay > days)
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
                Set("iDay", ref _iDay, value);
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
                Set("iHour", ref _iHour, value);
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
                Set("iMinute", ref _iMinute, value);
            }
        }
        
        /// <summary>
        /// Stays null until iMonth is first set, which fills it.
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
                Set("iDays", ref _iDays, value);
            }
        }

        /// <summary>
        /// Hour choices 0 to 23 and, below, minute choices 0 to 59, matching DateTime's ranges.
        /// </summary>
        private ObservableCollection<int> _iHours = new ObservableCollection<int>(Enumerable.Range(0, 24).ToList());
        public ObservableCollection<int> iHours
        {
            get
            {
                return _iHours;
            }
            set
            {
                Set("iHours", ref _iHours, value);
            }
        }

        private ObservableCollection<int> _iMinutes = new ObservableCollection<int>(Enumerable.Range(0, 60).ToList());
        public ObservableCollection<int> iMinutes
        {
            get
            {
                return _iMinutes;
            }
            set
            {
                Set("iMinutes", ref _iMinutes, value);
            }
        }

        public string sOrderTimeInPayText
        {
            get
            {
                // Numbers are not zero-padded: month 3, day 5, 14:07 shows as "3月5日14时7分".
                return iMonth.ToString() + "月" + iDay.ToString() + "日" + iHour.ToString() + "时" + iMinute.ToString() + "分";
            }
        }

        /// <summary>
        /// Fields are set in order. sAvatar goes through its setter, so an empty URL becomes the
        /// placeholder. Skills are added straight to the existing collection rather than through
        /// GuruSkills, so the total is summed here. The filtered list is built only when
        /// CurrentSkill is assigned from the first skill. With no skills, CurrentSkill and
        /// GuruSkillsWithoutCurrent both stay null.
        /// </summary>
        public GuruInfo( AccompanyMasterProfile p, int pos = -1 )
        {
            iPos = pos;
            lUid = p.tUserBase.lUid;
            sAvatar = p.tUserBase.sAvatarUrl;
            sGuruName = p.tUserBase.sNickName;
            int totalOrderCount = 0;
            foreach (AccompanyMasterSkillDetail mSkill in p.vSkill)
            {
                GuruSkillInfo gSkill = new GuruSkillInfo(mSkill);
                totalOrderCount += gSkill.iOrderCount;
                GuruSkills.Add(gSkill);
            }
            iTotalSkillOrderCount = totalOrderCount;
            if (GuruSkills.Count > 0)
            {
                CurrentSkill = GuruSkills[0];
            }
        }

        public DelegateCommand OnTitleClickedCommand
        {
            get
            {
                // Every read of the property returns a new command. The empty catch drops any
                // exception from the toggle.
                return new DelegateCommand((pp) =>
                {
                    try
                    {
                        bSkillVisible = !bSkillVisible;
                    }
                    catch
                    {

                    }
                });
            }
        }
        public DelegateCommand OnTitleInOrderClickedCommand
        {
            get
            {
                return new DelegateCommand((pp) =>
                {
                    try
                    {
                        bSkillInOrderVisible = !bSkillInOrderVisible;
                    }
                    catch
                    {

                    }
                });
            }
        }

        /// <summary>
        /// Queries the buyer's coin balance. A user who is not logged in is sent to login and
        /// nothing is queried. Otherwise the request is built from the user id, its token and its
        /// token type, sent through NetImpl.Req, and answered in ActOnCall. A null packet, a
        /// non-zero iRet or an unparsable useableBalance leaves fAccountBalance unchanged.
        /// </summary>
        public DelegateCommand OnHYCoinUpdateCommand
        {
            get
            {
                return new DelegateCommand((pp) =>
                {
                    if (!Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined)
                    {
                        LoginService.Instance.Login();
                        return;
                    }

                    ZENTERIX.UserId gInfo = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                    wup.CommonRequest balanceReq = new wup.CommonRequest();
                    balanceReq.context   = "1";
                    balanceReq.version   = "1";
                    balanceReq.uid       = gInfo.lUid;
                    balanceReq.token     = gInfo.sToken;
                    balanceReq.tokenType = gInfo.iTokenType;

                    var balanceTaf = new TafReq
                    {
                        Pack = WupHelper.MakeupPacket(balanceReq, "hyudbrechargeui", "queryBalance"),
                    };
                    balanceTaf.ActOnCall += (Wup.UniPacket obj, int id, int iRet, object context)=>
                    {
                        try
                        {
                            if(obj == null || iRet != 0 )
                            {
                                return;
                            }
                            var wupResp = WupHelper.PacketToResp<wup.BalanceRsp>(obj);

                            double fAccountBalanceTemp = 0.0;
                            if(double.TryParse(wupResp.useableBalance, out fAccountBalanceTemp))
                            {
                                // The assignment is posted to the UI thread so the bound balance
                                // text updates there, whichever thread delivers the callback.
                                DispatcherHelper.InvokeOnUIAsync(() =>
                                {
                                    fAccountBalance = fAccountBalanceTemp;
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Impl.Exception( String.Format("异常:{0}", ex.ToString()) );
                        }
                    };

                    NetImpl.Req(balanceTaf);
                });
            }
        }

        /// <summary>
        /// The parameter is expected to be an object array of the owning Window and the chosen
        /// GuruSkillInfo. The checks run in order: login, count text, self-order, time, then
        /// balance. Each failure shows a message box owned by that window and returns. Bad casts
        /// and the date exception described below are caught and only logged.
        /// </summary>
        public DelegateCommand OnOrderClickedCommand
        {
            get
            {
                return new DelegateCommand((param) =>
                {
                    if (param == null)
                    {
                        Logging.Impl.Error("用户点击下单，订单异常，参数为NULL.");
                        return;
                    }
                    try
                    {
                        if (!Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined)
                        {
                            LoginService.Instance.Login();
                            return;
                        }

                        object[] _objectsInParam = (object[])param;
                        if (_objectsInParam.Length != 2 && _objectsInParam[0] is Window)
                        {
                            return;
                        }
                        // Assigning the skill here recomputes the price and the filtered list
                        // before the balance check reads iOrderPriceInPay.
                        CurrentSkill = (GuruSkillInfo)_objectsInParam[1];
                        Window parentWnd = (Window)_objectsInParam[0];
                        // Checks the text flag rather than the integer, because the integer still
                        // holds the last valid count while the box shows invalid text.
                        if (!_bOrderCountTextValid)
                        {
                            MsgBox.Impl.ShowAsync(new MessageBoxOption
                            {
                                MsgText = "请输入正确下单数量",
                                CancelVisible = false,
                                pWnd = parentWnd,
                            });
                            return;
                        }

                        ZENTERIX.UserId myInfo = CenterInfo.Instance.UserId(false);
                        // Blocks an order whose skill owner id equals the logged-in user's id.
                        if (CurrentSkill.lMTUid == myInfo.lUid)
                        {
                            MsgBox.Impl.ShowAsync(new MessageBoxOption
                            {
                                MsgText = "不能自己给自己下单哟",
                                CancelVisible = false,
                                pWnd = parentWnd,
                            });
                            return;
                        }

                        // A month earlier than the current one falls in the next year.
                        // DateTime also throws here if no month or day has been chosen yet, since
                        // both start at 0. The catch below then only logs it.
                        DateTime targetTime = new DateTime(DateTime.Now.Year, iMonth, iDay, iHour, iMinute, 0).AddYears(iMonth < DateTime.Now.Month ? 1 : 0);
                        // The time is checked against the current clock. At 15:00, a choice of
                        // today at 14:50 is rejected, while 15:10 passes. Because of the rollover
                        // above, an earlier month never fails here.
                        if (DateTime.Compare(targetTime, DateTime.Now) < 0)
                        {
                            MsgBox.Impl.ShowAsync(new MessageBoxOption
                            {
                                MsgText = "不合法的时间",
                                CancelVisible = false,
                                pWnd = parentWnd,
                            });
                            return;
                        }

                        // Equality is enough: a balance of 60 covers a price of 60. The order
                        // request is sent only if the user confirms the box.
                        if (fAccountBalance >= iOrderPriceInPay)
                        {
                            MsgBox.Impl.ShowAsync(new MessageBoxOption
                            {
                                MsgText = string.Format("确定要支付 {0} 星光币？",iOrderPriceInPay),
                                CancelVisible = true,
                                HasOwner = true,
                                pWnd = parentWnd,
                                IconType = BoxIconType.Warning,
                                act = (bool iResult)=>
                                {
                                    if(iResult)
                                    {
                                        _reqACCreateOrder();
                                    }
                                },
                            });
                        }
                        else
                        {
                            // The OK button, labelled for recharging, checks login again at click
                            // time. It opens the recharge view when logged in and the login flow
                            // otherwise.
                            MsgBox.Impl.ShowAsync(
                                new MessageBoxOption
                                {
                                    MsgText = "余额不足",
                                    CancelVisible = false,
                                    OkContent = "去充值",
                                    HasOwner = true,
                                    pWnd = parentWnd,
                                    IconType = BoxIconType.Warning,
                                    act = (bool iResult) =>
                                    {
                                        if (iResult)
                                        {
                                            if (Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined)
                                            {
                                                DispatcherProxy.ShowToRecharge(ShowRecharge.ShowType.RECHARGE, ShowRecharge.RechargeType.CURRENT_COIN);
                                            }
                                            else
                                            {
                                                LoginService.Instance.Login();
                                            }
                                        }
                                    },
                                }
                                );
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
                    }
                });
            }
        }

        public DelegateCommand OnSkillInOrderClickedCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // The skill change runs on the UI thread and then hides the in-order skill
                        // list.
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            CurrentSkill = obj as GuruSkillInfo;
                            bSkillInOrderVisible = false;
                        });
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
                    }
                });
            }
        }

        public DelegateCommand OnOrderCountInPayAddCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Raises the count by one, up to 999. Writing the text back keeps the box
                        // and the validity flag in step, and the text setter parses it and
                        // reassigns the same count.
                        if (iOrderCountInPay < 999)
                        {
                            iOrderCountInPay = iOrderCountInPay + 1;
                        }
                        else
                        {
                            iOrderCountInPay = 999;
                        }
                        sOrderCountInPay = iOrderCountInPay.ToString();
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
                    }
                });
            }
        }

        public DelegateCommand OnOrderCountInPayReduceCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Lowers the count by one, down to 1, then syncs the text the same way as
                        // the add command.
                        if (iOrderCountInPay > 1)
                        {
                            iOrderCountInPay = iOrderCountInPay - 1;
                        }
                        else
                        {
                            iOrderCountInPay = 1;
                        }
                        sOrderCountInPay = iOrderCountInPay.ToString();
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
                    }
                });
            }
        }

        /// <summary>
        /// Opens the pay window after a login check. It needs at least one skill and resets the
        /// selection to the first skill. The parameter is cast to the owning Window. The manager is
        /// given its own CurrentGuruInfo and that instance's iPos, not necessarily this object.
        /// </summary>
        public DelegateCommand OnOrderPayShowCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (!Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined)
                        {
                            LoginService.Instance.Login();
                            return;
                        }

                        if(GuruSkills.Count < 1)
                        {
                            Logging.Impl.Error("用户点击下单，但是大神一个技能都没有.");
                            return;
                        }
                        
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            CurrentSkill = GuruSkills[0];
                            bSkillInOrderVisible = true;
                            // Marking the source as detail makes _reqACCreateOrder fill sSrcExt
                            // with a room pid.
                            CurrentSkill.iSrcType = ACOrderSource.SRC_DETAIL;
                            GuruInfosManagerVM.Instance.ShowOrderPayWindow(GuruInfosManagerVM.Instance.CurrentGuruInfo, (Window)obj, GuruInfosManagerVM.Instance.CurrentGuruInfo.iPos);
                        });
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
                    }
                });
            }
        }

        /// <summary>
        /// After a login check, posts a chat request for this profile's uid, nickname and avatar,
        /// then logs it.
        /// </summary>
        public DelegateCommand ToChatCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (!Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined)
                        {
                            LoginService.Instance.Login();
                            return;
                        }
                        ChatToUser chatToUser = new ChatToUser();
                        chatToUser.lUid = lUid;
                        chatToUser.sNick = sGuruName;
                        chatToUser.sAvatar = sAvatar;

                        UIDispatcher.Instance.PostMessage(chatToUser);
                        Logging.Impl.Info(String.Format("用户陪玩跳转到私信用户 lUid={0},sNick={1},sAvatar={2}", lUid, chatToUser.sNick, chatToUser.sAvatar));
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
                    }
                });
            }
        }

        /// <summary>
        /// Presets the picker to ten minutes from now, so a fresh dialog passes the past-time
        /// check. Month is set first so iDays is rebuilt before the day is chosen. At 23:55 on 31
        /// December this gives 1 January 00:05. Since month 1 is below the current month 12, the
        /// order code rolls it into the next year.
        /// </summary>
        public void initTargetTime()
        {
            DateTime futureDateTime = DateTime.Now.AddMinutes(10);
            iMonth = futureDateTime.Month;
            iDay = futureDateTime.Day;
            iHour = futureDateTime.Hour;
            iMinute = futureDateTime.Minute;
        }

        /// <summary>
        /// Builds and sends the create-order request from the current skill and count. iPrice is
        /// the skill price times 100, and lCost is the count times that. A price of 20 with 3
        /// orders gives iPrice 2000 and lCost 6000. The source type is stored offset by 100.
        /// </summary>
        private void _reqACCreateOrder()
        {
            var acCreateOrderReq = new ACCreateOrderReq { };
            acCreateOrderReq.tId      = Zenterix.MsgBus.CenterInfo.Instance.UserId(true);
            acCreateOrderReq.lMTUid   = CurrentSkill.lMTUid;
            acCreateOrderReq.iNum     = iOrderCountInPay;
            acCreateOrderReq.iSkillId = CurrentSkill.iSkillId;
            acCreateOrderReq.iPayType = 0;
            acCreateOrderReq.iPrice   = CurrentSkill.iSkillPrice * 100;
            acCreateOrderReq.iSrcType = (int)CurrentSkill.iSrcType + 100;
            acCreateOrderReq.lCost    = acCreateOrderReq.iNum * acCreateOrderReq.iPrice;
            if(CurrentSkill.iSrcType == ACOrderSource.SRC_DETAIL || CurrentSkill.iSrcType == ACOrderSource.SRC_ROOM_EXT )
            {
                // A zero lPid is filled from the current room pid and written back onto the skill
                // object itself, so later orders reuse it. sSrcExt carries it as decimal text.
                if(CurrentSkill.lPid == 0)
                {
                    CurrentSkill.lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                }
                acCreateOrderReq.sSrcExt = CurrentSkill.lPid.ToString();
            }
            // The picked month, day, hour and minute are read as local time in the current year
            // (the next one for an earlier month), then converted to UTC. The difference from
            // 1970-01-01 00:00 gives Unix seconds, so
            // 1970-01-02 00:00 UTC becomes 86400. The epoch has no DateTimeKind, and subtracting
            // DateTime values ignores Kind, so the UTC conversion must happen first.
            DateTime yourDate = (new DateTime(DateTime.Now.Year, iMonth, iDay, iHour, iMinute, 0).AddYears(iMonth < DateTime.Now.Month ? 1 : 0)).ToUniversalTime();
            DateTime epochDate = new DateTime(1970, 1, 1, 0, 0, 0);
            // Seconds are fixed at 0, so the long cast drops nothing but rounding noise.
            acCreateOrderReq.iServiceTime = (long)(yourDate - epochDate).TotalSeconds;
            Logging.Impl.Info(String.Format("用户陪玩下单 lUid={0},lMTUid={1},iNum={2},iSkillId={3},iPayType={4},iPrice={5},iSrcType={6},sSrcExt={7},iServiceTime={8}/{9} {10}:{11}=>{12},lPid={13}",
                                                   acCreateOrderReq.tId.lUid, CurrentSkill.lMTUid, iOrderCountInPay, CurrentSkill.iSkillId, acCreateOrderReq.iPayType, CurrentSkill.iSkillPrice, acCreateOrderReq.iSrcType, acCreateOrderReq.sSrcExt, iMonth, iDay, iHour, iMinute, acCreateOrderReq.iServiceTime, CurrentSkill.lPid));
            var taf = new TafReq
            {
                Pack = WupHelper.MakeupPacket(acCreateOrderReq, "accompanyui", "acCreateOrder"),
            };
            taf.ActOnCall += (packet, id, iRet, objExtren) =>
            {
                // The balance is refreshed first on every reply, success or failure. The command
                // ignores its parameter.
                OnHYCoinUpdateCommand?.Execute(null);   // 更新余额

                try
                {
                    // A transport failure or non-zero return is only logged. No message is shown,
                    // and the pay window stays open.
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Info(String.Format("用户陪玩下单,回包 iRet={0}", iRet));
                        return;
                    }

                    var acCreateOrderRsp = WupHelper.PacketToResp<ACCreateOrderRsp>(packet);
                    Logging.Impl.Info(String.Format("用户陪玩下单,回包 lUid={0},lMTUid={1},iNum={2},iSkillId={3},iPayType={4},iPrice={5},iSrcType={6},sSrcExt={7},iServiceTime={8}/{9} {10}:{11}=>{12},lPid={13},iRet={14},sDes={15},sOrderId={16},tRet.iRet={17}",
                                    acCreateOrderReq.tId.lUid, CurrentSkill.lMTUid, iOrderCountInPay, CurrentSkill.iSkillId, acCreateOrderReq.iPayType, CurrentSkill.iSkillPrice, acCreateOrderReq.iSrcType, acCreateOrderReq.sSrcExt, iMonth, iDay, iHour, iMinute, acCreateOrderReq.iServiceTime, CurrentSkill.lPid,
                                    acCreateOrderRsp.tRet.iRet, acCreateOrderRsp.tRet.sDes, acCreateOrderRsp.sOrderId, acCreateOrderRsp.tRet.iRet)); 

                    // A business error from the server shows its description and then returns.
                    // The window stays open and no chat is opened.
                    if(acCreateOrderRsp.tRet.iRet != 0)
                    {
                        MsgBox.Impl.ShowAsync(
                            new MessageBoxOption
                            {
                                MsgText = acCreateOrderRsp.tRet.sDes,
                                CancelVisible = false,
                            }
                            );
                        return;
                    }

                    // On success the pay window is closed on the UI thread; the flag passed is
                    // true unless the order came from the room source. Then a chat with the skill
                    // owner opens, carrying the new order id.
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        GuruInfosManagerVM.Instance.CloseOrderPayWindow(CurrentSkill.iSrcType != ACOrderSource.SRC_ROOM);

                        // 跳转到私信页面
                        ChatToUser chatToUser = new ChatToUser();
                        chatToUser.lUid = CurrentSkill.lMTUid;
                        chatToUser.sAvatar = sAvatar;
                        chatToUser.sNick = sGuruName;
                        chatToUser.bSubscribe = false;      // 保证焦点在大厅去
                        chatToUser.sJiaoyouOrderId = acCreateOrderRsp.sOrderId;
                        chatToUser.iJiaoyouOrderState = 1;
                        UIDispatcher.Instance.PostMessage(chatToUser);
                     
                        Logging.Impl.Info( String.Format("用户陪玩下单跳转到私信用户 lUid={0},sNick={1},sAvatar={2}", lUid, chatToUser.sNick, chatToUser.sAvatar) );
                    });
                }             
                catch (Exception ex)
                {
                    Logging.Impl.Exception(String.Format("异常:{0}", ex.ToString()));
                }
            };
            NetImpl.Req(taf);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of key with MD5 and returns the 16 bytes as 32 lowercase hex
        /// characters, two per byte from the x2 format.
        /// </summary>
        private string _getMd5(String key)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] inputBytes = Encoding.UTF8.GetBytes(key);
            byte[] hash = md5.ComputeHash(inputBytes);

            StringBuilder sb = new StringBuilder();
            foreach (byte value in hash)
            {
                sb.Append(value.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
