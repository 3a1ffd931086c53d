/*
 * Drives one shared order-detail view model for an order between two parties. It holds a single
 * ACOrderInfo, turns its numeric status into button texts, status text, a four-step progress bar
 * and a countdown, and sends the user's actions to the server as packed requests. Order data
 * reaches SetOrderInfo in two ways: after ShowDetailWindow fetches the detail from the server, or
 * from a status notice for the same order id. SetOrderInfo then refreshes the countdown, the
 * service time and the view for the current role. The role is chosen by whether the logged-in uid
 * matches tMTInfo or tCTInfo. A message-bus handler installed by init lets other modules open the
 * windows or trigger actions, and window and toast work is dispatched to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using ZENTERIX;
using VelreNex.DraroRia;
using VelreNex.WelriVo;
using Zenterix.OrderModule.View;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup;
using Timer = System.Timers.Timer;

namespace Zenterix.OrderModule.ViewModel
{
    /// <summary>
    /// 大神订单详情视图模型
    /// </summary>
    public partial class GuruDetailVM : ViewModelBase
    {
        #region 单例
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, on first access to Instance,
        /// even under concurrent access. The private constructor keeps Instance as the only way to
        /// get the object. Every window, bus message and command shares this one object and its
        /// _tOrderInfo, so only one order is loaded at a time. Loading a new one replaces the old.
        /// </summary>
        private static readonly Lazy<GuruDetailVM> lazy = new Lazy<GuruDetailVM>(() => new GuruDetailVM());

        /// <summary>
        /// 获取实例
        /// </summary>
        public static GuruDetailVM Instance { get { return lazy.Value; } }
        #endregion

        #region 变量
        /// <summary>
        /// 大神订单信息
        /// </summary>
        private ACOrderInfo _tOrderInfo;

        /// <summary>
        /// 订单窗口
        /// </summary>
        private GuruOrderDetailWindow _orderWindow;

        /// <summary>
        /// 申诉窗口
        /// </summary>
        private GuruOrderApealWindow _guruOrderApealWindow;

        /// <summary>
        /// 是否显示处理进度条
        /// </summary>
        private bool _bProcessBarVisible = true;

        /// <summary>
        /// 进度条状态
        /// </summary>
        private int _iProcessBarStatus;

        /// <summary>
        /// 进度条状态1图片
        /// </summary>
        private string _sProcess1Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";

        /// <summary>
        /// 进度条状态2图片
        /// </summary>
        private string _sProcess2Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";

        /// <summary>
        /// 进度条状态3图片
        /// </summary>
        private string _sProcess3Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";

        /// <summary>
        /// 进度条状态3文本
        /// </summary>
        private string _sProcess3Text = "";

        /// <summary>
        /// 进度条状态4图片
        /// </summary>
        private string _sProcess4Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";

        /// <summary>
        /// 进度条进度1
        /// </summary>
        private bool _bProcess1Line;

        /// <summary>
        /// 进度条进度2
        /// </summary>
        private bool _bProcess2Line;

        /// <summary>
        /// 进度条进度3
        /// </summary>
        private bool _bProcess3Line;

        /// <summary>
        /// 订单状态
        /// </summary>
        private int _iOrderStatus;

        /// <summary>
        /// 标志是否来自私信界面
        /// </summary>
        private bool _bFromMessage;

        /// <summary>
        /// 交易对象
        /// </summary>
        private string _sTargetName = "";

        /// <summary>
        /// 头像
        /// </summary>
        private string _sAvatar = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/empty_img.png";

        /// <summary>
        /// 提示图片
        /// </summary>
        private string _sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/empty_img.png";

        /// <summary>
        /// 订单状态文本
        /// </summary>
        private string _sOrderStatusTitle = "";

        /// <summary>
        /// 订单状态文本
        /// </summary>
        private string _sOrderStatusContent = "";

        /// <summary>
        /// 预约服务时间
        /// </summary>
        private DateTime _OrderServiceTime = new DateTime();

        /// <summary>
        /// 接单按钮文本
        /// </summary>
        private string _sAcceptBtnText = "";

        /// <summary>
        /// 接单按钮状态
        /// </summary>
        private bool _bAcceptBtnEnable = true;

        /// <summary>
        /// 拒单按钮文本
        /// </summary>
        private string _sCancelBtnText = "";

        /// <summary>
        /// 订单当前时间
        /// </summary>
        private DateTime _orderCurrentTime;

        /// <summary>
        /// 订单倒计时剩余
        /// </summary>
        private TimeSpan _OrderCountDownSpan = new TimeSpan();

        /// <summary>
        /// 大神技能
        /// </summary>
        private GuruSkillInfo _sGuruSkill;

        /// <summary>
        /// 交易数量
        /// </summary>
        private int _iOrderCountInPay = 1;

        /// <summary>
        /// 交易单价
        /// </summary>
        private int _iOrderPriceInPay = 1;

        /// <summary>
        /// 是否显示提示框
        /// </summary>
        private bool _bToastVisible;

        /// <summary>
        /// 提示框消息
        /// </summary>
        private string _sToastMsg = "";

        /// <summary>
        /// 快讯显示定时器
        /// </summary>
        private Timer toastShowTimer;
        #endregion

        #region 属性
        /// <summary>
        /// 是否显示处理进度条
        /// </summary>
        public bool bProcessBarVisible
        {
            get => _bProcessBarVisible;
            set => Set("bProcessBarVisible", ref _bProcessBarVisible, value);
        }

        /// <summary>
        /// 进度条状态
        /// </summary>
        public int iProcessBarStatus
        {
            get => _iProcessBarStatus;
            // _updateProcessBarUI runs on every assignment, and it runs before the field is
            // stored. So the four node images and three line flags follow the new value even when
            // the same step is assigned again. Values outside 1 to 4 match no case and leave the
            // images and lines as they were.
            set
            {
                _updateProcessBarUI(value);
                Set("iProcessBarStatus", ref _iProcessBarStatus, value);
            }
        }

        /// <summary>
        /// 进度条状态图片
        /// </summary>
        public string sProcess1Img
        {
            get => _sProcess1Img;
            set => Set("sProcess1Img", ref _sProcess1Img, value);
        }

        /// <summary>
        /// 进度状态图片
        /// </summary>
        public string sProcess2Img
        {
            get => _sProcess2Img;
            set => Set("sProcess2Img", ref _sProcess2Img, value);
        }

        /// <summary>
        /// 进度状态图片
        /// </summary>
        public string sProcess3Img
        {
            get => _sProcess3Img;
            set => Set("sProcess3Img", ref _sProcess3Img, value);
        }

        /// <summary>
        /// 进度条状态3文本
        /// </summary>
        public string sProcess3Text
        {
            get => _sProcess3Text;
            set => Set("sProcess3Text", ref _sProcess3Text, value);
        }

        /// <summary>
        /// 进度状态图片
        /// </summary>
        public string sProcess4Img
        {
            get => _sProcess4Img;
            set => Set("sProcess4Img", ref _sProcess4Img, value);
        }

        /// <summary>
        /// 进度条进度1
        /// </summary>
        public bool bProcess1Line
        {
            get => _bProcess1Line;
            set => Set("bProcess1Line", ref _bProcess1Line, value);
        }

        /// <summary>
        /// 进度条进度2
        /// </summary>
        public bool bProcess2Line
        {
            get => _bProcess2Line;
            set => Set("bProcess2Line", ref _bProcess2Line, value);
        }

        /// <summary>
        /// 进度条进度3
        /// </summary>
        public bool bProcess3Line
        {
            get => _bProcess3Line;
            set => Set("bProcess3Line", ref _bProcess3Line, value);
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int iOrderStatus
        {
            get => _iOrderStatus;
            set => Set("iOrderStatus", ref _iOrderStatus, value);
        }

        /// <summary>
        /// 标志是否来自私信界面
        /// </summary>
        public bool bFromMessage
        {
            get => _bFromMessage;
            set => Set("bFromMessage", ref _bFromMessage, value);
        }

        /// <summary>
        /// 交易对象
        /// </summary>
        public string sTargetName
        {
            get => _sTargetName;
            set => Set("sTargetName", ref _sTargetName, value);
        }

        /// <summary>
        /// 头像 
        /// </summary>
        public string sAvatar
        {
            get => _sAvatar;
            set
            {
                // An empty string is replaced by the placeholder image, so the avatar binding
                // always has a resource to show. A null value is not equal to "", so it is stored
                // unchanged.
                var sTempAvatar = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/empty_img.png";
                if (value != "")
                {
                    sTempAvatar = value;
                }
                Set("sAvatar", ref _sAvatar, sTempAvatar);
            }
        }

        /// <summary>
        /// 提示图片
        /// </summary>
        public string sTipImage
        {
            get => _sTipImage;
            set
            {
                // Same rule as sAvatar: an empty tip image falls back to the placeholder resource,
                // and any other value, including null, is stored unchanged.
                var sTempTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/empty_img.png";
                if (value != "")
                {
                    sTempTipImage = value;
                }
                Set("sTipImage", ref _sTipImage, sTempTipImage);
            }
        }

        /// <summary>
        /// 预约服务时间
        /// </summary>
        public DateTime OrderServiceTime
        {
            get => _OrderServiceTime;
            set
            {
                // sOrderTimeText has no backing field and is computed from this value on each
                // read. Its change notification is therefore raised by hand right after the time
                // is stored, or the bound text would keep showing the old time.
                Set("OrderServiceTime", ref _OrderServiceTime, value);
                RaisePropertyChanged("sOrderTimeText");
            }
        }

        /// <summary>
        /// 预约服务时间文本
        /// </summary>
        public string sOrderTimeText
        {
            get
            {
                // The month and day come from plain integers and are not zero-padded, while the
                // format string pads hour and minute. Example: 5 March at 14:07 local time gives
                // 3月5日14时07分.
                var sTimeText = $"{OrderServiceTime.Month}月{OrderServiceTime.Day}日" + OrderServiceTime.ToString("HH时mm分");
                return sTimeText;
            }
        }

        /// <summary>
        /// 订单倒计时剩余
        /// </summary>
        public TimeSpan OrderCountDownSpan
        {
            get => _OrderCountDownSpan;
            set
            {
                // The countdown texts embed sOrderCountDownSpanText, so storing a new span
                // re-renders them for the loaded order's current status. With no order loaded the
                // status passed is 0. That matches no countdown case, and the only effect is that
                // sProcess3Text is cleared.
                Set("OrderCountDownSpan", ref _OrderCountDownSpan, value);
                int iStatus = 0;
                if (_tOrderInfo != null)
                {
                    iStatus = _tOrderInfo.tOrderBase.iStatus;
                }
                _updateCountDownUI(iStatus);
            }
        }

        /// <summary>
        /// 订单倒计时剩余 文本
        /// </summary>
        public string sOrderCountDownSpanText
        {
            get
            {
                var sTimeText = "";
                // The cast truncates toward zero, so 90.9 minutes counts as 90. Seconds are never
                // shown; the text only carries hours and minutes.
                var totalMinutes = (int)OrderCountDownSpan.TotalMinutes;

                // Any span shorter than one whole minute in either direction, such as 40 seconds,
                // shows as one minute and not as an empty string.
                totalMinutes = totalMinutes == 0 ? 1 : totalMinutes;

                // Example: 125 minutes gives iHour 2 and iMinutes 5, so the text is 2小时5分. Exactly
                // 60 gives 1小时 with no minute part. A negative span such as -5 minutes gives iHour
                // 0 and iMinutes -5, neither part is added, and the result is an empty string.
                var iHour = totalMinutes / 60;
                var iMinutes = totalMinutes - iHour * 60;

                if (iHour > 0)
                {
                    sTimeText += iHour.ToString() + "小时";
                }

                if (iMinutes > 0)
                {
                    sTimeText += iMinutes.ToString() + "分";
                }
                return sTimeText;
            }
        }

        /// <summary>
        /// 订单状态文本
        /// </summary>
        public string sOrderStatusTitle
        {
            get => _sOrderStatusTitle;
            set => Set("sOrderStatusTitle", ref _sOrderStatusTitle, value);
        }

        /// <summary>
        /// 订单状态文本
        /// </summary>
        public string sOrderStatusContent
        {
            get => _sOrderStatusContent;
            set => Set("sOrderStatusContent", ref _sOrderStatusContent, value);
        }

        /// <summary>
        /// 接单按钮文本
        /// </summary>
        public string sAcceptBtnText
        {
            get => _sAcceptBtnText;
            set => Set("sAcceptBtnText", ref _sAcceptBtnText, value);
        }

        /// <summary>
        /// 接单按钮状态
        /// </summary>
        public bool bAcceptBtnEnable
        {
            get => _bAcceptBtnEnable;
            set => Set("bAcceptBtnEnable", ref _bAcceptBtnEnable, value);
        }

        /// <summary>
        /// 拒单按钮文本
        /// </summary>
        public string sCancelBtnText
        {
            get => _sCancelBtnText;
            set => Set("sCancelBtnText", ref _sCancelBtnText, value);
        }

        /// <summary>
        /// 大神技能
        /// </summary>
        public GuruSkillInfo sGuruSkill
        {
            get => _sGuruSkill;
            set => Set("sGuruSkill", ref _sGuruSkill, value);
        }

        /// <summary>
        /// 交易数量
        /// </summary>
        public int iOrderCountInPay
        {
            get => _iOrderCountInPay;
            set
            {
                // The derived count text is notified by hand, for the same reason as
                // sOrderTimeText: it has no field of its own.
                Set("iOrderCountInPay", ref _iOrderCountInPay, value);
                RaisePropertyChanged("sOrderCountInPayText");
            }
        }

        /// <summary>
        /// 交易数量 文本
        /// </summary>
        public string sOrderCountInPayText
        {
            get
            {
                // Example: a count of 3 is shown as 共3单.
                return "共" + iOrderCountInPay.ToString() + "单";
            }
        }

        /// <summary>
        /// 交易价格
        /// </summary>
        public int iOrderPriceInPay
        {
            get => _iOrderPriceInPay;
            set
            {
                // The price text is derived from this value, so it is notified after the store.
                Set("iOrderPriceInPay", ref _iOrderPriceInPay, value);
                RaisePropertyChanged("sOrderPriceInPayText");
            }
        }

        /// <summary>
        /// 交易价格 文本
        /// </summary>
        public string sOrderPriceInPayText
        {
            get
            {
                // The value is already in whole units, after _updateBaseInfoUI divides the raw
                // cost by 100. Example: 25 is shown as 25币.
                return iOrderPriceInPay.ToString() + "币";
            }
        }

        /// <summary>
        /// 是否显示提示框
        /// </summary>
        public bool bToastVisible
        {
            get => _bToastVisible;
            set => Set("bToastVisible", ref _bToastVisible, value);
        }

        /// <summary>
        /// 提示框消息
        /// </summary>
        public string sToastMsg
        {
            get => _sToastMsg;
            set => Set("sToastMsg", ref _sToastMsg, value);
        }
        #endregion

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private GuruDetailVM()
        {
            try
            {
                // The timer is created once here and only started by ShowMessageToast. Its 3000 ms
                // interval is how long a toast stays visible. System.Timers.Timer raises Elapsed
                // on a thread-pool thread, which is why the Elapsed handler posts its work to the
                // UI thread.
                toastShowTimer = new Timer();
                toastShowTimer.Interval = 3000;//3秒
                toastShowTimer.Elapsed += ToastShowTimer_Elapsed;
            }
            catch(Exception e)
            {
                LogUtils.Error("OrderModule", "异常:" + e.Message);
            }
        }

        public void init()
        {
            // Each call to init attaches another copy of the bus handler in InitAction. Each
            // incoming bus message is then handled once for every copy.
            InitAction();
        }

        public void unint()
        {
            // Both windows are shown with ShowDialog, so closing them here lets the code after
            // ShowDialog run. That code clears the window field and, for the detail window,
            // bFromMessage.
            if (_orderWindow != null)
            {
                _orderWindow.Close();
            }

            if(_guruOrderApealWindow != null)
            {
                _guruOrderApealWindow.Close();
            }

        }

        #region 按钮操作回调
        #region 快讯框
        private void ToastShowTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // The handler stops the timer before hiding the toast. System.Timers.Timer repeats
                // by default, so without the Stop it would keep firing every three seconds and
                // hide any later toast early.
                Helper.InvokeOnUIAsync(delegate
                 {
                     try
                     {
                         toastShowTimer.Stop();
                         this.bToastVisible = false;
                     }
                     catch(Exception e)
                     {
                         LogUtils.Error("OrderModule", "异常:" + e.Message);
                     }
                     return;
                 });
            }
            catch(Exception e)
            {
                LogUtils.Error("OrderModule", "异常:" + e.Message);
            }
        }

        public void ShowMessageToast(string sMessage)
        {
            try
            {
                // Empty messages are ignored. A null message throws on Length, and the outer catch
                // logs it.
                if (sMessage.Length <= 0)
                {
                    return;
                }

                Helper.InvokeOnUIAsync(delegate
                {
                    try
                    {
                        // Stopping and then starting the timer restarts the full three seconds. A
                        // toast shown while another is still visible therefore stays up for the
                        // whole interval and does not inherit the earlier one's deadline.
                        toastShowTimer.Stop();
                        toastShowTimer.Start();

                        this.sToastMsg = sMessage;
                        this.bToastVisible = true;
                    }
                    catch(Exception e)
                    {
                        LogUtils.Error("OrderModule", "异常:" + e.Message);
                    }
                    return;
                });
            }
            catch(Exception e)
            {
                LogUtils.Error("OrderModule", "异常:" + e.Message);
            }
        }

        #endregion
        #endregion

        #region UI
        /// <summary>
        /// 设置订单信息
        /// </summary>
        public void SetOrderInfo(ACOrderInfo info)
        {
            // The field must be set before _updateData runs, because the countdown setter and
            // every UI method read _tOrderInfo and not this argument. Any call with a new order
            // replaces the whole view state.
            _tOrderInfo = info;
            _updateData();
        }

        /// <summary>
        /// 倒计时到期
        /// </summary>
        public void CountDownTimeElapsed()
        {
            // The remaining time is recomputed from the server's lRemain minus the wall-clock time
            // elapsed since _updateData stamped _orderCurrentTime. Each call starts again from
            // lRemain, so repeated calls do not build up drift. Example: lRemain 600 with 90
            // seconds elapsed gives 510 seconds, shown as 8分. The method reads _tOrderInfo
            // directly, so SetOrderInfo must have run first.
            var timeout = DateTime.Now - _orderCurrentTime;
            var current = this._tOrderInfo.tOrderBase.lRemain - (long)timeout.TotalSeconds;
            OrderCountDownSpan = TimeSpan.FromSeconds(current);            
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void _updateData()
        {
            // The span is set first; its setter renders the countdown texts for the new status.
            // The time is stamped next, as the reference point for CountDownTimeElapsed. _updateUI
            // then runs the role switch, which calls _updateCountDownUI again with the status it
            // is given.
            var lRemainTime = _tOrderInfo.tOrderBase.lRemain;
            OrderCountDownSpan = TimeSpan.FromSeconds(lRemainTime);
            _orderCurrentTime = DateTime.Now;
            _updateServiceTimeUI();
            _updateUI(_tOrderInfo.tOrderBase.iStatus);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void InitAction()
        {
            // Messages are told apart by comparing uri with the full type name of the expected
            // payload, and the bytes are then decoded into that type. All branches share one try
            // block, so a payload that fails to decode is logged with its stack trace.
            OrderModuleMsgbus.Instance.InvokeBusRecv += (uri, data, sender, bcross, objMap) =>
            {
                try
                {
                    if (uri == typeof(ToShowOrderDetail).ToString())
                    {
                        var toShowOrderDetail = WupHelper.ByteToResp<ToShowOrderDetail>(data.ToArray());
                        // Only iShowState 1 opens a window. The embedded order is a second
                        // serialized blob, decoded separately, and only its sId matters here,
                        // because ShowDetailWindow fetches a fresh copy from the server.
                        if (toShowOrderDetail != null && toShowOrderDetail.iShowState == 1)
                        {
                            // 显示窗口
                            var tOrderInfo = WupHelper.ByteToResp<ACOrderInfo>(toShowOrderDetail.vOrderInfo);
                            ShowDetailWindow(tOrderInfo, (IntPtr)toShowOrderDetail.lWnd, toShowOrderDetail.bFromIMMessage);
                        }
                    }
                    else if (typeof(CommandToOrderAction).ToString() == uri)
                    {
                        var cmd = WupHelper.ByteToResp<CommandToOrderAction>(data.ToArray());
                        if (cmd == null)
                        {
                            return;
                        }
                        // The order comes from the command itself and not from _tOrderInfo. These
                        // actions therefore work on whichever order the sender names, even when no
                        // detail window is open and a different order is loaded.
                        var info = WupHelper.ByteToResp<ACOrderInfo>(cmd.vOrderInfo);

                        Helper.LongToWindow(cmd.lWnd);
                        var ownerHandle = new IntPtr(cmd.lWnd);
                        // Each code calls one helper directly, with no status check here. Codes 3
                        // and 10 both open the appeal window. Codes 9 and 12 send the same request
                        // with reject or accept. Any code not listed is ignored.
                        switch (cmd.action)
                        {
                            case 1: // 大神拒绝订单
                                {
                                    _reqMTAffirmReject(info, ownerHandle);
                                    break;
                                }
                            case 2: // 大神拒绝退款
                                {
                                    _reqMTRejectRefund(info, ownerHandle);
                                    break;
                                }
                            case 3: // 大神申诉
                                {
                                    _showApealWindow(info.tOrderBase.sId, ownerHandle);
                                    break;
                                }
                            case 4: // 大神接受订单
                                {
                                    _reqMTAffirmAgree(info, ownerHandle);
                                    break;
                                }
                            case 5: // 大神立即服务
                                {
                                    _reqMTAskServe(info, ownerHandle);
                                    break;
                                }
                            case 6: // 大神同意退款
                                {
                                    _reqMTAgreeRefund(info, ownerHandle);
                                    break;
                                }
                            case 7: // 老板取消订单
                                {
                                    _reqCTCancelOrder(info, ownerHandle);
                                    break;
                                }
                            case 8: // 老板申请退款
                                {
                                    _reqCTRequestRefund(info, ownerHandle);
                                    break;
                                }
                            case 9: // 老板拒绝服务
                                {
                                    _reqCTResponseAskServe(info, false, ownerHandle);
                                    break;
                                }
                            case 10: // 老板申诉
                                {
                                    _showApealWindow(info.tOrderBase.sId, ownerHandle);
                                    break;
                                }
                            case 11: // 显示订单信息
                                {
                                    // Passing true marks the window as opened from the message
                                    // view. OnIMMsgToCommand then closes this window before it
                                    // posts the chat.
                                    ShowDetailWindow(info, ownerHandle, true);
                                    break;
                                }
                            case 12: // 老板接受服务
                                {
                                    _reqCTResponseAskServe(info, true, ownerHandle);
                                    break;
                                }
                            case 13: // 完成订单
                                {
                                    // This is the same confirmation used by
                                    // _execBossAcceptCommand. The finish request goes out only
                                    // when the dialog result converts to true. A result that does
                                    // not parse is caught and dropped without logging.
                                    MsgBoxService.ShowCrossAsync(new MsgBoxOption
                                    {
                                        MsgText = "是否确定完成订单,完成后钱款将进入对方账户",
                                        Act = obj =>
                                        {
                                            try
                                            {
                                                if (bool.Parse(obj.ToString()))
                                                {
                                                    _reqCTAffirmFinish(info, (IntPtr)cmd.lWnd);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }, ownerHandle);
                                    break;
                                }
                        }
                    }
                    else if (uri == typeof(toShowAccompanyOrderApealWindow).ToString())
                    {
                        var cmd = WupHelper.ByteToResp<toShowAccompanyOrderApealWindow>(data.ToArray());
                        if (cmd == null)
                        {
                            return;
                        }
                        // This path needs only an order id and an owner handle; it does not touch
                        // _tOrderInfo.
                        _showApealWindow(cmd.sOrderId, (IntPtr)cmd.lWnd);
                    }
                }
                catch (Exception e1)
                {
                    LogUtils.Error("OrderModule", "异常:" + e1.ToString());
                }
            };
        }

        internal void OnCallAccompanyOrderStatusNotice(long lUri, List<byte> vData)
        {
            try
            {
                // The whole notice payload is decoded as an ACOrderInfo, so a notice carries a
                // full snapshot of the order and not a delta.
                var info = WupHelper.ByteToResp<ACOrderInfo>(vData.ToArray());

                //通知的订单不是当前订单则不刷新界面
                if (_tOrderInfo != null && _tOrderInfo.tOrderBase != null)
                {
                    // The id filter applies only when an order is already loaded. With none
                    // loaded, any notice is accepted and becomes the current order. A notice for
                    // the same id replaces _tOrderInfo completely and re-renders every bound
                    // value.
                    if (info.tOrderBase.sId != _tOrderInfo.tOrderBase.sId)
                    {
                        return;
                    }
                }

                SetOrderInfo(info);
            }
            catch(Exception e)
            {
                LogUtils.Error("OrderModule", "异常:" + e.Message);
            }
        }

        public void ShowDetailWindow(ACOrderInfo info, IntPtr hwndParent, bool bMessage = false)
        {
            try
            {
                // Only one detail window can be open at a time. A request while one is open
                // returns at once, without showing or refreshing the other order.
                if (_orderWindow != null)
                {
                    return;
                }

                // The flag is set before the fetch returns and is cleared after the dialog closes,
                // so it describes the window that is currently open.
                this.bFromMessage = bMessage;
                // The argument supplies only the order id, and the window is built from the server
                // response. If the request fails at transport level, the callback never runs and
                // no window appears.
                _reqGetOrderDetail(info.tOrderBase.sId, obj =>
                {
                    _showDetailWindow(obj, hwndParent);
                });
            }
            catch(Exception e)
            {
                LogUtils.Error("OrderModule", $"异常:{e.ToString()}");
            }
        }

        private void _showDetailWindow(ACOrderInfo info, IntPtr ownerHandle)
         {
             // SetOrderInfo runs before the window is constructed, so its bindings see the new
             // order's values from the start.
             Helper.InvokeOnUIAsync(() =>
             { 
                SetOrderInfo(info);
                _orderWindow = new GuruOrderDetailWindow();
                // The window's own native handle is kept for the third HwndTabToFX slot set below.
                // The same slot layout is used for the appeal window.
                var hwnd1 = Helper.WindowToLong(Win32.GetNativeHandle(_orderWindow));

                string sInfo = _orderWindow.GetHashCode() + " info->tOrderBase.sId:" + info.tOrderBase.sId + " ownerHandle->ToInt64(): " + ownerHandle.ToInt64();
                // The result of SetTabActiveInHWnd is used only inside the description string
                // passed to the owner lookup, together with sInfo.
                string sResult = _orderWindow.HwndTabToFX.SetTabActiveInHWnd(_orderWindow.Handle);
                _orderWindow.Owner = Win32.FromHwndLongToWindowForTab(ownerHandle.ToInt64(), sInfo + " 111 setTabActiveInHWnd" + " sResult=" + sResult);

                _orderWindow.HwndTabToFX.m_iOnwerHwndInfo_1 = 0;
                _orderWindow.HwndTabToFX.m_iOnwerHwndInfo_2 = 0;
                _orderWindow.HwndTabToFX.m_iOnwerHwndInfo_3 = hwnd1;
                _orderWindow.HwndTabToFX.m_iOnwerHwndInfo_4 = 0;
                _orderWindow.HwndTabToFX.m_iOnwerHwndInfo_5 = 0;           
                // ShowDialog blocks this UI callback until the window closes. The next two lines
                // then clear the open-window guard and the message flag, so a later
                // ShowDetailWindow can open a new window.
                _orderWindow.ShowDialog();
                _orderWindow = null;
                bFromMessage = false;
            });
        }

        #endregion

        #region 按钮操作回调

        /// <summary>
        /// 私信按钮
        /// </summary>
        public DelegateCommand OnIMMsgToCommand => new DelegateCommand(pp =>
        {
            // The property getter builds a new DelegateCommand on every read, and the lambda reads
            // _tOrderInfo at execution time.
            try
            {

                // When nobody is logged in, the command starts login with the top window as parent
                // and stops, so no chat is posted.
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                // The detail window is closed only when it was opened from the message view.
                // Otherwise it stays open alongside the chat.
                if (bFromMessage && _orderWindow != null)
                {
                    _orderWindow.Close();
                }

                //私信到用户
                var chat = new ChatToUser();
                var uid = FXService.Instance.lUid;
                // The chat target is whichever party is not the current user. If the uid matches
                // neither party, the mismatch is logged and the ChatToUser is still posted, with
                // only the order id and status filled in.
                if (uid == _tOrderInfo.tMTInfo.lUid)
                {
                    //当前用户拉取到的用户是大神
                    chat.lUid = _tOrderInfo.tCTInfo.lUid;
                    chat.sAvatar = _tOrderInfo.tCTInfo.sAvatarUrl;
                    chat.sNick = _tOrderInfo.tCTInfo.sNickName;
                }
                else if (uid == _tOrderInfo.tCTInfo.lUid)
                {
                    //当前用户拉取到的用户是老板
                    chat.lUid = _tOrderInfo.tMTInfo.lUid;
                    chat.sAvatar = _tOrderInfo.tMTInfo.sAvatarUrl;
                    chat.sNick = _tOrderInfo.tMTInfo.sNickName;
                }
                else
                {
                    LogUtils.Error("OrderModule", string.Format("用户既不是大神，也不是老板: uid:{0}; sid:{1}; MTuid:{2}; CTuid:{3}", uid, _tOrderInfo.tOrderBase.sId, _tOrderInfo.tMTInfo.lUid, _tOrderInfo.tCTInfo.lUid));
                }

                // The order id and the current status are attached to the chat message in every
                // branch.
                chat.sJiaoyouOrderId = _tOrderInfo.tOrderBase.sId;
                chat.iJiaoyouOrderState = _tOrderInfo.tOrderBase.iStatus;
                MsgService.PostMsg(chat);

                LogUtils.Log("OrderModule", string.Format("大神详情跳到私信用户 lUid={0},sNick={1},sAvatar={2}", chat.lUid, chat.sNick, chat.sAvatar));
            }
            catch(Exception e)
            {
                LogUtils.Error("OrderModule", "异常:" + e.Message);
            }
        });

        /// <summary>
        /// 接受按钮
        /// </summary>
        public DelegateCommand OnAcceptCommand => new DelegateCommand(AcceptCommand);

        /// <summary>
        /// 拒绝按钮
        /// </summary>
        public DelegateCommand OnCancelCommand => new DelegateCommand(CancelCommand);
        #endregion

        #region GuruOrderVM

        /// <summary>
        /// 刷新UI
        /// </summary>
        /// <param name="status"></param>
        private void _updateUI(int status)
        {
            // When logged out, nothing is recomputed, so the previously rendered values stay
            // bound.
            if (!FXService.Instance.bLogined)
            {
                return;
            }

            var uid = FXService.Instance.lUid;
            // The same party check guards _updateUI and the two exec methods. A user who is
            // neither party sees no role view and cannot trigger actions from the buttons.
            if (uid != _tOrderInfo.tMTInfo.lUid && uid != _tOrderInfo.tCTInfo.lUid)
            {
                //账号既不是大神,也不是老板
                LogUtils.Error("OrderModule", string.Format("用户既不是大神，也不是老板: uid:{0}; sid:{1}; MTuid:{2}; CTuid:{3}", FXService.Instance.lUid, _tOrderInfo.tOrderBase.sId, _tOrderInfo.tMTInfo.lUid, _tOrderInfo.tCTInfo.lUid));
                return;
            }

            // The matching party decides which switch maps the status, so the same status number
            // can produce different texts and buttons for each side.
            if (uid == _tOrderInfo.tMTInfo.lUid)//账号为大神账号，显示大神界面
            {
                _updateGuruUI(status);
            }
            else//账号为老板账号，显示老板界面
            {
                _updateBossUI(status);
            }
            // Base info runs after the role switch and only when one of the two parties matched.
            // Avatar, name, skill, count and price therefore refresh on every valid render.
            _updateBaseInfoUI();
        }

        /// <summary>
        /// 分析订单跳转历史
        /// </summary>
        private int _getPreStep(string sHistory)
        {
            // sHistory is a comma-separated list of status:value entries. Leading commas are
            // stripped, and the second-to-last entry is taken as the step before the current one.
            // Example: "2:100,5:200,18:300" returns 5.
            var splitStr = ",";
            sHistory = sHistory.TrimStart(splitStr.ToCharArray());
            string[] statusArray = sHistory.Split(',');
            // Fewer than two entries returns 0, as does an entry without exactly one colon. In the
            // UI switches, 0 falls to the default branch. Example: a trailing comma, as in
            // "5:1,18:2,", makes "18:2" the second-to-last entry, so 18 is returned and the
            // callers do not recurse.
            if (statusArray.Length <= 1)
            {
                return 0;
            }

            var preStep = statusArray[statusArray.Length - 2];
            var stepArray = preStep.Split(':');
            if (stepArray.Length != 2)
            {
                return 0;
            }

            // A status part that is not numeric makes int.Parse throw FormatException, which
            // passes up to the caller.
            var iStatus = int.Parse(stepArray[0]);
            return iStatus;
        }

        /// <summary>
        /// 大神UI
        /// </summary>
        /// <param name="status">状态</param>
        private void _updateGuruUI(int status)
        {
            // The buttons are reset on every call, but the title, content and tip image are not.
            // States such as 2 or 5, which set none of those, keep whatever the previous render or
            // _updateCountDownUI left.
            sAcceptBtnText = "";
            sCancelBtnText = "";
            bAcceptBtnEnable = true;
            // The countdown text is written before the switch. For states 1 and 8 the content line
            // is the countdown, and the cases only add a title and image.
            _updateCountDownUI(status);
            switch (status)
            {
                // 待付款状态
                case 1:
                    {
                        // State 1 shows no buttons here. _execGuruAcceptCommand has no case 1
                        // either, so a click would do nothing.
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "等待用户付款";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/PeiWan/guru/huyatoy_money.png";
                        break;
                    }
                // 待接受状态
                case 2:
                    {
                        bProcessBarVisible = true;
                        // These two buttons lead to case 2 of _execGuruAcceptCommand and
                        // _execGuruCancelCommand: agree or reject the order.
                        iProcessBarStatus = 1;
                        sAcceptBtnText = "确认订单";
                        sCancelBtnText = "拒绝订单";
                        break;
                    }
                // 订单取消状态
                case 3:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "订单已取消";
                        sOrderStatusContent = "用户已取消您的订单";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_fail.png";
                        break;
                    }
                // 订单关闭状态
                case 4:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "订单已关闭";
                        sOrderStatusContent = "您已拒绝接单";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_close.png";
                        break;
                    }
                // 待服务状态
                case 5:     // 没有立即服务推送
                    {
                        // States 5 and 16 render the same view, and both dispatch to
                        // _reqMTAskServe in _execGuruAcceptCommand.
                        bProcessBarVisible = true;
                        iProcessBarStatus = 2;
                        sAcceptBtnText = "立即服务";
                        break;
                    }
                // 待服务状态
                case 16:    // 有立即服务推送
                    {
                        // 执行与状态5相同的操作
                        bProcessBarVisible = true;
                        iProcessBarStatus = 2;
                        sAcceptBtnText = "立即服务";
                        break;
                    }
                // 立即服务申请进行中
                case 6:
                    {
                        // The button keeps the same text as in states 5 and 16 but is disabled.
                        // _execGuruAcceptCommand also does nothing for state 6.
                        bProcessBarVisible = true;
                        iProcessBarStatus = 2;
                        sAcceptBtnText = "立即服务";
                        bAcceptBtnEnable = false;
                        break;
                    }
                // 服务中
                case 7:     // 没有立即服务推送
                    {
                        bProcessBarVisible = true;
                        // Step 3 pairs with _updateCountDownUI, which fills sProcess3Text only for
                        // state 7.
                        iProcessBarStatus = 3;
                        break;
                    }
                case 20:    // 有立即服务推送
                    {
                        bProcessBarVisible = true;
                        // States 20, 12, 14 and 21 all show the finished bar, with every node
                        // checked and no buttons.
                        iProcessBarStatus = 4;
                        break;
                    }
                // 退款中
                case 8:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款中";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        // These buttons go to _reqMTAgreeRefund and _reqMTRejectRefund through
                        // case 8 of the exec methods.
                        sAcceptBtnText = "同意退款";
                        sCancelBtnText = "拒绝退款";
                        break;
                    }
                // 退款申请失败
                case 9:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款失败";
                        sOrderStatusContent = "您已拒绝退款";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_fail.png";
                        break;
                    }
                // 已退款
                case 10:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款成功";
                        sOrderStatusContent = "系统已将钱款退回用户";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        break;
                    }
                // 申诉中
                case 11:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "申诉中";
                        sOrderStatusContent = "客服了解情况中";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_search.png";
                        // The accept button opens the appeal window through case 11 of
                        // _execGuruAcceptCommand.
                        sAcceptBtnText = "提交举证";
                        break;
                    }
                // 客服申诉
                case 12:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 4;
                        break;
                    }
                case 13:
                    {
                        // State 13 is only logged. Apart from the button reset, the display keeps
                        // its previous state.
                        LogUtils.Error("OrderModule", string.Format("订单进入已废弃状态: uid:{0}; sid:{1}", FXService.Instance.lUid, _tOrderInfo.tOrderBase.sId));
                        break;
                    }
                // 已向大神完成打款
                case 14:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 4;
                        break;
                    }
                // 申诉成功，已退款
                case 15:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款成功";
                        sOrderStatusContent = "用户申诉成功，订单已退款";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        break;
                    }
                // 用户拒绝服务
                case 17:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "订单已关闭";
                        sOrderStatusContent = "大神超时未确认，已退款";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_close.png";
                        break;
                    }
                // 申诉中(返回客服举证前的状态)
                case 18:
                    {
                        // The guard needs a non-empty mapStatus2Info before it reads sHistory.
                        // When the guard fails the method returns early, leaving the buttons
                        // cleared.
                        if(_tOrderInfo == null || _tOrderInfo.tOrderBase == null || _tOrderInfo.tOrderBase.tSatusExtList == null || _tOrderInfo.tOrderBase.tSatusExtList.mapStatus2Info.Count == 0)
                        {
                            LogUtils.Error("OrderModule", string.Format("订单历史纪录为空: uid:{0}; sid:{1}", FXService.Instance.lUid, _tOrderInfo.tOrderBase.sId));
                            return;
                        }

                        // The previous step's full view is rendered first, and then the accept
                        // text is overridden. The recursive call resets both buttons, so 已举证 must
                        // be assigned after it. If the previous step is 18 itself, or parses as 0,
                        // only the text changes or the default branch runs.
                        int iStatus = _getPreStep(_tOrderInfo.tOrderBase.sHistory);
                        if (iStatus != 18)//前一步不为18状态，则按前一步显示
                        {
                            _updateGuruUI(iStatus);
                        }
                        sAcceptBtnText = "已举证";
                        break;
                    }
                case 19:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "订单已关闭";
                        sOrderStatusContent = "支付超时订单自动关闭";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_close.png";
                        break;
                    }
                case 21:    // 有立即服务
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 4;
                        break;
                    }
                // 申诉成功，已退款
                case 22:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款成功";
                        sOrderStatusContent = "系统已将钱款退回用户";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        break;
                    }
                default:
                    {
                        bProcessBarVisible = false;
                        // Unknown statuses use the server-supplied tDes title and subtitle, so a
                        // new status still shows text without a code change.
                        sOrderStatusTitle = _tOrderInfo.tDes.sStatuTitle;
                        sOrderStatusContent = _tOrderInfo.tDes.sStatuSubhead;
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        break;
                    }
            }
        }
        #endregion

        #region BossOrderVM
        /// <summary>
        /// 老板订单状态显示
        /// </summary>
        /// <param name="status"></param>
        private void _updateBossUI(int status)
        {
            // Same structure as _updateGuruUI, with each text here matching a case in
            // _execBossAcceptCommand or _execBossCancelCommand. As there, title, content and image
            // are only written by the states that set them.
            sAcceptBtnText = "";
            sCancelBtnText = "";
            bAcceptBtnEnable = true;
            _updateCountDownUI(status);
            switch (status)
            {
                // 待付款状态
                case 1:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "等待用户付款";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        // These buttons lead to _reqPayOrder and _reqCTCancelOrder through case 1
                        // of the boss exec methods.
                        sAcceptBtnText = "支付订单";
                        sCancelBtnText = "取消订单";
                        break;
                    }
                // 待接受状态
                case 2:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 1;
                        // Accept opens the finish confirmation, and cancel sends the cancel-order
                        // request.
                        sAcceptBtnText = "完成订单";
                        sCancelBtnText = "取消订单";
                        break;
                    }
                // 订单取消状态
                case 3:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "订单已取消";
                        sOrderStatusContent = "您已取消对方的订单";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_fail.png";
                        break;
                    }
                // 订单关闭状态
                case 4:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "订单已关闭";
                        sOrderStatusContent = "大神已拒绝接单";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_close.png";
                        break;
                    }
                // 待服务状态
                case 5:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 2;
                        sAcceptBtnText = "完成订单";
                        sCancelBtnText = "申请退款";
                        break;
                    }
                // 服务中
                case 6:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 2;
                        // The two buttons send the same request, with E_ALLOWSERVE ALLOW or
                        // REJECT, through _reqCTResponseAskServe.
                        sAcceptBtnText = "同意服务";
                        sCancelBtnText = "拒绝服务";
                        break;
                    }
                // 立即服务申请成功
                case 7:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 3;
                        sAcceptBtnText = "完成订单";
                        sCancelBtnText = "申请退款";
                        break;
                    }
                case 20:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 4;
                        break;
                    }
                // 退款中
                case 8:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款中";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        // Only the finish button is offered; _execBossCancelCommand treats 8 as a
                        // no-op.
                        sAcceptBtnText = "完成订单";
                        break;
                    }
                // 退款申请失败
                case 9:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款失败";
                        sOrderStatusContent = "大神已拒绝退款";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_fail.png";
                        sAcceptBtnText = "完成订单";
                        // The cancel button opens the appeal window, owned by the detail window's
                        // handle and not by the handle passed in.
                        sCancelBtnText = "申诉";
                        break;
                    }
                // 已退款
                case 10:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款成功";
                        sOrderStatusContent = "系统已将钱款退回您的账户";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        break;
                    }
                // 申诉中
                case 11:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "申诉中";
                        sOrderStatusContent = "客服了解情况中";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_search.png";
                        sAcceptBtnText = "完成订单";
                        sCancelBtnText = "申诉中";
                        break;
                    }
                // 客服申诉
                case 12:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 4;
                        break;
                    }
                case 13:
                    {
                        LogUtils.Error("OrderModule", string.Format("订单进入已废弃状态: uid:{0}; sid:{1}", FXService.Instance.lUid, _tOrderInfo.tOrderBase.sId));
                        break;
                    }
                // 已向大神完成打款
                case 14:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 4;
                        break;
                    }
                // 申诉成功，已退款
                case 15:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款成功";
                        sOrderStatusContent = "申诉成功，订单已退款";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        break;
                    }
                // 用户拒绝服务
                case 16:
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 2;
                        // Only the refund button is set. It leads to the confirmation that opens
                        // GuruOrderRefundVM's window.
                        sCancelBtnText = "申请退款";
                        break;
                    }
                // 用户拒绝服务
                case 17:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "订单已关闭";
                        sOrderStatusContent = "大神超时未确认，已退款";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_close.png";
                        break;
                    }
                // 申诉中(返回客服举证前的状态)
                case 18:
                    {
                        // The boss path guards on vHistory and not on mapStatus2Info, then parses
                        // sHistory. Unlike the other role, it adds no text override after the
                        // recursion.
                        if (_tOrderInfo.tOrderBase.vHistory.Count <= 0)
                        {
                            LogUtils.Error("OrderModule", string.Format("订单历史纪录为空: uid:{0}; sid:{1}", FXService.Instance.lUid, _tOrderInfo.tOrderBase.sId));
                            return;
                        }

                        int iStatus = _getPreStep(_tOrderInfo.tOrderBase.sHistory);
                        if (iStatus != 18)//前一步不为18状态，则按前一步显示
                        {
                            _updateBossUI(iStatus);
                        }
                        break;
                    }
                case 19:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "订单已关闭";
                        sOrderStatusContent = "支付超时订单自动关闭";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_close.png";
                        break;
                    }
                case 21:    // 有立即服务
                    {
                        bProcessBarVisible = true;
                        iProcessBarStatus = 4;
                        break;
                    }
                // 申诉成功，已退款
                case 22:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = "退款成功";
                        sOrderStatusContent = "系统已将钱款退回您的账户";
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        break;
                    }
                default:
                    {
                        bProcessBarVisible = false;
                        sOrderStatusTitle = _tOrderInfo.tDes.sStatuTitle;
                        sOrderStatusContent = _tOrderInfo.tDes.sStatuSubhead;
                        sTipImage = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/huyatoy_money.png";
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// 更新处理进度条UI 状态1相当于初始状态
        /// </summary>
        private void _updateProcessBarUI(int iStatus)
        {
            switch(iStatus)
            {
                case 1:     // 初始状态
                    {
                        sProcess1Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_uncheck.png";
                        bProcess1Line = false;
                        sProcess2Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";
                        bProcess2Line = false;
                        sProcess3Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";
                        bProcess3Line = false;
                        sProcess4Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";
                        break;
                    }
                case 2:
                    {
                        sProcess1Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_check.png";
                        bProcess1Line = true;
                        sProcess2Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_uncheck.png";
                        bProcess2Line = false;
                        sProcess3Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";
                        bProcess3Line = false;
                        sProcess4Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";
                        break;
                    }
                case 3:
                    {
                        sProcess1Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_check.png";
                        bProcess1Line = true;
                        sProcess2Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_check.png";
                        bProcess2Line = true;
                        sProcess3Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_uncheck.png";
                        bProcess3Line = false;
                        sProcess4Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order.png";
                        break;
                    }
                case 4:
                    {
                        sProcess1Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_check.png";
                        bProcess1Line = true;
                        sProcess2Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_check.png";
                        bProcess2Line = true;
                        sProcess3Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_check.png";
                        bProcess3Line = true;
                        sProcess4Img = @"pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/icon_order_check.png";
                        break;
                    }
            }
        }

        /// <summary>
        /// 更新基本信息
        /// </summary>
        private void _updateBaseInfoUI()
        {
            // 找到订单的交易对象
            var uid = FXService.Instance.lUid;
            // The counterpart is the party that is not the current user. When neither matches, the
            // avatar and name keep their old values.
            if (uid == _tOrderInfo.tMTInfo.lUid)
            {
                //账号为大神,交易对象为老板
                sAvatar = _tOrderInfo.tCTInfo.sAvatarUrl;
                sTargetName = _tOrderInfo.tCTInfo.sNickName;
            }
            else if (uid == _tOrderInfo.tCTInfo.lUid)
            {
                //账号为老板，交易对象为大神
                sAvatar = _tOrderInfo.tMTInfo.sAvatarUrl;
                sTargetName = _tOrderInfo.tMTInfo.sNickName;
            }
            else
            {
                LogUtils.Error("OrderModule", string.Format("用户既不是大神，也不是老板: uid:{0}; sid:{1}; MTuid:{2}; CTuid:{3}", uid, _tOrderInfo.tOrderBase.sId, _tOrderInfo.tMTInfo.lUid, _tOrderInfo.tCTInfo.lUid));
            }

            // A new GuruSkillInfo wrapper is created from tSkillInfo on each render.
            sGuruSkill = new GuruSkillInfo(this._tOrderInfo.tSkillInfo);
            
            iOrderCountInPay = this._tOrderInfo.tOrderBase.iNum;//大神数量
            // The cost is divided by 100 with integer division, so 2550 becomes 25 and any
            // remainder below 100 is dropped.
            iOrderPriceInPay = (int)(this._tOrderInfo.tOrderBase.iCost) / 100;//大神单价
        }

        private void _updateServiceTimeUI()
        {
            var dwStartTime = _tOrderInfo.tOrderBase.iServiceTime;
            // iServiceTime is read as seconds since the Unix epoch in UTC and converted to the
            // machine's local time zone before it is formatted by sOrderTimeText.
            OrderServiceTime = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(dwStartTime),
                TimeZoneInfo.Local);
        }

        private void _execAcceptCommand(IntPtr hwnd)
        {
            // Same login and party checks as _updateUI. The action is chosen from _tOrderInfo's
            // status at the moment of the click, not from the text on the button.
            if (!FXService.Instance.bLogined)
            {
                return;
            }

            var uid = FXService.Instance.lUid;
            if (uid != _tOrderInfo.tMTInfo.lUid && uid != _tOrderInfo.tCTInfo.lUid)
            {
                //账号既不是大神,也不是老板
                LogUtils.Error("OrderModule", string.Format("用户既不是大神，也不是老板: uid:{0}; sid:{1}; MTuid:{2}; CTuid:{3}", FXService.Instance.lUid, _tOrderInfo.tOrderBase.sId, _tOrderInfo.tMTInfo.lUid, _tOrderInfo.tCTInfo.lUid));
                return;
            }

            if (uid == _tOrderInfo.tMTInfo.lUid)    //账号为大神账号
            {
                _execGuruAcceptCommand(_tOrderInfo.tOrderBase.iStatus, hwnd);
            }
            else//账号为老板账号
            {
                _execBossAcceptCommand(_tOrderInfo.tOrderBase.iStatus, hwnd);
            }
        }

        /// <summary>
        /// 执行取消接口
        /// </summary>
        /// <param name="wndHandle"></param>
        private void _execCancelCommand(IntPtr wndHandle)
        {
            // Mirrors _execAcceptCommand for the cancel button, routing the stored status to the
            // role-specific cancel switch.
            if (!FXService.Instance.bLogined)
            {
                return;
            }

            var uid = FXService.Instance.lUid;
            if (uid != _tOrderInfo.tMTInfo.lUid && uid != _tOrderInfo.tCTInfo.lUid)
            {
                //账号既不是大神,也不是老板
                LogUtils.Error("OrderModule", string.Format("用户既不是大神，也不是老板: uid:{0}; sid:{1}; MTuid:{2}; CTuid:{3}", FXService.Instance.lUid, _tOrderInfo.tOrderBase.sId, _tOrderInfo.tMTInfo.lUid, _tOrderInfo.tCTInfo.lUid));
                return;
            }


            if (uid == _tOrderInfo.tMTInfo.lUid)   //账号为大神账号
            {
                _execGuruCancelCommand(_tOrderInfo.tOrderBase.iStatus, wndHandle);
            }
            else//账号为老板账号
            {
                _execBossCancelCommand(_tOrderInfo.tOrderBase.iStatus, wndHandle);
            }
        }

        private void _execBossAcceptCommand(int iStatus, IntPtr hwnd)
        {
            // For the CT party, status 1 pays, status 6 accepts the serve request, and statuses 2,
            // 5, 7, 8, 9 and 11 all ask for confirmation before finishing. Statuses not listed,
            // such as 12, 16 or 20, fall through the switch and do nothing.
            switch (iStatus)
            {
                // 待付款状态
                case 1:
                    {
                        _reqPayOrder(_tOrderInfo, hwnd);
                        break;
                    }
                // 待接受状态
                case 2:
                    {
                        // The finish request is sent only when the dialog result's string parses
                        // to true. A result that does not parse throws FormatException, which is
                        // logged.
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = "是否确定完成订单,完成后钱款将进入对方账户",
                            Act = obj =>
                            {
                                try
                                {
                                    if (bool.Parse(obj.ToString()))
                                    {
                                        _reqCTAffirmFinish(_tOrderInfo, hwnd);
                                    }
                                }
                                catch(Exception e)
                                {
                                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                                }
                            }
                        }, hwnd);
                        break;
                    }
                // 服务中
                case 6:
                    {
                        _reqCTResponseAskServe(_tOrderInfo, true, hwnd);
                        break;
                    }
                // 待服务状态
                case 5:
                // States 5 and 7 share one confirmation branch.
                case 7:
                {
                    BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                    {
                        MsgText = "是否确定完成订单,完成后钱款将进入对方账户",
                        Act = obj =>
                        {
                            try
                            {
                                if (bool.Parse(obj.ToString()))
                                {
                                    _reqCTAffirmFinish(_tOrderInfo, hwnd);
                                }
                            }
                            catch(Exception e)
                            {
                                LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                            }
                        }
                    }, hwnd);
                    break;
                }
                // 退款中
                case 8:
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = "是否确定完成订单,完成后钱款将进入对方账户",
                            Act = obj =>
                            {
                                try
                                {
                                    if (bool.Parse(obj.ToString()))
                                    {
                                        _reqCTAffirmFinish(_tOrderInfo, hwnd);
                                    }
                                }
                                catch(Exception e)
                                {
                                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                                }
                            }
                        }, hwnd);
                        break;
                    }
                // 退款申请失败
                case 9:
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = "是否确定完成订单,完成后钱款将进入对方账户",
                            Act = obj =>
                            {
                                try
                                {
                                    if (bool.Parse(obj.ToString()))
                                    {
                                        _reqCTAffirmFinish(_tOrderInfo, hwnd);
                                    }
                                }
                                catch(Exception e)
                                {
                                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                                }
                            }
                        }, hwnd);
                        break;
                    }
                // 老板申诉中
                case 11:
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = "是否确定完成订单,完成后钱款将进入对方账户",
                            Act = obj =>
                            {
                                try
                                {
                                    if (bool.Parse(obj.ToString()))
                                    {
                                        _reqCTAffirmFinish(_tOrderInfo, hwnd);
                                    }
                                }
                                catch(Exception e)
                                {
                                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                                }
                            }
                        }, hwnd);
                        break;
                    }
                // 申诉中(返回客服举证前的状态)
                case 18:
                    {
                        // Status 18 re-dispatches with the previous step from sHistory, so the
                        // button acts as it did before the appeal. Recursion stops when that step
                        // is 18 itself.
                        if (_tOrderInfo.tOrderBase.vHistory.Count <= 0)
                        {
                            LogUtils.Error("OrderModule", string.Format("订单历史纪录为空: uid:{0}; sid:{1}", FXService.Instance.lUid, _tOrderInfo.tOrderBase.sId));
                            return;
                        }

                        int iPreStatus = _getPreStep(_tOrderInfo.tOrderBase.sHistory);
                        if (iPreStatus != 18)//前一步不为18状态，则按前一步处理
                        {
                            _execBossAcceptCommand(iPreStatus, hwnd);
                        }
                        break;
                    }
                // The terminal statuses are listed with an empty body, and they act the same as
                // any unlisted status: nothing is sent.
                case 3:		// 订单取消状态													
                case 4:		// 订单关闭状态
                case 10:	// 已退款
                case 14:	// 已向大神完成打款
                case 15:    // 申诉成功，已退款
                case 17:    // 用户拒绝服务
                    {
                        break;
                    }
            }
        }

        private void _execGuruAcceptCommand(int iStatus, IntPtr hwnd)
        {
            try
            { 
                // For the MT party, status 2 agrees to the order, 5 and 16 request the serve, 8
                // agrees to the refund, and 11 and 18 open the appeal window. Every other status
                // does nothing.
                switch (iStatus)
                {
                    // 待接受状态
                    case 2:
                        {
                            _reqMTAffirmAgree(_tOrderInfo, hwnd);
                            break;
                        }
                    // 待领取状态
                    case 5:
                    case 16:
                        {
                            _reqMTAskServe(_tOrderInfo, hwnd);
                            break;
                        }
                    // 服务中
                    case 6:
                        {
                            break;
                        }
                    // 待服务状态
                    case 7:
                    case 20:
                        {
                            break;
                        }
                    // 退款中
                    case 8:
                        {
                            _reqMTAgreeRefund(_tOrderInfo, hwnd);
                            break;
                        }
                    // 已完成
                    case 9:
                        {
                            break;
                        }
                    // 已退款
                    case 10:
                        {
                            break;
                        }
                    // 申诉中
                    case 11:
                        {
                            // Unlike the boss path, status 18 here opens the appeal window
                            // directly, without reading the history.
                            _showApealWindow(_tOrderInfo.tOrderBase.sId, hwnd);
                            break;
                        }
                    case 18:
                        {
                            _showApealWindow(_tOrderInfo.tOrderBase.sId, hwnd);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
            }

        }

        private void _execGuruCancelCommand(int iStatus, IntPtr hwnd)
        {
            // Only statuses 2 and 8 have a cancel action for this party. There is no try here, so
            // exceptions go to the caller.
            switch (iStatus)
            {
                // 待接受状态
                case 2:
                    {
                        _reqMTAffirmReject(_tOrderInfo, hwnd);
                        break;
                    }
                // 退款中
                case 8:
                    {
                        _reqMTRejectRefund(_tOrderInfo, hwnd);
                        break;
                    }
            }
        }

        private void _execBossCancelCommand(int iStatus, IntPtr wndHandle)
        {
            try
            {
                // For the CT party, statuses 1 and 2 cancel the order, 6 rejects the serve, 5, 7
                // and 16 confirm and then open the refund window, and 9 and 11 open the appeal
                // window. Status 18 re-dispatches with the previous step.
                switch (iStatus)
                {
                    // 待付款状态
                    case 1:
                        {
                            _reqCTCancelOrder(_tOrderInfo, wndHandle);
                            break;
                        }
                    // 待接受状态
                    case 2:
                        {
                            _reqCTCancelOrder(_tOrderInfo, wndHandle);
                            break;
                        }
                    // 服务中
                    case 6:
                        {
                            _reqCTResponseAskServe(_tOrderInfo, false, wndHandle);
                            break;
                        }
                    // 待服务
                    case 5:
                    case 7:
                    case 16:
                        {
                            // 申请退款
                            BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                            {
                                MsgText = "是否确定申请退款",
                                CancelVisible = true,
                                Act = obj =>
                                {
                                    try
                                    {
                                        if (bool.Parse(obj.ToString()))
                                        {
                                            // The refund itself is handled by GuruOrderRefundVM's
                                            // window. This path does not call _reqCTRequestRefund,
                                            // which is reached only through bus action 8.
                                            GuruOrderRefundVM.Instance.ShowRefundWindow(_tOrderInfo.tOrderBase.sId, wndHandle);
                                        }
                                    }
                                    catch(Exception e)
                                    {
                                        LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                                    }
                                }
                            }, wndHandle);
                            break;
                        }
                    // 退款失败
                    case 9:
                        {
                            // The owner is the detail window converted to a handle, not wndHandle,
                            // so the appeal dialog sits on top of the detail window.
                            _showApealWindow(_tOrderInfo.tOrderBase.sId, new IntPtr(Helper.WindowToLong(_orderWindow)));
                            break;
                        }
                    // 申诉中
                    case 11:
                        {
                            _showApealWindow(_tOrderInfo.tOrderBase.sId, new IntPtr(Helper.WindowToLong(_orderWindow)));
                            break;
                        }
                    // 申诉中(返回客服举证前的状态)
                    case 18:
                        {
                            if (_tOrderInfo.tOrderBase.vHistory.Count <= 0)
                            {
                                LogUtils.Error("OrderModule", string.Format("订单历史纪录为空: uid:{0}; sid:{1}", FXService.Instance.lUid, _tOrderInfo.tOrderBase.sId));
                                return;
                            }

                            // The previous step is handled once, and a previous step of 18 stops
                            // without any action.
                            int iPreStatus = _getPreStep(_tOrderInfo.tOrderBase.sHistory);
                            if (iPreStatus != 18)//前一步不为18状态，则按前一步处理
                            {
                                _execBossCancelCommand(iPreStatus, wndHandle);
                            }

                            break;
                        }
                    case 3:		// 订单取消状态													
                    case 4:		// 订单关闭状态
                    case 8:		// 退款中
                    case 10:	// 已退款
                    case 15:    // 已退款
                    case 17:    // 用户拒绝服务
                        {
                            break;
                        }
                    case 19:
                        {
                            break;
                        }
                    case 21:
                        {
                            break;
                        }
                    case 22:
                        {
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
            }
        }

        private void _reqPayOrder(ACOrderInfo tOrderInfo, IntPtr hwnd)
        {
            var tReq = new ACPayOrderReq();
            // Each _req helper builds its request from the current user id and the order's sId,
            // packs it for the accompanyui servant with a named function, and sends it through
            // NetService. A response handler is attached before the request is sent. None of them
            // change _tOrderInfo, so the view changes only when new order info arrives through
            // SetOrderInfo.
            tReq.tId = FXService.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;
            tReq.iType = (int)E_PEIWANPAYTYPE.PEIWAN_PAYTYPE_BEAN;

            LogUtils.Log("OrderModule", string.Format("老板支付订单：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acPayOrder");
            req.OnCallRsp += packet =>
            {
                try
                {
                    // A non-zero iSuccess means the call itself failed. The failure is only
                    // logged, and the user sees nothing.
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("老板支付订单,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACPayOrderRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("老板支付订单,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    // A decoded response with a non-zero iRet is a server-side rejection. Its sDes
                    // text is shown in a message box owned by hwnd.
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                    }
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _reqCTCancelOrder(ACOrderInfo tOrderInfo, IntPtr hwnd)
        {
            var tReq = new ACCTCancelOrderReq();
            tReq.tId = FXService.Instance.UserId(true);
            // Used by the CT cancel button in statuses 1 and 2 and by bus action 7.
            tReq.sId = tOrderInfo.tOrderBase.sId;

            LogUtils.Log("OrderModule", string.Format("老板取消订单：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acCTCancelOrder");
            req.OnCallRsp += packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("老板取消订单,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACCTCancelOrderRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("老板取消订单,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                    }
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _reqCTResponseAskServe(ACOrderInfo tOrderInfo, bool bAccept, IntPtr hwnd)
        {
            // The flag picks the enum value: true sends ALLOW and false sends REJECT. Bus actions
            // 12 and 9 and status 6 in the exec methods reach it with each value.
            var iOpt = bAccept ? (int)E_ALLOWSERVE.ALLOW : (int)E_ALLOWSERVE.REJECT;

            var tReq = new ACCTResponseAskServeReq();
            tReq.tId = FXService.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;
            tReq.iOpt = iOpt;

            LogUtils.Log("OrderModule", string.Format("老板同意/拒绝服务：uid:{0}; sid:{1}, 是否同意:{2}", tReq.tId.lUid, tReq.sId, iOpt));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acCTResponseAskServe");
            req.OnCallRsp += packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("老板同意/拒绝服务,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACCTResponseAskServeRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("老板同意/拒绝服务,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                    }
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _reqMTAffirmAgree(ACOrderInfo tOrderInfo, IntPtr hwnd)
        {
            var tReq = new ACMTAffirmAgreeReq();
            tReq.tId = FXService.Instance.UserId(true);
            // Both agree and reject decode the same ACMTAffirmRsp response type.
            tReq.sId = tOrderInfo.tOrderBase.sId;

            LogUtils.Log("OrderModule", string.Format("大神确认订单：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acMTAffirmAgree");
            req.OnCallRsp += packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("大神确认订单,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACMTAffirmRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("大神确认订单,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                    }
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _reqMTAffirmReject(ACOrderInfo tOrderInfo, IntPtr hwnd)
        {
            var tReq = new ACMTAffirmRejectReq();
            tReq.tId = FXService.Instance.UserId(true);
            // Reached from the MT cancel button in status 2 and from bus action 1.
            tReq.sId = tOrderInfo.tOrderBase.sId;

            LogUtils.Log("OrderModule", string.Format("大神拒绝订单：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acMTAffirmReject");
            req.OnCallRsp = packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("大神拒绝订单,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACMTAffirmRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("大神拒绝订单,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                    }
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _reqMTAskServe(ACOrderInfo tOrderInfo, IntPtr hwnd)
        {
            var tReq = new ACMTAskServeReq();
            tReq.tId = FXService.Instance.UserId(true);
            // Reached from the MT accept button in states 5 and 16 and from bus action 5.
            tReq.sId = tOrderInfo.tOrderBase.sId;

            LogUtils.Log("OrderModule", string.Format("大神立即服务：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acMTAskServe");
            req.OnCallRsp += packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("大神立即服务,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACMTAskServeRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("大神立即服务,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                        return;
                    }

                    // This is the only helper that updates the UI on success. It shows a toast and
                    // disables the accept button until the next _updateGuruUI call re-enables it.
                    this.ShowMessageToast("您已发起立即服务, 等待用户同意");
                    this.bAcceptBtnEnable = false;
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _reqCTAffirmFinish(ACOrderInfo tOrderInfo, IntPtr hwnd)
        {
            var tReq = new ACCTAffirmFinishReq();
            tReq.tId = FXService.Instance.UserId(true);
            // Every finish path shows the confirmation dialog before it calls this helper.
            tReq.sId = tOrderInfo.tOrderBase.sId;

            LogUtils.Log("OrderModule", string.Format("老板完成订单：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acCTAffirmFinish");
            req.OnCallRsp += packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("老板完成订单,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACCTAffirmFinishRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("老板完成订单,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                    }
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _reqCTRequestRefund(ACOrderInfo tOrderInfo, IntPtr hwnd)
        {
            var tReq = new ACCTRequestRefundReq();
            tReq.tId = FXService.Instance.UserId(true);
            // Unlike the other CT actions, this request is never started from the view's buttons;
            // only the bus command sends it.
            tReq.sId = tOrderInfo.tOrderBase.sId;

            LogUtils.Log("OrderModule", string.Format("老板申请退款：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acCTRequestRefund");
            req.OnCallRsp += packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("老板申请退款,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACCTRequestRefundRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("老板申请退款,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                    }
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _reqMTAgreeRefund(ACOrderInfo tOrderInfo, IntPtr hwnd)
        {
            var tReq = new ACMTAgreeRefundReq();
            tReq.tId = FXService.Instance.UserId(true);
            // Reached from the MT accept button in status 8 and from bus action 6.
            tReq.sId = tOrderInfo.tOrderBase.sId;

            LogUtils.Log("OrderModule", string.Format("大神同意退款：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui"
            , "acMTAgreeRefund");

            req.OnCallRsp += packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("大神同意退款,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACMTAgreeRefundRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("大神同意退款,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                    }
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _reqMTRejectRefund(ACOrderInfo tOrderInfo, IntPtr hwnd)
        {
            var tReq = new ACMTRejectRefundReq();
            tReq.tId = FXService.Instance.UserId(true);
            // Reached from the MT cancel button in status 8 and from bus action 2.
            tReq.sId = tOrderInfo.tOrderBase.sId;

            LogUtils.Log("OrderModule", string.Format("大神拒绝退款：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acMTRejectRefund");
            req.OnCallRsp += packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("大神拒绝退款,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACMTRejectRefundRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("大神拒绝退款,回包 uid={0},sid={1},iRet={2},sDes={3}", tReq.tId.lUid, tReq.sId, tRsp.tRet.iRet, tRsp.tRet.sDes));
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowCrossAsync(new MsgBoxOption
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                        }, hwnd);
                    }
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _updateCountDownUI(int iStatus)
        {
            // sProcess3Text is cleared first, so it is non-empty only while the status is 7.
            // States 1 and 8 overwrite sOrderStatusContent, and every other status leaves it
            // unchanged. Example: status 1 with 90 minutes left gives 剩下1小时30分自动关闭订单.
            sProcess3Text = "";
            switch (iStatus)
            {
                case 1:
                    {
                        sOrderStatusContent = "剩下" + sOrderCountDownSpanText + "自动关闭订单";
                        break;
                    }
                case 7:
                {
                    sProcess3Text = sOrderCountDownSpanText + "后将自动完成";
                    break;
                }
                case 8:
                {
                    sOrderStatusContent = sOrderCountDownSpanText + "后大神未操作\n系统将自动同意退款";
                    break;
                }
                default:
                    break;
            }
        }

        private void _reqGetOrderDetail(string sId, Action<ACOrderInfo> action = null)
        {
            var tReq = new ACGetOrderDetailReq();
            tReq.tId = FXService.Instance.UserId(true);
            tReq.sId = sId;

            // The action is called with tRsp.tOrder whenever the transport succeeds; tRet is not
            // checked here. With a null action the request is still sent and only logged.
            LogUtils.Log("OrderModule", string.Format("获取订单详情：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId));
            var req = new TafReq();
            req.reqPack = WupHelper.MakeupPacket(tReq, "accompanyui", "acGetOrderDetail");
            req.OnCallRsp += packet =>
            {
                try
                {
                    if (packet.iSuccess != 0)
                    {
                        LogUtils.Error("OrderModule", string.Format("获取订单详情,回包 iRet={0}", packet.retCode));
                        return;
                    }
                    var tRsp = WupHelper.PacketToResp<ACGetOrderDetailRsp>(packet.rspPack);
                    LogUtils.Log("OrderModule", string.Format("获取订单详情,回包 uid={0},sid={1}", tReq.tId.lUid, tReq.sId));
                    if (action == null)
                    {
                        return;
                    }

                    // _showDetailWindow dispatches to the UI thread itself, so this callback can
                    // call it directly.
                    action.Invoke(tRsp.tOrder);
                }
                catch(Exception e)
                {
                    LogUtils.Error("OrderModule", string.Format("异常:{0}", e.ToString()));
                }
            };
            NetService.Instance.Req(req);
        }

        private void _showApealWindow(string sOrderId, IntPtr ownerHandle)
        {
            Helper.InvokeOnUIAsync(() =>
            { 
                // A new appeal window is created on every call, and the field points to the latest
                // one. It is cleared only after that dialog returns, which is what unint relies
                // on.
                _guruOrderApealWindow = new GuruOrderApealWindow(sOrderId);
                string sResult = _guruOrderApealWindow.HwndTabToFX.SetTabActiveInHWnd(_guruOrderApealWindow.Handle);
                // The owner comes from the raw handle through ToWindow, so the dialog is parented
                // to whichever window the caller supplied, including windows from other modules.
                _guruOrderApealWindow.Owner = ownerHandle.ToWindow();

                _guruOrderApealWindow.HwndTabToFX.m_iOnwerHwndInfo_1 = 0;
                _guruOrderApealWindow.HwndTabToFX.m_iOnwerHwndInfo_2 = 0;
                _guruOrderApealWindow.HwndTabToFX.m_iOnwerHwndInfo_3 = Helper.WindowToLong(Win32.GetNativeHandle(_guruOrderApealWindow));
                _guruOrderApealWindow.HwndTabToFX.m_iOnwerHwndInfo_4 = 0;
                _guruOrderApealWindow.HwndTabToFX.m_iOnwerHwndInfo_5 = 0;
                _guruOrderApealWindow.ShowDialog();
                _guruOrderApealWindow = null;
            });
        }
    }
}
