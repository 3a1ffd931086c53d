/*
 * Backs an order panel for one user profile: it holds that profile's name, avatar and skills, the
 * chosen skill, an order count, a service time picked by month, day, hour and minute, and the
 * account balance, and raises a change notice for each through Set. Assigning CurrentSkill or
 * iOrderCountInPay sends an acCreateOrderAffirmPannel request, and its reply fills the shown
 * price, the stored cost and the discount type before turning OrderEnable on. The order command
 * waits for that flag, checks login, count text, self-ordering, time and balance, then asks for
 * confirmation and calls AcCompliantCreateOrder. The order reply shows a toast box, shows the
 * server's error text, or closes the pay window and posts a chat message carrying the new order
 * id. Network replies arrive in callbacks, and box and window work is queued to the UI thread.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.WelriVo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Windows;
using Wup;
using wup;

using hmbMsgBus = BelvaTra.MsgBus.MsgService;
using msgBusCM = BelvaTra.MsgBus.MsgBusCrossMode;
using Log = BelvaTra.Log;

namespace Zenterix.OrderModule.ViewModel
{
    public class GuruInfo : ViewModelBase
    {
        private long _lUid = 0;
        private string _strPos = "";
        private string _sGuruName = "";
        /// <summary>
        /// Default avatar pack URI, also used by the sAvatar setter whenever it is given an empty
        /// string.
        /// </summary>
        private string _sAvatar = "pack://application:,,,/Zenterix.OrderModule;Component/Resources/empty_img.png";
        /// <summary>
        /// The count as a number. It is kept in step with the text in _sOrderCountInPay only while
        /// that text parses to 1..999.
        /// </summary>
        private int _iOrderCountInPay = 1;
        /// <summary>
        /// False once the last typed count text was not a whole number from 1 to 999. The order
        /// command refuses to order while it is false.
        /// </summary>
        private bool _bOrderCountTextValid = true;
        private string _sOrderCountInPay = "1";
        /// <summary>
        /// Set false while a price request is pending and true only after a reply without errors,
        /// so ordering waits for a fresh price.
        /// </summary>
        private bool _orderEnable = false;
        /// <summary>
        /// Discount type from the last price reply. It is sent back unchanged in the order request.
        /// </summary>
        private int _curDisType = 0;
        /// <summary>
        /// Price in whole units shown to the user and compared with the balance. It holds 1 until
        /// the first price reply arrives.
        /// </summary>
        private long _iOrderPriceInPay = 1;
        /// <summary>
        /// Cost exactly as the last price reply sent it, at 100 times scale. It is passed on
        /// unchanged as lCost in the order request.
        /// </summary>
        private long _lOrderCost = 100;
        /// <summary>
        /// Balance parsed from the queryBalance reply. It stays at its last value when parsing
        /// fails.
        /// </summary>
        private double _fAccountBalance = 0;
        private bool _bSkillVisible = false;
        private bool _bSkillInOrderVisible = false;
        private int _iTotalSkillOrderCount = 0;
        private ObservableCollection<GuruSkillInfo> _GuruSkills = new ObservableCollection<GuruSkillInfo>();
        private GuruSkillInfo _CurrentSkill = null;
        /// <summary>
        /// Stays null until GuruSkills or CurrentSkill is assigned. The constructor fills the skill
        /// list without either setter, so it is still null afterwards.
        /// </summary>
        private ObservableCollection<GuruSkillInfo> _GuruSkillsWithoutCurrent = null;
        private ObservableCollection<int> _iMonths = new ObservableCollection<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        /// <summary>
        /// Month, day, hour and minute all start at 0 and hold no valid date until InitTargetTime
        /// runs. Building a DateTime from month 0 throws.
        /// </summary>
        private int _iMonth = 0;
        private int _iDay = 0;
        private int _iHour = 0;
        private int _iMinute = 0;
        /// <summary>
        /// Null until iMonth is first assigned. After that it is rebuilt to list the days of the
        /// chosen month.
        /// </summary>
        private ObservableCollection<int> _iDays = null;
        private ObservableCollection<int> _iHours = new ObservableCollection<int>(Enumerable.Range(0, 24).ToList());
        private ObservableCollection<int> _iMinutes = new ObservableCollection<int>(Enumerable.Range(0, 60).ToList());
        public long lUid { get { return _lUid; } set { Set("lUid", ref _lUid, value); } }
        public string strPos { get { return _strPos; } set { Set("strPos", ref _strPos, value); } }
        public string sGuruName { get { return _sGuruName; } set { this.Set("sGuruName", ref _sGuruName, value); } }
        /// <summary>
        /// An empty string is replaced by the default image. Null is not equal to "" and so is
        /// stored as null.
        /// </summary>
        public string sAvatar
        {
            get { return _sAvatar; }
            set
            {
                string avatar = "pack://application:,,,/Zenterix.OrderModule;Component/Resources/empty_img.png";
                if (value != "") avatar = value;
                this.Set("sAvatar", ref _sAvatar, avatar);
            }
        }
        public int iOrderCountInPay
        {
            get { return _iOrderCountInPay; }
            // The price request is sent on every assignment, whether or not the value changed, and
            // it reads CurrentSkill. With no skill chosen, the resulting exception is caught and
            // logged there.
            set
            {
                Set("iOrderCountInPay", ref _iOrderCountInPay, value);
                AcCreateOrderAffirmPannel();
            }
        }
        public bool OrderEnable
        {
            get { return _orderEnable; }
            set { Set("OrderEnable", ref _orderEnable, value); }
        }
        public int CurDisType
        {
            get { return _curDisType; }
            set { Set("CurDisType", ref _curDisType, value); }
        }
        public string sOrderCountInPay
        {
            get { return _sOrderCountInPay; }
            // The text is stored even when it is invalid, so the box shows what was typed. Only
            // valid text moves the numeric count and so sends a new price request.
            set
            {
                Set("sOrderCountInPay", ref _sOrderCountInPay, value);

                int orderCount = 0;
                // int.TryParse accepts surrounding spaces and a sign. For example, "12" sets the
                // count to 12, while "0", "1000" and "abc" clear the flag and leave the count as
                // it was.
                _bOrderCountTextValid = int.TryParse(_sOrderCountInPay, out orderCount);
                _bOrderCountTextValid = _bOrderCountTextValid && (orderCount >= 1 && orderCount <= 999);
                if (_bOrderCountTextValid) iOrderCountInPay = orderCount;
            }
        }
        public long iOrderPriceInPay
        {
            get { return _iOrderPriceInPay; }
            set { Set("iOrderPriceInPay", ref _iOrderPriceInPay, value); }
        }
        public double fAccountBalance
        {
            get { return _fAccountBalance; }
            set { Set("fAccountBalance", ref _fAccountBalance, value); }
        }

        public bool bSkillVisible
        {
            get { return _bSkillVisible; }
            set { Set("bSkillVisible", ref _bSkillVisible, value); }
        }

        public bool bSkillInOrderVisible
        {
            get { return _bSkillInOrderVisible; }
            set { Set("bSkillInOrderVisible", ref _bSkillInOrderVisible, value); }
        }

        public int iTotalSkillOrderCount
        {
            get { return _iTotalSkillOrderCount; }
            // sTotalSkillOrderCount has no backing field, so its change has to be raised here by
            // hand for bound text to refresh.
            set
            {
                this.Set("iTotalSkillOrderCount", ref _iTotalSkillOrderCount, value);
                this.RaisePropertyChanged("sTotalSkillOrderCount");
            }
        }

        public string sTotalSkillOrderCount
        {
            // Builds the label from the current total. For example, a total of 7 places 7 between
            // the fixed prefix and suffix.
            get { return "已接单" + iTotalSkillOrderCount.ToString() + "次"; }
        }

        public ObservableCollection<GuruSkillInfo> GuruSkills
        {
            get { return _GuruSkills; }
            // Sums iOrderCount over the new list, for example 3 and 5 give 8. It also builds a
            // copy with every entry whose skill id matches CurrentSkill removed, so CurrentSkill
            // must already be set.
            set
            {
                this.Set("GuruSkills", ref _GuruSkills, value);
                GuruSkillsWithoutCurrent = new ObservableCollection<GuruSkillInfo>(value);
                int count = 0;
                foreach (GuruSkillInfo item in GuruSkills)
                {
                    count += item.iOrderCount;
                    if (item.iSkillId == CurrentSkill.iSkillId) GuruSkillsWithoutCurrent.Remove(item);
                }
                iTotalSkillOrderCount = count;
            }
        }

        public GuruSkillInfo CurrentSkill
        {
            get { return _CurrentSkill; }
            // A non-null skill is expected, because its iSkillId is read when rebuilding the
            // other-skills list. The price request is sent with the new skill before that list is
            // rebuilt.
            set 
            {
                Set("CurrentSkill", ref _CurrentSkill, value);
                AcCreateOrderAffirmPannel();

                // Removes every entry sharing the chosen skill's id, not only the chosen object,
                // so the list shows the other skills.
                GuruSkillsWithoutCurrent = new ObservableCollection<GuruSkillInfo>(GuruSkills);
                foreach(GuruSkillInfo item in GuruSkills) 
                {
                    if (item.iSkillId == CurrentSkill.iSkillId) GuruSkillsWithoutCurrent.Remove(item);
                }
            }
        }

        public ObservableCollection<GuruSkillInfo> GuruSkillsWithoutCurrent
        {
            get { return _GuruSkillsWithoutCurrent; }
            set { this.Set("GuruSkillsWithoutCurrent", ref _GuruSkillsWithoutCurrent, value); }
        }

        public ObservableCollection<int> iMonths { get { return _iMonths; } set { Set("iMonths", ref _iMonths, value); } }

        public int iMonth
        {
            get { return _iMonth; }
            // Each assignment replaces iDays with a new collection of days counted in the current
            // calendar year. For example, month 4 gives 1..30 and moves a chosen day of 31 back to
            // 1. Month values outside 1..12 make DaysInMonth throw.
            set
            {
                Set("iMonth", ref _iMonth, value);
                //计算当月天数
                int daysInMonth = DateTime.DaysInMonth(DateTime.Now.Year, _iMonth);
                iDays = new ObservableCollection<int>(Enumerable.Range(1, daysInMonth).ToList());
                //如果超过当月天数, 重置当日
                if (iDay > daysInMonth) iDay = 1;
            }
        }

        public int iDay
        { 
            get { return _iDay; }
            set { Set("iDay", ref _iDay, value); }
        }

        public int iHour
        {
            get { return _iHour; }
            set { Set("iHour", ref _iHour, value); }
        }
        
        public int iMinute
        {
            get { return _iMinute; }
            set { Set("iMinute", ref _iMinute, value); }
        }

        public ObservableCollection<int> iDays
        {
            get { return _iDays; }
            set { Set("iDays", ref _iDays, value); }
        }
        
        public ObservableCollection<int> iHours { get { return _iHours; } set { Set("iHours", ref _iHours, value); } }

        public ObservableCollection<int> iMinutes { get { return _iMinutes; } set { Set("iMinutes", ref _iMinutes, value); } }
        /// <summary>
        /// Fills the skill list by adding to the existing collection instead of going through the
        /// GuruSkills setter. That leaves CurrentSkill null, sends no price request and leaves
        /// GuruSkillsWithoutCurrent null.
        /// </summary>
        public GuruInfo(AccompanyMasterProfile p, string pos = "")
        {
            this.strPos = pos;
            this.lUid = p.tUserBase.lUid;
            this.sAvatar = p.tUserBase.sAvatarUrl;
            this.sGuruName = p.tUserBase.sNickName;
            
            int count = 0;
            // Each raw skill from the profile is wrapped in a GuruSkillInfo, and its order count
            // is added to the running total shown in sTotalSkillOrderCount.
            foreach (GuruSkillInfo item in p.vSkill.Select(skill => new GuruSkillInfo(skill)))
            {
                count += item.iOrderCount;
                GuruSkills.Add(item);
            }
            iTotalSkillOrderCount = count;
        }

        //初始化目标时间
        public void InitTargetTime()
        {
            // Picks a time ten minutes from now. iMonth is set before iDay because the iMonth
            // setter rebuilds iDays and may reset the day. For example, 23:55 on 31 March gives 1
            // April 00:05: month 4 gives 30 days, then day 1.
            DateTime dateTime = DateTime.Now.AddMinutes(10);
            iMonth = dateTime.Month;
            iDay = dateTime.Day;
            iHour = dateTime.Hour;
            iMinute = dateTime.Minute;
        }

        /// <summary>
        /// With a discount type above 0, the discount's source price is sent. Otherwise the skill
        /// price is multiplied by 100, so a skill price of 12 sends 1200.
        /// </summary>
        private int GetOrderPrice()
        {
            if (CurrentSkill.tDisc.iType > 0) return CurrentSkill.tDisc.iSrcPrice;
            return CurrentSkill.iSkillPrice * 100;
        }

        /// <summary>
        /// Turns the picked fields into Unix seconds. For example, picking 5 January while the
        /// current month is November gives 5 January of the next year, converted to UTC and counted
        /// from 1970-01-01.
        /// </summary>
        private int GetServiceTime()
        {
            // A month earlier than the current one falls in the next year.
            DateTime dateTime = new DateTime(DateTime.Now.Year, iMonth, iDay, iHour, iMinute, 0).AddYears(iMonth < DateTime.Now.Month ? 1 : 0);
            // The built DateTime has Unspecified kind, which ToUniversalTime treats as local time.
            // The result is then cast from double seconds to int.
            dateTime = dateTime.ToUniversalTime();
            var timeStart = new System.DateTime(1970, 1, 1, 0, 0, 0);
            return (int)dateTime.Subtract(timeStart).TotalSeconds;
        }

        private void AcCreateOrderAffirmPannel()
        {
            try
            {
                // Cleared before sending so an order cannot be placed with the price of the
                // previous skill or count while this request is in flight.
                OrderEnable = false;
                // Despite its name, rspData holds the request: the user id, the skill owner's uid,
                // the count and the skill id. The reply goes to
                // OnAcCreateOrderAffirmPannelCallRsp.
                ACCreateOrderAffirmPannelReq rspData = new ACCreateOrderAffirmPannelReq()
                {
                    tId = FXService.Instance.UserId(),
                    lMasterUid = CurrentSkill.lMTUid,
                    iNum = iOrderCountInPay,
                    iSkillId = CurrentSkill.iSkillId
                };

                TafReq packet = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket<ACCreateOrderAffirmPannelReq>(rspData, "accompanyui", "acCreateOrderAffirmPannel"),
                    OnCallRsp = OnAcCreateOrderAffirmPannelCallRsp
                };
                NetService.Instance.Req(packet);

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OnAcCreateOrderAffirmPannelCallRsp(TafRsp packet)
        {
            try
            {
                // Any transport or call error returns early, so OrderEnable stays false and
                // ordering remains blocked until a later price request succeeds.
                if (packet.iSuccess != 0 || packet.retCode != 0)
                {
                    LogHelper.LogError(string.Format("acCreateOrderAffirmPannel call rsp error, iSuccess:{0}, retCode:{1}", packet.iSuccess, packet.retCode));
                    return;
                }

                var rsp = WupHelper.PacketToResp<ACCreateOrderAffirmPannelRsp>(packet.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("acCreateOrderAffirmPannel call rsp error, rsp is null.");
                    return;
                }

                // A non-empty message is shown as a warning, owned by the pay window's handle or
                // by no window if none is open. Returning here also leaves OrderEnable false.
                if (!string.IsNullOrWhiteSpace(rsp.sMessage))
                {
                    BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption()
                    {
                        Icon = IconType.Warning,
                        CancelVisible = false,
                        MsgText = rsp.sMessage
                    }, GuruInfosManagerVM.Instance._orderPayWindow?.hwndOwner ?? IntPtr.Zero);
                    LogHelper.LogInfo("acCreateOrderAffirmPannel call rsp error msg, sMessage:" + rsp.sMessage);
                    return;
                }

                LogHelper.LogInfo(string.Format("acCreateOrderAffirmPannel call rsp finish, iPrice={0}, lCost={1}, iDisType={2}", rsp.iPrice, rsp.lCost, rsp.iDisType));
                // The server sends the cost at a scale of 100 times. Integer division drops the
                // remainder, so 1250 gives 12. The order request sends the full cost as received.
                iOrderPriceInPay = rsp.lCost / 100;
                _lOrderCost = rsp.lCost;
                // Each field is stored before OrderEnable turns true, so an order placed
                // afterwards sends the cost and discount type from this reply.
                CurDisType = rsp.iDisType;
                // Passes the reply's discount and discount type on to the chosen skill, whose
                // discount is sent again in the order request.
                CurrentSkill.GenDiscountsPrice(rsp.tDisc, rsp.iDisType);
                OrderEnable = true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Packs the chosen skill, the count, the computed price, the discount, the stored cost and
        /// the service time into one request. The owner window handle travels as reqContext so the
        /// reply can place its boxes on that window.
        /// </summary>
        private void AcCompliantCreateOrder(IntPtr hwndOwner)
        {
            try
            {
                if (CurrentSkill == null)
                {
                    LogHelper.LogError("acCompliantCreateOrder fail, CurrentSkill is null.");
                    return;
                }

                ACCompliantCreateOrderReq rspData = new ACCompliantCreateOrderReq()
                {
                    tId = FXService.Instance.UserId(true),
                    lMTUid = CurrentSkill.lMTUid,
                    iNum = iOrderCountInPay,
                    iSkillId = CurrentSkill.iSkillId,
                    iPayType = 0,
                    iPrice = GetOrderPrice(),
                    iSrcType = (int)CurrentSkill.iSrcType + 100,
                    tDisc = CurrentSkill.tDisc,
                    iDisType = CurDisType,
                    lCost = _lOrderCost,
                    iServiceTime = GetServiceTime()
                };
                // For room and homepage sources, a missing pid is taken from the manager's current
                // room pid and stored back on the skill, so later orders on that skill reuse it.
                if (CurrentSkill.iSrcType == ACOrderSource.AC_SRC_ROOM || CurrentSkill.iSrcType == ACOrderSource.AC_SRC_HOMEPAGE)
                {
                    if (CurrentSkill.lPid == 0) CurrentSkill.lPid = GuruInfosManagerVM.Instance.lRoomPid;
                    rspData.lPid = CurrentSkill.lPid;
                }

                TafReq packet = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket<ACCompliantCreateOrderReq>(rspData, "accompanyui", "acCompliantCreateOrder"),
                    OnCallRsp = OnAcCompliantCreateOrderCallRsp,
                    reqContext = hwndOwner
                };
                NetService.Instance.Req(packet);

                // The request is serialized to JSON only for the log line, after it has already
                // been handed to the network service.
                string sJson = JsonSerializer.Serialize(rspData);
                LogHelper.LogInfo("acCompliantCreateOrder finish, req:" + sJson);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// A toast with a title and non-blank content takes precedence and ends handling without
        /// looking at tRet. Next, a non-zero tRet shows the server's text. Only when neither
        /// applies is the order treated as created.
        /// </summary>
        private void OnAcCompliantCreateOrderCallRsp(TafRsp packet)
        {
            try
            {
                if (packet.iSuccess != 0 || packet.retCode != 0)
                {
                    LogHelper.LogError(string.Format("acCompliantCreateOrder call rsp error, iSuccess:{0}, retCode:{1}", packet.iSuccess, packet.retCode));
                    return;
                }

                var rsp = WupHelper.PacketToResp<ACCompliantCreateOrderRsp>(packet.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("acCompliantCreateOrder call rsp error, rsp is null.");
                    return;
                }
                var tToast = rsp.tToast;
                var hwndOwner = IntPtr.Zero;
                // Recovers the owner window handle sent with the request. Without one, boxes are
                // shown with IntPtr.Zero as owner.
                if (packet.reqContext != null && packet.reqContext is IntPtr) hwndOwner = (IntPtr)packet.reqContext;
                if (tToast != null && !string.IsNullOrEmpty(tToast.sTitle) && !string.IsNullOrWhiteSpace(tToast.sContent))
                {
                    // Queued to the UI thread because it closes windows and builds interop
                    // handles. The early return below happens before this work runs.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            // Any source other than the letter source counts as from home. When
                            // the pay window is owned by the guru info window and that window is
                            // flagged bCross, the box owner is switched to the video top window
                            // handle.
                            bool bFromHome = CurrentSkill.iSrcType != ACOrderSource.AC_SRC_LETTER;
                            var window = GuruInfosManagerVM.Instance;
                            if (bFromHome && window._guruInfoWindow != null)
                            {
                                var helper = new System.Windows.Interop.WindowInteropHelper(window._guruInfoWindow);
                                if (window._orderPayWindow.hwndOwner == helper.Handle && window._guruInfoWindow.bCross)
                                {
                                    hwndOwner = FXService.Instance.VideoTopWndHanle;
                                }
                            }
                            // Closes the pay window before the box is shown, passing the same
                            // from-home flag used to choose the owner.
                            window.CloseOrderPayWindow(bFromHome);

                            string sUrl = "";
                            // Uses the icon URL of the first placeholder key, in the map's
                            // enumeration order, that appears in the toast content. With no match,
                            // no icon URL is passed.
                            if (tToast.mpPlaceHolder2IconUrl != null)
                            {
                                foreach (string s in tToast.mpPlaceHolder2IconUrl.Keys)
                                {
                                    if (tToast.sContent.Contains(s))
                                    {
                                        sUrl = tToast.mpPlaceHolder2IconUrl[s];
                                        break;
                                    }
                                }
                            }

                            // Offers the go-to button only when both the pid and the room id are
                            // positive. Otherwise only an acknowledge button is shown.
                            bool jumpLink = (tToast.lPid > 0 && tToast.iRoomId > 0);
                            ShowOrderMsgBox(tToast.sTitle, tToast.sContent, jumpLink, sUrl, tToast.lPid, hwndOwner);
                            LogHelper.LogError(string.Format("acCompliantCreateOrder call rsp toast tips show, sTitle:{0}, sContent:{1}, lPid:{2}, iRoomId:{3}",
                                tToast.sTitle, tToast.sContent, tToast.lPid, tToast.iRoomId));
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    });
                    return;
                }

                // A non-zero server result shows its description and leaves the pay window open so
                // the user can retry.
                if (rsp.tRet.iRet != 0)
                {
                    BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption()
                    {
                        MsgText = rsp.tRet.sDes,
                        CancelVisible = false
                    }, hwndOwner);
                    LogHelper.LogInfo(string.Format("acCompliantCreateOrder call rsp warn, iRet:{0}, sDes:{1}", rsp.tRet.iRet, rsp.tRet.sDes));
                    return;
                }

                // On success, closes the pay window and opens a chat with the skill owner. The
                // chat carries the new order id with order state 1.
                GuruInfosManagerVM.Instance.CloseOrderPayWindow(CurrentSkill.iSrcType != ACOrderSource.AC_SRC_LETTER);
                hmbMsgBus.PostMsg(new ChatToUser()
                {
                    lUid = CurrentSkill.lMTUid,
                    sAvatar = sAvatar,
                    sNick = sGuruName,
                    bSubscribe = false,
                    sJiaoyouOrderId = rsp.sOrderId,
                    iJiaoyouOrderState = 1
                });
                LogHelper.LogInfo(string.Format("acCompliantCreateOrder call rsp finish, lMasterUid:{0}, sNick:{1}, sJiaoyouOrderId:{2}", lUid, sGuruName, rsp.sOrderId));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Builds a message box on the UI thread. With hasCancel, it offers cancel and go-to
        /// buttons; otherwise it offers a single acknowledge button.
        /// </summary>
        private void ShowOrderMsgBox(string title, string content, bool hasCancel, string sUrl, long lPid, IntPtr hwndOwner)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    MsgBoxInfo info = new MsgBoxInfo()
                    {
                        Title = title,
                        Content = content,
                        IconUrl = sUrl,
                        OwnerHandle = hwndOwner
                    };
                    
                    if (hasCancel)
                    {
                        info.BtnTypeType = BtnType.Cancel | BtnType.Confirm;
                        info.CancelBtnText = "取消";
                        info.ConfirmBtnText = "立即前往";
                    }
                    else
                    {
                        info.BtnTypeType = BtnType.Confirm;
                        info.ConfirmBtnText = "我知道了";
                    }
                    MsgBoxWnd msgBox = new MsgBoxWnd();
                    var result = msgBox.ShowMsgBox(info);
                    // Tests the Confirm bit of the returned flags. Confirming with a go-to link
                    // posts an EnterWatch message only when the target pid differs from the room
                    // pid already being watched, so confirming on the current room does nothing
                    // more.
                    if ((result & BtnType.Confirm) == BtnType.Confirm)
                    {
                        if (hasCancel && GuruInfosManagerVM.Instance.lRoomPid != lPid)
                        {
                            hmbMsgBus.PostMsg(new VelreNex.SolvoVo.EnterWatch()
                            {
                                bEnter = true,
                                iSourceType = 0,
                                lPid = lPid,
                                BusinessName = "接单Toast弹窗"
                            });
                        }
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        /// <summary>
        /// Picks the first skill as the current one, which sends a price request through the
        /// setter, shows the skill list and marks the source as the room. An empty list is logged
        /// and nothing changes.
        /// </summary>
        public void UpdateCurrentSkill()
        {
            try
            {
                if (GuruSkills.Count < 1)
                {
                    Log.LogUtils.Error("OrderModule", "用户点击下单，但是大神一个技能都没有.");
                    return;
                }
                CurrentSkill = GuruSkills[0];
                bSkillInOrderVisible = true;
                CurrentSkill.iSrcType = ACOrderSource.AC_SRC_ROOM;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region Commands

        /// <summary>
        /// Each read returns a new command object. The command flips bSkillVisible on each run.
        /// </summary>
        public DelegateCommand OnTitleClickedCommand
        {
            get
            {
                return new DelegateCommand((object pp) =>
                {
                    bSkillVisible = !bSkillVisible;
                });
            }
        }

        /// <summary>
        /// Flips whether the skill list inside the order panel is shown.
        /// </summary>
        public DelegateCommand OnTitleInOrderClickedCommand
        {
            get
            {
                return new DelegateCommand((object pp) =>
                {
                    bSkillInOrderVisible = !bSkillInOrderVisible;
                });
            }
        }

        /// <summary>
        /// Queries the account balance. When the user is not logged in, it opens the login prompt
        /// instead and sends no query.
        /// </summary>
        public DelegateCommand OnHYCoinUpdateCommand
        {
            get
            {
                return new DelegateCommand((object pp) =>
                {
                    if (!FXService.Instance.bLogined)
                    {
                        LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                        return;
                    }

                    UserId uid = FXService.Instance.UserId();

                    // The request carries the user's uid, token and token type from FXService.
                    CommonRequest rspData = new CommonRequest();
                    rspData.context = "1";
                    rspData.version = "1";
                    rspData.uid = uid.lUid;
                    rspData.token = uid.sToken;
                    rspData.tokenType = uid.iTokenType;

                    TafReq packet = new TafReq();
                    packet.reqPack = WupHelper.MakeupPacket<CommonRequest>(rspData, "hyudbrechargeui", "queryBalance");
                    packet.OnCallRsp += (TafRsp obj) =>
                    {
                        try
                        {
                            if (obj.iSuccess != 0 || obj.retCode != 0)
                            {
                                Log.LogUtils.Error("OrderModule", string.Format("queryBalance fail: iSuccess={0} , retCode={1}", obj.iSuccess, obj.retCode));
                                return;
                            }

                            var rsp = WupHelper.PacketToResp<BalanceRsp>(obj.rspPack);
                            Log.LogUtils.Log("OrderModule", "下单账户余额 = " + rsp.useableBalance);
                            double balance = 0;
                            // useableBalance arrives as a string. Text that does not parse is
                            // logged and keeps the previous balance, while a null reply throws and
                            // is caught below.
                            if (double.TryParse(rsp.useableBalance, out balance))
                            {
                                this.fAccountBalance = balance;
                            }
                            else
                            {
                                Log.LogUtils.Error("OrderModule", "解析账户余额 (" + rsp.useableBalance + ") 失败");
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    };
                    NetService.Instance.Req(packet);
                });
            }
        }

        /// <summary>
        /// Expects param as an object array holding the owner window handle first and the chosen
        /// skill second. Every rejection shows a box owned by that handle, except a missing price
        /// reply, which returns silently.
        /// </summary>
        public DelegateCommand OnOrderClickedCommand
        {
            get
            {
                return new DelegateCommand((Object param) =>
                {
                    if (param == null)
                    {
                        Log.LogUtils.Error("OrderModule", "用户点击下单，订单异常，参数为NULL.");
                        return;
                    }

                    try
                    {
                        if (!FXService.Instance.bLogined)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }
                        object[] objs = param as object[];
                        if (objs.Length != 2 && objs[0] is IntPtr) return;
                        // A different skill is set before the checks below, which also sends a new
                        // price request. If the checks then fail, the choice of skill is still
                        // kept.
                        if (!ReferenceEquals(CurrentSkill, objs[1])) CurrentSkill = objs[1] as GuruSkillInfo;
                        IntPtr hwnd = (IntPtr)objs[0];
                        // Returns without a message while the price reply is still pending or
                        // failed.
                        if (!OrderEnable) return;

                        if (!_bOrderCountTextValid)
                        {
                            BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption()
                            {
                                MsgText = "请输入正确下单数量",
                                CancelVisible = false
                            }, hwnd);
                            return;
                        }

                        UserId uid = FXService.Instance.UserId();
                        // Ordering a skill whose owner uid equals the logged-in uid is refused.
                        if (CurrentSkill.lMTUid == uid.lUid)
                        {
                            BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption()
                            {
                                MsgText = "不能自己给自己下单哟",
                                CancelVisible = false
                            }, hwnd);
                            return;
                        }

                        DateTime serviceTime = new DateTime(DateTime.Now.Year, iMonth, iDay, iHour, iMinute, 0).AddYears(iMonth < DateTime.Now.Month ? 1 : 0);
                        // Times already in the past are turned down. The check builds the time the
                        // same way GetServiceTime does.
                        if (DateTime.Compare(serviceTime, DateTime.Now) < 0)
                        {
                            BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption()
                            {
                                MsgText = "不合法的时间",
                                CancelVisible = false
                            }, hwnd);
                            return;
                        }

                        // Compares the balance with the whole-unit price. For example, a balance
                        // of 12.5 against a price of 12 leads to the confirm box, and only a
                        // confirmed answer places the order.
                        if (fAccountBalance >= iOrderPriceInPay)
                        {
                            BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption()
                            {
                                MsgText = $"确定要支付 {iOrderPriceInPay} 虎牙币？",
                                CancelVisible = true,
                                Icon = IconType.Warning,
                                Act = (bool iResult) =>
                                {
                                    if (iResult) AcCompliantCreateOrder(hwnd);
                                }
                            }, hwnd);
                        }
                        else
                        {
                            // A short balance shows a box whose OK button posts a ShowRecharge
                            // message with iMode 1 instead of ordering.
                            BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption()
                            {
                                MsgText = "余额不足",
                                CancelVisible = false,
                                OkContent = "去充值",
                                Icon = IconType.Warning,
                                Act = (bool iResult) =>
                                {
                                    if (iResult)
                                    {
                                        BelvaTra.MsgBus.MsgService.PostMsg(new VelreNex.WelriVo.ShowRecharge()
                                        {
                                            iMode = 1
                                        });
                                    }
                                }
                            }, hwnd);
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Applies a skill picked from the in-order list on the UI thread and hides the list.
        /// Setting the skill also sends a new price request. An argument that is not a
        /// GuruSkillInfo sets null.
        /// </summary>
        public DelegateCommand OnSkillInOrderClickedCommand
        {
            get
            {
                return new DelegateCommand((Object obj) =>
                {
                    try
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            this.CurrentSkill = obj as GuruSkillInfo;
                            this.bSkillInOrderVisible = false;
                        });
                    }
                    catch(Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
        }

        public DelegateCommand OnOrderCountInPayAddCommand
        {
            get
            {
                return new DelegateCommand((Object obj) =>
                {
                    try
                    {
                        // Caps the count at 999. It is assigned twice, directly and then through
                        // the text setter, and each assignment sends a price request. Writing the
                        // text also sets the validity flag back to true.
                        iOrderCountInPay = (iOrderCountInPay < 999) ? (iOrderCountInPay + 1) : 999;
                        sOrderCountInPay = iOrderCountInPay.ToString();
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
        }

        public DelegateCommand OnOrderCountInPayReduceCommand
        {
            get
            {
                return new DelegateCommand((Object obj) =>
                {
                    try
                    {
                        // Floors the count at 1, then writes the text the same way as the add
                        // command, which also resets the validity flag.
                        iOrderCountInPay = (iOrderCountInPay > 1) ? (iOrderCountInPay - 1) : 1;
                        sOrderCountInPay = iOrderCountInPay.ToString();
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Opens a plain chat with this profile's uid, nick and avatar, with no order id. When the
        /// user is not logged in, the login prompt opens instead.
        /// </summary>
        public DelegateCommand ToChatCommand
        {
            get
            {
                return new DelegateCommand((Object obj) =>
                {
                    try
                    {
                        if (!FXService.Instance.bLogined)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }

                        ChatToUser chatM = new ChatToUser();
                        chatM.lUid = lUid;
                        chatM.sNick = sGuruName;
                        chatM.sAvatar = sAvatar;
                        hmbMsgBus.PostMsg(chatM);
                        BelvaTra.Log.LogUtils.Log("OrderModule", string.Format("用户陪玩跳转到私信用户 lUid={0},sNick={1},sAvatar={2}", lUid, chatM.sNick, chatM.sAvatar));
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
        }
        #endregion
    }
}
