/*
 * Drives the order detail screen for both parties of an order. A user whose uid matches tMTInfo
 * gets the guru layout, and a user matching tCTInfo gets the boss layout. An ACOrderInfo reaches
 * SetOrderInfo from a detail fetch, a status push or a bus command, and is kept in _tOrderInfo.
 * _updateData then turns it into bindable countdown, service time, progress bar, status text,
 * button and counterpart fields. The button commands read the stored order's current status,
 * choose a request by role and status, and send it to the accompanyui service, showing the
 * server's sDes when the reply reports an error. One shared instance backs the detail window it
 * opens, and InitAction must run before the bus commands it listens for can reach it.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.JiaoYou.JiaoYouOrder.Model;
using Zenterix.JiaoYou.OrderModule.Guru.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Zenterix.MsgBus;

using Zenterix.MsgBus.UPWork;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using Wup;
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.Dispatcher;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    using ChatToUser = Zenterix.MessageBus.CmdIM.ChatToUser;
    using toShowAccompanyOrderApealWindow = Zenterix.MessageBus.CmdJiaoYouOrder.ShowAccompanyOrderApealWindow;
    using NetImpl = BelvaTra.Net.NetImpl;
    /// <summary>
    /// Singleton view-model behind the order detail window. It has no public constructor; callers
    /// reach it through Instance. Its bindable properties are rewritten as a whole on every
    /// SetOrderInfo, so whatever the window shows always reflects the last order passed in. Because
    /// it is shared, opening details for a different order replaces the state of the previous one
    /// rather than creating a second copy.
    /// </summary>
    public class GuruDetailVM : ViewModelBase
    {
        /// <summary>
        /// Order last handed to SetOrderInfo. Rendering, the countdown, the commands and every
        /// request read it. It stays null until the first order arrives, and it is replaced, never
        /// merged, by each later call.
        /// </summary>
        private ACOrderInfo _tOrderInfo = null;
        /// <summary>
        /// Non-null only while the modal detail window is open. ShowDetailWindow checks it to
        /// refuse a second window. _showDetailWindow sets it back to null once ShowDialog returns.
        /// The chat command and unint close the window through it.
        /// </summary>
        private GuruOrderDetailWindow _orderWindow = null;
        /// <summary>
        /// Reference to the most recently opened appeal window, kept so that unint can close it.
        /// Each new appeal window overwrites it, so only the latest one is reachable from here.
        /// </summary>
        private GuruOrderApealWindow _guruOrderApealWindow = null;

        #region STATUS_PROCESS_BAR
        /// <summary>
        /// Current step of the four-step progress bar. Only the values 1 to 4 change the images; 0
        /// is the starting value before any order is shown.
        /// </summary>
        private int _iProcessBarStatus = 0;
        public int iProcessBarStatus {
            get => _iProcessBarStatus;
            // Images are rewritten through _updateProcessBarUI before the value is stored. They
            // are therefore refreshed even when the same step is set again. A value outside 1 to 4
            // is stored but leaves the images as they were.
            set {
                _updateProcessBarUI(value);
                Set(ref _iProcessBarStatus, value);
            }
        }

        /// <summary>
        /// Chosen per status by the role renders. Statuses shown as a result card (cancelled,
        /// closed, refund, appeal) hide the bar; progress statuses show it.
        /// </summary>
        private bool _bProcessBarVisible = true;
        public bool bProcessBarVisible
        {
            get => _bProcessBarVisible;
            set => Set(ref _bProcessBarVisible, value);
        }

        /// <summary>
        /// Each step image starts as the plain icon. _updateProcessBarUI switches it to the checked
        /// icon for a completed step or the unchecked icon for the current step.
        /// </summary>
        private string _sProcess1Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";
        public string sProcess1Img
        {
            get => _sProcess1Img;
            set => Set(ref _sProcess1Img, value);
        }

        private string _sProcess2Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";
        public string sProcess2Img
        {
            get => _sProcess2Img;
            set => Set(ref _sProcess2Img, value);
        }

        private string _sProcess3Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";
        public string sProcess3Img
        {
            get => _sProcess3Img;
            set => Set(ref _sProcess3Img, value);
        }

        /// <summary>
        /// Text under the third step. _updateCountDownUI clears it on every render and fills it
        /// only for the _EnumOrderFinish status, with the time left before the order completes
        /// automatically.
        /// </summary>
        private string _sProcess3Text = "";
        public string sProcess3Text
        {
            get => _sProcess3Text;
            set => Set(ref _sProcess3Text, value);
        }

        private string _sProcess4Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";
        public string sProcess4Img
        {
            get => _sProcess4Img;
            set => Set(ref _sProcess4Img, value);
        }
        
        /// <summary>
        /// Connector flags between steps 1-2, 2-3 and 3-4. _updateProcessBarUI sets a flag true
        /// once the step on its left is complete, so step n lights the first n-1 lines.
        /// </summary>
        private bool _bProcess1Line = false;
        public bool bProcess1Line
        {
            get => _bProcess1Line;
            set => Set(ref _bProcess1Line, value);
        }

        private bool _bProcess2Line = false;
        public bool bProcess2Line
        {
            get => _bProcess2Line;
            set => Set(ref _bProcess2Line, value);
        }

        private bool _bProcess3Line = false;
        public bool bProcess3Line
        {
            get => _bProcess3Line;
            set => Set(ref _bProcess3Line, value);
        }
        #endregion
        
        #region BASE_INFO
        private int _iOrderStatus = 0;
        public int iOrderStatus
        {
            get => _iOrderStatus;
            set => Set(ref _iOrderStatus, value);
        }

        /// <summary>
        /// Set by ShowDetailWindow from its bMessage argument. When true, OnIMMsgToCommand closes
        /// the detail window before posting the chat request, so the chat view is not left behind a
        /// modal window.
        /// </summary>
        private bool _bFromMessage = false;
        public bool bFromMessage
        {
            get => _bFromMessage;
            set => Set(ref _bFromMessage, value);
        }
        
        /// <summary>
        /// Nickname of the counterpart, meaning the other party of the order, filled by
        /// _updateBaseInfoUI.
        /// </summary>
        private string _sTargetName = "";
        public string sTargetName
        {
            get => _sTargetName;
            set => Set(ref _sTargetName, value);
        }

        /// <summary>
        /// Counterpart avatar, starting as the bundled placeholder image until an order is
        /// rendered.
        /// </summary>
        private string _sAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/empty_img.png";
        public string sAvatar
        {
            get => _sAvatar;
            set
            {
                // An empty URL falls back to the placeholder, so a counterpart without an avatar
                // still shows an image. Any non-empty value is stored as given.
                var url = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/empty_img.png";
                if (value != "")
                {
                    url = value;
                }
                Set(ref _sAvatar, url);
            }
        }

        /// <summary>
        /// Illustration shown on the result card for statuses that hide the progress bar. It
        /// follows the same empty-to-placeholder rule as sAvatar.
        /// </summary>
        private string _sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/empty_img.png";
        public string sTipImage
        {
            get => _sTipImage;
            set
            {
                var url = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/empty_img.png";
                if (value != "")
                {
                    url = value;
                }
                Set(ref _sTipImage, url);
            }
        }

        /// <summary>
        /// Service time of the order, converted from epoch seconds by _updateServiceTimeUI.
        /// </summary>
        private DateTime _OrderServiceTime;
        public DateTime OrderServiceTime
        {
            get => _OrderServiceTime;
            set
            {
                // sOrderTimeText is computed from this value and has no backing field. Its change
                // notice is raised by hand here, or the bound text would keep showing the old
                // time.
                Set(ref _OrderServiceTime, value);
                RaisePropertyChanged("sOrderTimeText");
            }
        }

        public string sOrderTimeText
        {
            // Formats month, day, then hours and minutes in 24-hour form. For 5 March at 14:07 the
            // result is "3月5日14时07分". Month and day carry no leading zero; hour and minute do.
            get => $"{OrderServiceTime.Month}月{OrderServiceTime.Day}日" + OrderServiceTime.ToString("HH时mm分");
        }

        /// <summary>
        /// Time left before the server's automatic action on the order. It is seeded from lRemain
        /// in _updateData and recomputed by CountDownTimeElapsed.
        /// </summary>
        private TimeSpan _OrderCountDownSpan;
        public TimeSpan OrderCountDownSpan
        {
            get => _OrderCountDownSpan;
            set
            {
                // The span is stored first, and then the countdown texts are rebuilt. This order
                // matters because _updateCountDownUI reads sOrderCountDownSpanText, which reads
                // this property. The status comes from the stored order, or 0 before any order
                // exists, in which case no countdown text is written.
                Set(ref _OrderCountDownSpan, value);
                int iStatus = 0;
                if (_tOrderInfo != null) 
                {
                    iStatus = _tOrderInfo.tOrderBase.iStatus;
                }
                _updateCountDownUI(iStatus);
            }
        }

        /// <summary>
        /// Hours and minutes left, as text. It raises no change notice of its own and reaches the
        /// view only when _updateCountDownUI embeds it in another property.
        /// </summary>
        public string sOrderCountDownSpanText
        {
            get
            {
                var ret = "";

                // The cast truncates toward zero, so 125.9 minutes becomes 125 and any seconds are
                // dropped.
                int span = (int)OrderCountDownSpan.TotalMinutes;

                // Less than a full minute left is shown as one minute, so the text never becomes
                // empty while time remains. For example, 40 seconds left gives "1分".
                span = (span == 0)?(1):(span);

                // Splits the minutes. 125 gives hour 2 and minute 5, so the text is "2小时5分". 60
                // gives "1小时", because a zero part is left out. A negative span, such as a
                // countdown that has run past zero, fails both checks and yields an empty string.
                int hour = span/60;
                int minute = span - (hour*60);

                if (hour > 0) {
                    ret += hour.ToString() + "小时";
                }

                if (minute > 0) {
                    ret += minute.ToString() + "分";
                }


                return ret;
            }
        }

        /// <summary>
        /// Headline of the result card. Each role render sets it only in the cases that show a
        /// card. A case that leaves it alone keeps the previous value.
        /// </summary>
        private string _sOrderStatusTitle = "";
        public string sOrderStatusTitle
        {
            get => _sOrderStatusTitle;
            set => Set(ref _sOrderStatusTitle, value);
        }
        
        /// <summary>
        /// Sub-line of the result card. For payment and refund-wait statuses, _updateCountDownUI
        /// writes the countdown here before the role switch runs, and any case that also assigns it
        /// replaces that text.
        /// </summary>
        private string _sOrderStatusContent = "";
        public string sOrderStatusContent
        {
            get => _sOrderStatusContent;
            set => Set(ref _sOrderStatusContent, value);
        }

        #endregion
        
        #region ACTION_BTN        
        /// <summary>
        /// Label of the primary button. The role renders reset it to empty before choosing a
        /// status. An empty label is how a status without a primary action is expressed; what the
        /// view does with an empty label is up to its bindings.
        /// </summary>
        private string _sAcceptBtnText = "";
        public string sAcceptBtnText
        {
            get => _sAcceptBtnText;
            set => Set(ref _sAcceptBtnText, value);
        }

        /// <summary>
        /// The role renders reset this to true on each pass. Guru status 6 and a successful "serve
        /// now" reply set it to false.
        /// </summary>
        private bool _bAcceptBtnEnable = true;
        public bool bAcceptBtnEnable
        {
            get => _bAcceptBtnEnable;
            set => Set(ref _bAcceptBtnEnable, value);
        }

        /// <summary>
        /// Label of the secondary button, reset to empty on each render in the same way as the
        /// primary label.
        /// </summary>
        private string _sCancelBtnText = "";
        public string sCancelBtnText
        {
            get => _sCancelBtnText;
            set => Set(ref _sCancelBtnText, value);
        }

        #endregion

        #region ORDER_INFO
        /// <summary>
        /// Skill block of the order, rebuilt from tSkillInfo on every _updateBaseInfoUI.
        /// </summary>
        GuruSkillInfo _sGuruSkill = null;
        public GuruSkillInfo sGuruSkill
        {
            get => _sGuruSkill;
            set => Set(ref _sGuruSkill, value);
        }
        /// <summary>
        /// Number of units in the order, taken from tOrderBase.iNum.
        /// </summary>
        private int _iOrderCountInPay = 1;
        public int iOrderCountInPay
        {
            get => _iOrderCountInPay;
            set
            {
                // The raised notice covers the derived "共N单" text, which has no backing field of
                // its own. For example, 3 gives "共3单".
                Set(ref _iOrderCountInPay, value);
                RaisePropertyChanged("sOrderCountInPayText");
            }
        }
        public string sOrderCountInPayText
        {
            get => "共" + iOrderCountInPay.ToString() + "单"; 
        }

        /// <summary>
        /// Order price after _updateBaseInfoUI has divided the server's iCost by 100.
        /// </summary>
        private int _iOrderPriceInPay = 1;
        public int iOrderPriceInPay
        {
            get => _iOrderPriceInPay;
            set
            {
                // The derived price text ("N币") is notified by hand for the same reason as the
                // count text.
                Set(ref _iOrderPriceInPay, value);
                RaisePropertyChanged("sOrderPriceInPayText");
            }
        }
        public string sOrderPriceInPayText
        {
            get => iOrderPriceInPay.ToString() + "币"; 
        }
        #endregion

        #region TOAST
        /// <summary>
        /// Toast visibility. ShowMessageToast turns it on, and the timer handler turns it off three
        /// seconds later.
        /// </summary>
        private bool _bToastVisible = false;
        public bool bToastVisible 
        {
            get => _bToastVisible;
            set => Set(ref _bToastVisible, value);
        }

        private string _sToastMsg = "";
        public string sToastMsg
        {
            get => _sToastMsg; 
            set=> Set(ref _sToastMsg, value);
        }

        /// <summary>
        /// Timer that hides the toast. It is created once in the constructor and restarted on each
        /// new toast.
        /// </summary>
        private System.Timers.Timer toastShowTimer;
        #endregion

        /// <summary>
        /// Lazy gives thread-safe creation by default, so one instance is built on first access to
        /// Instance no matter which thread gets there first.
        /// </summary>
        private static readonly Lazy<GuruDetailVM> lazy = new Lazy<GuruDetailVM>(() => {
            return new GuruDetailVM();
        });

        public static GuruDetailVM Instance {
            get
            {
                return lazy.Value;
            }
        }
        
        /// <summary>
        /// Only the toast timer is prepared here. Bus registration waits for init, and order data
        /// waits for SetOrderInfo. A failure while building the timer is logged, and toastShowTimer
        /// is then left null.
        /// </summary>
        private GuruDetailVM()
        {
            try
            {
                toastShowTimer = new System.Timers.Timer();
                toastShowTimer.Interval = 3000;                                     //执行间隔时间,单位为毫秒; 这里实际间隔为3秒 
                // System.Timers.Timer raises Elapsed on a thread-pool thread. The handler
                // therefore hops to the UI dispatcher before touching bindable state.
                toastShowTimer.Elapsed += new System.Timers.ElapsedEventHandler(ToastShowTimer_Elapsed);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($@"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Entry point that wires the bus handlers through InitAction. Until it runs, order
        /// commands and detail requests from the bus are not received.
        /// </summary>
        public void init()
        {
            InitAction();
        }

        /// <summary>
        /// Closes any open detail window and the latest appeal window. Closing the modal detail
        /// window lets its ShowDialog return, which also clears _orderWindow.
        /// </summary>
        public void unint()
        {
            if (_orderWindow != null)
            {
                _orderWindow.Close();
            }

            if (_guruOrderApealWindow != null)
            {
                _guruOrderApealWindow.Close();
            }
        }

        /// <summary>
        /// Runs once the three-second interval has passed. On the UI thread it stops the timer,
        /// which repeats by default, so the toast is hidden once instead of on every later tick.
        /// </summary>
        private void ToastShowTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e1)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        toastShowTimer.Stop();
                        bToastVisible = false;
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception($@"异常:{ex.ToString()}");
                    }
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($@"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Shows sMessage in the toast for three seconds. A newer message restarts the three
        /// seconds rather than queueing.
        /// </summary>
        public void ShowMessageToast(string sMessage)
        {
            try
            {

                // An empty message is ignored. A null message throws on Length and ends up in the
                // outer catch, so nothing is shown.
                if (sMessage.Length <= 0)
                {
                    return;
                }

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Stop followed by Start resets the interval. A toast raised 2 seconds
                        // after the previous one stays up for a full 3 seconds, not the 1 second
                        // that was left.
                        toastShowTimer.Stop();
                        toastShowTimer.Start();
                        sToastMsg = sMessage;
                        bToastVisible = true;
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception($@"异常:{ex.ToString()}");
                    }
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($@"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Single way an order enters the view-model. The order is stored before _updateData runs,
        /// because the countdown setter and every render read _tOrderInfo.
        /// </summary>
        public void SetOrderInfo(ACOrderInfo info)
        {
            _tOrderInfo = info;

            _updateData();
        }

        /// <summary>
        /// Recomputes the remaining time from the moment the order was last applied, without asking
        /// the server. With lRemain 600 and 90 seconds since SetOrderInfo, the remainder is 510
        /// seconds, which shows as "8分". It needs SetOrderInfo to have run first, since it reads
        /// both _tOrderInfo and _orderCurrentTime.
        /// </summary>
        public void CountDownTimeElapsed()
        {
            var span = DateTime.Now - _orderCurrentTime;
            // Subtraction is in whole seconds, because the cast drops the fractional part of the
            // elapsed span.
            var remain = _tOrderInfo.tOrderBase.lRemain - (long)span.TotalSeconds;

            OrderCountDownSpan = TimeSpan.FromSeconds(remain);
        }

        /// <summary>
        /// Refreshes every bindable field from _tOrderInfo in a fixed order: countdown, base time,
        /// service time, then the role-specific render.
        /// </summary>
        private void _updateData()
        {
            var span = _tOrderInfo.tOrderBase.lRemain;
            // lRemain is treated as seconds. This first countdown pass runs _updateCountDownUI
            // before the role render, so the countdown text is already in place when the role
            // switch decides whether to overwrite it.
            OrderCountDownSpan = TimeSpan.FromSeconds(span);

            // Base time for CountDownTimeElapsed. It is taken after the span is set, so the
            // elapsed time is measured from when this lRemain was applied.
            _orderCurrentTime = DateTime.Now;

            _updateServiceTimeUI();
            // The status passed in is the server's raw iStatus. The role renders map it to layout,
            // and _updateUI drops it when nobody is logged in.
            _updateUI(_tOrderInfo.tOrderBase.iStatus);
        }

        /// <summary>
        /// Time at which the current lRemain was applied. CountDownTimeElapsed subtracts it from
        /// the clock to age the server's countdown.
        /// </summary>
        private DateTime _orderCurrentTime;
        
        /// <summary>
        /// Registers three bus handlers: show-detail requests on UIDispatcher, order action
        /// commands on ThDispatcher, and appeal-window requests on ThDispatcher.
        /// </summary>
        public void InitAction()
        {
            //显示订单详情
            UIDispatcher.Instance.Register(typeof(ToShowOrderDetail).ToString(), (object o) =>
            { 
                // Messages of another type cast to null and are ignored. Only SHOW_DETAIL_STATE
                // opens a window; other show states are dropped.
                var showOrder = o as ToShowOrderDetail;
                if (showOrder != null)
                {
                    if (showOrder.iShowState == ShowOrderDetailEnum.SHOW_DETAIL_STATE)
                    {
                        // The order in the message arrives as serialized bytes. Only its sId is
                        // used, because ShowDetailWindow fetches a fresh copy of the order from
                        // the server before showing it.
                        var showORderACK = Wup.WupHelper.ByteToResp<ACOrderInfo>(showOrder.vOrderInfo.ToArray());
                        ShowDetailWindow(showORderACK, showOrder.hParent, showOrder.bFromIMMessage);
                       
                    }
                }
            });

            //订单指令拉起
            ThDispatcher.Current.Register(typeof(CommandToOrderAction).ToString(), (object o) =>
            {
                // Every order action arriving from outside the detail window comes through here.
                // Each decodes the order carried in the command and passes the command's window
                // along as the owner for any dialog.
                Zenterix.MsgBus.Model.JiaoYou.PeiWan.CommandToOrderAction cmd = o as Zenterix.MsgBus.Model.JiaoYou.PeiWan.CommandToOrderAction;

                if (cmd != null)
                {
                    try
                    {
                        // Each action calls the matching request or window directly, without the
                        // role and status checks the in-window buttons go through. The sender is
                        // trusted to have chosen an action that fits the order. A decode failure
                        // or unknown action ends here with nothing sent.
                        ACOrderInfo info = WupHelper.ByteToResp<ACOrderInfo>(cmd.vOrderInfo.ToArray());
                        switch (cmd.action)
                        {
                            case CMD_ACTION.ACTION_ORDER_MT_REJECT:
                                _reqMTAffirmReject(info, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_MT_REJECT_REFUND:
                                _reqMTRejectRefund(info, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_GURU_APPEAL:
                                _showApealWindow(info, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_MT_CONFIRM_ORDER:
                                _reqMTAffirmAgree(info, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_MT_ASK_SINCISE_SERVE:
                                _reqMTAskServe(info, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_MT_AGREE_REFUND:
                                _reqMTAgreeRefund(info, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_CT_CANCEL:
                                _reqCTCancelOrder(info, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_CT_APPY_REFUND:
                                _reqCTRequestRefund(info, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_CT_CANCEL_SINCICE_SERVE:
                                // The same server call backs both answers to a "serve now"
                                // request. The flag picks the option, false for decline and true
                                // for agree, as in ACTION_ORDER_CT_AGREE_SINCISE_SERVE below.
                                _reqCTResponseAskServe(info, false, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_GURU_FAILED:
                                _showApealWindow(info, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_DETAIL_WINDOW:
                                // Opened as if it came from a chat message, so the chat button
                                // closes this window first.
                                ShowDetailWindow(info, cmd.wnd, true);
                                break;
                            case CMD_ACTION.ACTION_ORDER_CT_AGREE_SINCISE_SERVE:
                                _reqCTResponseAskServe(info, true, cmd.wnd);
                                break;
                            case CMD_ACTION.ACTION_ORDER_CT_FINISH_WINDOW:
                                // The boss must confirm before finishing, because finishing
                                // releases the payment to the other party. The request is sent
                                // only when the dialog reports true.
                                BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                                {
                                    MsgText = "是否确定完成订单,完成后钱款将进入对方账户",
                                    HasOwner = (cmd.wnd == null) ? false : true,
                                    pWnd = cmd.wnd,

                                    act = (obj) =>
                                    {

                                        try
                                        {
                                            // The dialog result arrives as an object whose text
                                            // must parse as a bool. A parse failure or any other
                                            // error in this callback is swallowed without logging,
                                            // and no finish request is sent.
                                            var clickResult = bool.Parse(obj.ToString());
                                            if (clickResult)
                                            {
                                                _reqCTAffirmFinish(info, cmd.wnd);
                                            }

                                        }
                                        catch (Exception) { }


                                    }
                                });
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception($@"异常:{ex.ToString()}");
                    }
                }

            });

            //申诉窗口拉起
            BelvaTra.Dispatcher.ThDispatcher.Current.Register(typeof(toShowAccompanyOrderApealWindow).ToString(), (object o) =>
            {
                // Opens an appeal window for the order id in the command. It is shown non-modal
                // and owned by the command's window, or by the main window when none is given.
                var cmd = o as toShowAccompanyOrderApealWindow;
                if (cmd != null)
                {
                    BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        var window = new GuruOrderApealWindow(cmd.sOrderId);
                        // The reference is kept for unint. Opening a second appeal window replaces
                        // it without closing the first.
                        _guruOrderApealWindow = window;
                        window.Owner = (cmd.wndOwner == null) ? Application.Current.MainWindow : cmd.wndOwner;
                        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        window.Show();
                    });
                }
            });
        }
        
        /// <summary>
        /// Applies a pushed order status update. If an order is already shown, a push for a
        /// different order id is ignored, so updates for other orders cannot overwrite the open
        /// view. With no order yet, any push is applied.
        /// </summary>
        internal void OnCallAccompanyOrderStatusNotice(long lUri, List<byte> vData)
        {
            try
            {
                // The payload is decoded before the id check. A malformed payload therefore throws
                // and is logged, without touching the shown order.
                ACOrderInfo info = WupHelper.ByteToResp<ACOrderInfo>(vData.ToArray());

                if (_tOrderInfo != null && _tOrderInfo.tOrderBase != null)
                {
                    if (info.tOrderBase.sId != _tOrderInfo.tOrderBase.sId)
                    {
                        return;
                    }
                }

                SetOrderInfo(info);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($@"异常:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Opens details for the given order, unless a detail window is already open, in which case
        /// the call does nothing. The passed order supplies only its sId; the window shows the
        /// server's fresh copy.
        /// </summary>
        public void ShowDetailWindow(ACOrderInfo info, Window hParent = null, bool bMessage = false)
        {
            if(_orderWindow != null)
            {
                return;
            }

            // Stored on the shared instance before the fetch, so the chat command later knows
            // whether this window came from a chat message.
            bFromMessage = bMessage;
            // The window opens only after the detail reply arrives. A transport or decode failure
            // is logged inside _reqGetOrderDetail, and no window appears.
            _reqGetOrderDetail(info.tOrderBase.sId, (ACOrderInfo obj) =>
            {
                _showDetailWindow(obj, hParent);
            });
        }

        /// <summary>
        /// Same as the ACOrderInfo overload, for callers that only hold the order id.
        /// </summary>
        public void ShowDetailWindow(string sId, Window hParent = null, bool bMessage = false)
        {
            if (_orderWindow != null)
            {
                return;
            }
            bFromMessage = bMessage;
            _reqGetOrderDetail(sId, (ACOrderInfo obj) => 
            {
                _showDetailWindow(obj, hParent);
            });
        }

        /// <summary>
        /// Builds and shows the modal detail window on the UI thread, bound to this shared
        /// instance.
        /// </summary>
        private void _showDetailWindow(ACOrderInfo info, Window hParent = null)
        {
            DispatcherHelper.InvokeOnUIAsync(() => {
                try
                {
                    _orderWindow = new GuruOrderDetailWindow();
                    // The data context is set before SetOrderInfo, so the first render's change
                    // notices reach the window's bindings. Rendering before the window existed
                    // would not lose data, since all values are stored in properties.
                    _orderWindow.SetDataContext(this);

                    SetOrderInfo(info);

                    // With no parent given, the main window becomes the owner, so the dialog
                    // centres over it.
                    _orderWindow.Owner = (hParent == null) ? Application.Current.MainWindow : hParent;
                    _orderWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    // ShowDialog blocks until the window closes. Clearing _orderWindow afterwards
                    // is what allows the next ShowDetailWindow call; an exception before this
                    // point leaves the field set.
                    _orderWindow.ShowDialog();
                    _orderWindow = null;
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }
            });
        }

        /// <summary>
        /// Renders the status for whichever party the logged-in user is. It does nothing when
        /// nobody is logged in. When the user matches neither party, it logs the mismatch and
        /// leaves every field unchanged.
        /// </summary>
        private void _updateUI(int status)
        {
            if (!CenterInfo.Instance.UserInfo.bLogined)
            {
                return;
            }

            var uid = CenterInfo.Instance.UserId(false).lUid;

            if (uid != _tOrderInfo.tMTInfo.lUid
            && uid != _tOrderInfo.tCTInfo.lUid)
            {
                Logging.Impl.Error($@"用户既不是大神，也不是老板: uid:{CenterInfo.Instance.UserId(false).lUid}; sid:{_tOrderInfo.tOrderBase.sId}; MTuid:{_tOrderInfo.tMTInfo.lUid}; CTuid:{_tOrderInfo.tCTInfo.lUid}");
                return;
            }

            // A uid matching both parties takes the guru branch.
            if (uid == _tOrderInfo.tMTInfo.lUid)
            {
                _updateGuruUI(status);
            }
            else
            {
                _updateBossUI(status);
            }

            // Counterpart, skill, count and price are refreshed after the status fields. This step
            // runs even when a role render returns early for an empty history.
            _updateBaseInfoUI();
        }

        /// <summary>
        /// Returns the status recorded just before the latest entry of the history string. For
        /// ",2:100,5:200,18:300" the leading comma is trimmed, the split gives three entries, and
        /// the second-to-last entry "5:200" yields 5. A history with one entry or none gives 0.
        /// </summary>
        private int _getPreStep(string sHistory)
        {
            string sClip = ",";
            // 去掉第一个逗号，不然 split 按逗号隔开的时候第一个字符串是空串
            sHistory = sHistory.TrimStart(sClip.ToCharArray());
            string[] sHistoryArray = sHistory.Split(',');

            if(sHistoryArray.Length <= 1)
            {
                return 0;
            }

            // Each entry is expected as status:time. An entry that does not split into exactly two
            // parts gives 0, which no role switch treats specially.
            string sPreStatus_Time = sHistoryArray[sHistoryArray.Length - 2];
            string[] StatusAndTime = sPreStatus_Time.Split(':');
            if (StatusAndTime.Length != 2)
            {
                return 0;
            }

            string sStatus = StatusAndTime[0];
            // A non-numeric status part makes int.Parse throw to the caller. Render and command
            // callers do not catch it here.
            return int.Parse(sStatus);
        }

        /// <summary>
        /// Guru layout. The buttons are reset, the countdown is written, and then the status picks
        /// the card or progress step and the button labels. Fields a case does not assign, such as
        /// a card title in a progress case, keep their previous values.
        /// </summary>
        private void _updateGuruUI(int status)
        {
            sAcceptBtnText = "";
            sCancelBtnText = "";
            bAcceptBtnEnable = true;

            // This runs before the switch, so a case that assigns sOrderStatusContent overwrites
            // the countdown text written here.
            _updateCountDownUI(status);

            switch (status)
            {
                case 1:
                    #region 待支付
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "等待用户付款";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYouOrder;Component/Resources/PeiWan/guru/huyatoy_money.png";
                    #endregion
                    break;
                case 2:
                    #region 待确认
                    bProcessBarVisible = true;
                    // Progress step 1 marks the first stage as current. Step 2 marks the first
                    // stage done and the second current, and so on up to 4, which shows all four
                    // as done.
                    iProcessBarStatus = 1;
                    sAcceptBtnText = "确认订单";
                    sCancelBtnText = "拒绝订单";
                    #endregion
                    break;
                case 3:
                    #region 已取消
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "订单已取消";
                    sOrderStatusContent = "用户已取消您的订单";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYouOrder;Component/Resources/PeiWan/guru/huyatoy_fail.png";
                    #endregion
                    break;
                case 4:
                    #region 已拒绝
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "订单已关闭";
                    sOrderStatusContent = "您已拒绝接单";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYouOrder;Component/Resources/PeiWan/guru/huyatoy_close.png";
                    #endregion
                    break;
                case 5:
                    #region 待服务
                    bProcessBarVisible = true;
                    iProcessBarStatus = 2;
                    sAcceptBtnText = "立即服务";
                    #endregion
                    break;
                case 6:
                    #region 封装掉此处不使用
                    bProcessBarVisible = true;
                    iProcessBarStatus = 2;
                    sAcceptBtnText = "立即服务";
                    // Same layout as status 5, but with the "serve now" button disabled, so the
                    // guru cannot send the request again.
                    bAcceptBtnEnable = false;
                    #endregion
                    break;
                case 7:
                    #region 已完成
                    bProcessBarVisible = true;
                    iProcessBarStatus = 3;
                    #endregion
                    break;
                case 8:
                    #region 已申请退款
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款中";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
                    sAcceptBtnText = "同意退款";
                    sCancelBtnText = "拒绝退款";
#endregion
                    break;
                case 9:
                    #region 老板退款失败
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款失败";
                    sOrderStatusContent = "您已拒绝退款";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_fail.png";
                    #endregion
                    break;
                case 10:
                    #region 老板退款成功
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款成功";
                    sOrderStatusContent = "系统已将钱款退回用户";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
                    #endregion
                    break;
                case 11:
                    #region 申诉中
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "申诉中";
                    sOrderStatusContent = "客服了解情况中";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_search.png";
                    sAcceptBtnText = "提交举证";
#endregion
                    break;
                case 12:
                    #region 已结算
                    bProcessBarVisible = true;
                    iProcessBarStatus = 4;
                    #endregion
                    break;
                case 13:
                    Logging.Impl.Error($@"订单进入已废弃状态: uid:{CenterInfo.Instance.UserId(false).lUid}; sid:{_tOrderInfo.tOrderBase.sId}");
                    break;
                case 14:
                    #region 已结算
                    bProcessBarVisible = true;
                    iProcessBarStatus = 4;
                    #endregion
                    break;
                case 15:
                    #region 退款成功
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款成功";
                    sOrderStatusContent = "用户申诉成功，订单已退款";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
#endregion
                    break;
                case 16:
                    #region 待服务
                    bProcessBarVisible = true;
                    iProcessBarStatus = 2;
                    sAcceptBtnText = "立即服务";
#endregion

                    break;
                case 17:
                    #region 大神超时订单已废弃
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "订单已关闭";
                    sOrderStatusContent = "大神超时未确认，已退款";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_close.png";
                    #endregion
                    break;
                case 18:
                    #region 大神申诉打回，需要回到之前状态
                    // Status 18 shows whatever the guru saw before the appeal was sent back.
                    // Without a status history the render stops here, leaving the buttons reset
                    // and the countdown written.
                    if (_tOrderInfo == null || _tOrderInfo.tOrderBase == null || _tOrderInfo.tOrderBase.tSatusExtList == null || _tOrderInfo.tOrderBase.tSatusExtList.mapStatus2Info.Count == 0)
                    {
                        Logging.Impl.Error($@"订单历史纪录为空: uid:{CenterInfo.Instance.UserId(false).lUid}; sid:{_tOrderInfo.tOrderBase.sId}");
                     
                        return;
                    }

                    // The previous status is re-rendered in place. It is skipped when the previous
                    // status is itself _EnumOrderAppeal2GuruFail, so the re-render cannot call
                    // back into this case.
                    int iPre = _getPreStep(_tOrderInfo.tOrderBase.sHistory);
                    if (iPre != (int)ORDER_STATUS._EnumOrderAppeal2GuruFail)
                    {
                        _updateGuruUI(iPre);
                    }
                    // Set after the re-render, so it replaces whatever label the previous status
                    // gave the primary button.
                    sAcceptBtnText = "已举证";
                    #endregion
                    break;
                case 19:
                    #region 待支付废弃
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "订单已关闭";
                    sOrderStatusContent = "支付超时订单自动关闭";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_close.png";
                    #endregion
                    break;
                case 20:
                    #region 大神申诉打回将实
                    bProcessBarVisible = true;
                    iProcessBarStatus = 4;
                    #endregion
                    break;
                case 21:
                    #region 大神申诉打回将实
                    bProcessBarVisible = true;
                    iProcessBarStatus = 4;
#endregion
                    break;
                case 22:
                    #region 老板退款成功
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款成功";
                    sOrderStatusContent = "系统已将钱款退回用户";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
#endregion
                    break;
                default:

                    #region 默认处理
                    bProcessBarVisible = false;
                    // Statuses not listed take their title and sub-line from the server's tDes
                    // text, so new server statuses still show a readable card.
                    sOrderStatusTitle = _tOrderInfo.tDes.sStatuTitle;
                    sOrderStatusContent = _tOrderInfo.tDes.sStatuSubhead;
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Boss layout. It mirrors the guru render with different texts and actions, and status 18
        /// is resolved from history in the same way.
        /// </summary>
        private void _updateBossUI(int status)
        {
            sAcceptBtnText = "";
            sCancelBtnText = "";
            bAcceptBtnEnable = true;

            _updateCountDownUI(status);

            switch (status)
            {
                case 1:
                    #region 待支付
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "等待用户付款";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
                    sAcceptBtnText = "支付订单";
                    sCancelBtnText = "取消订单";
                    #endregion
                    break;
                case 2:
                    #region 待确认
                    bProcessBarVisible = true;
                    iProcessBarStatus = 1;
                    sAcceptBtnText = "完成订单";
                    sCancelBtnText = "取消订单";
                    #endregion
                    break;
                case 3:
                    #region 已取消
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "订单已取消";
                    sOrderStatusContent = "您已取消对方的订单";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_fail.png";
                    #endregion
                    break;
                case 4:
                    #region 已拒绝
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "订单已关闭";
                    sOrderStatusContent = "大神已拒绝接单";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_close.png";
                    #endregion
                    break;
                case 5:
                    #region 开始服务
                    bProcessBarVisible = true;
                    iProcessBarStatus = 2;
                    sAcceptBtnText = "完成订单";
                    sCancelBtnText = "申请退款";
                    #endregion
                    break;
                case 6:
                    #region 开始服务(封装掉)
                    bProcessBarVisible = true;
                    iProcessBarStatus = 2;
                    sAcceptBtnText = "同意服务";
                    sCancelBtnText = "拒绝服务";
                    #endregion
                    break;
                case 7:
                    #region 已完成服务 
                    bProcessBarVisible = true;
                    iProcessBarStatus = 3;
                    sAcceptBtnText = "完成订单";
                    sCancelBtnText = "申请退款";
                    #endregion
                    break;
                case 8:
                    #region 已申请退款
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款中";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
                    sAcceptBtnText = "完成订单";
#endregion
                    break;
                case 9:
                    #region 老板退款失败
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款失败";
                    sOrderStatusContent = "大神已拒绝退款";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_fail.png";
                    sAcceptBtnText = "完成订单";
                    sCancelBtnText = "申诉";
#endregion
                    break;
                case 10:
                    #region 老板退款成功
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款成功";
                    sOrderStatusContent = "系统已将钱款退回您的账户";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
                    #endregion
                    break;
                case 11:
                    #region 申诉中
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "申诉中";
                    sOrderStatusContent = "客服了解情况中";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_search.png";
                    sAcceptBtnText = "完成订单";
                    sCancelBtnText = "申诉中";
                    #endregion
                    break;
                case 12:
                    #region 已结算
                    bProcessBarVisible = true;
                    iProcessBarStatus = 4;
                    #endregion
                    break;
                case 13:
                    Logging.Impl.Error($@"订单进入已废弃状态: uid:{CenterInfo.Instance.UserId(false).lUid}; sid:{_tOrderInfo.tOrderBase.sId}");
                    break;
                case 14:
                    #region 已结算
                    bProcessBarVisible = true;
                    iProcessBarStatus = 4;
                    #endregion
                    break;
                case 15:
                    #region 申诉成功


                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款成功";
                    sOrderStatusContent = "申诉成功，订单已退款";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
#endregion
                    break;
                case 16:
                    #region 已确认
                    bProcessBarVisible = true; 
                    iProcessBarStatus = 2;
                    sCancelBtnText = "申请退款";
                    #endregion
                    break;
                case 17:
                    #region 大神超时未确认
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "订单已关闭";
                    sOrderStatusContent = "大神超时未确认，已退款";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_close.png";
                    #endregion
                    break;
                case 18:
                    #region 大神申诉打回，需要回到之前状态
                    // The boss path checks vHistory for an empty history, whereas the guru path
                    // checks tSatusExtList. In both, the previous status is read from sHistory.
                    if (_tOrderInfo.tOrderBase.vHistory.Count <= 0)
                    {
                        Logging.Impl.Error($@"订单历史纪录为空: uid:{CenterInfo.Instance.UserId(false).lUid}; sid:{_tOrderInfo.tOrderBase.sId}");
                        return;
                    }

                    // Unlike the guru path, the boss path returns right after the re-render, so
                    // the previous status's labels stand unchanged. When the previous status is
                    // _EnumOrderAppeal2GuruFail, nothing else is set for status 18.
                    int iPre = _getPreStep(_tOrderInfo.tOrderBase.sHistory);
                    if (iPre != (int)ORDER_STATUS._EnumOrderAppeal2GuruFail)
                    {
                        _updateBossUI(iPre);
                        return;
                    }
                    
                    #endregion
                    break;
                case 19:
                    #region 待支付废弃
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "订单已关闭";
                    sOrderStatusContent = "支付超时订单自动关闭";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_close.png";
                    #endregion
                    break;
                case 20:
                    #region 大神申诉打回将实
                    bProcessBarVisible = true;
                    iProcessBarStatus = 4;
                    #endregion
                    break;
                case 21:
                    #region 大神申诉打回将实
                    bProcessBarVisible = true;
                    iProcessBarStatus = 4;
                    #endregion
                    break;
                case 22:
                    #region 老板退款成功
                    bProcessBarVisible = false;
                    sOrderStatusTitle = "退款成功";
                    sOrderStatusContent = "系统已将钱款退回您的账户";
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
                    #endregion
                    break;
                default:

                    #region 默认处理
                    bProcessBarVisible = false;
                    sOrderStatusTitle = _tOrderInfo.tDes.sStatuTitle;
                    sOrderStatusContent = _tOrderInfo.tDes.sStatuSubhead;
                    sTipImage = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/huyatoy_money.png";
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Maps a step number to step images and connector flags. Step n gives checked icons for
        /// steps before n, the unchecked icon for step n, and plain icons after. Step 4 is the
        /// exception and checks all four. Any other value changes nothing.
        /// </summary>
        private void _updateProcessBarUI(int iStatus)
        {
            switch (iStatus) 
            {
                case 1:
                    sProcess1Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_uncheck.png";
                    bProcess1Line = false;

                    sProcess2Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";
                    bProcess2Line = false;

                    sProcess3Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";
                    bProcess3Line = false;

                    sProcess4Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";

                    break;
                case 2:
                    sProcess1Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_check.png";
                    bProcess1Line = true;

                    sProcess2Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_uncheck.png";
                    bProcess2Line = false;

                    sProcess3Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";
                    bProcess3Line = false;

                    sProcess4Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";
                    break;
                case 3:
                    sProcess1Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_check.png";
                    bProcess1Line = true;

                    sProcess2Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_check.png";
                    bProcess2Line = true;

                    sProcess3Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_uncheck.png";
                    bProcess3Line = false;

                    sProcess4Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order.png";
                    break;
                case 4:
                    sProcess1Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_check.png";
                    bProcess1Line = true;

                    sProcess2Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_check.png";
                    bProcess2Line = true;

                    sProcess3Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_check.png";
                    bProcess3Line = true;

                    sProcess4Img = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/icon_order_check.png";

                    break;
            }

        }

        /// <summary>
        /// Fills the counterpart fields and the order summary. The guru sees the boss's avatar and
        /// name, and the boss sees the guru's. For an unknown user the mismatch is logged, the
        /// counterpart fields keep their old values, and the summary is still refreshed.
        /// </summary>
        private void _updateBaseInfoUI()
        {
            var uid = CenterInfo.Instance.UserId(false).lUid;
            if (uid == _tOrderInfo.tMTInfo.lUid)
            {
                sAvatar = _tOrderInfo.tCTInfo.sAvatarUrl;
                sTargetName = _tOrderInfo.tCTInfo.sNickName;
            }
            else if (uid == _tOrderInfo.tCTInfo.lUid)
            {
                sAvatar = _tOrderInfo.tMTInfo.sAvatarUrl;
                sTargetName = _tOrderInfo.tMTInfo.sNickName;
            }
            else
            {
                Logging.Impl.Error($@"用户既不是大神，也不是老板: uid:{uid}; sid:{_tOrderInfo.tOrderBase.sId}; MTuid:{_tOrderInfo.tMTInfo.lUid}; CTuid:{_tOrderInfo.tCTInfo.lUid}");
            }

            // A new skill wrapper is built on every render, so the binding is notified even when
            // the skill is unchanged.
            sGuruSkill = new GuruSkillInfo(_tOrderInfo.tSkillInfo);
            iOrderCountInPay = _tOrderInfo.tOrderBase.iNum;
            // The cast binds to iCost before the division, and integer division then truncates. An
            // iCost of 1999 shows as 19 coins, and anything under 100 shows as 0.
            iOrderPriceInPay = (int)_tOrderInfo.tOrderBase.iCost / 100;//订单价格先除以100之后才是真正的价格				

		}

        /// <summary>
        /// iServiceTime is read as seconds since 1970-01-01. That date is passed through the
        /// current time zone's ToLocalTime and the seconds are added. The setter then refreshes the
        /// formatted text.
        /// </summary>
        private void _updateServiceTimeUI()
        {			
			long lTime = _tOrderInfo.tOrderBase.iServiceTime;
			OrderServiceTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(lTime);

		}
            

        /// <summary>
        /// Opens a private chat with the other party of the shown order. A new command object is
        /// built each time the property is read.
        /// </summary>
        public DelegateCommand OnIMMsgToCommand
        {
            get
            {
                return new DelegateCommand((pp) =>
                {
                    try
                    {
                        // A logged-out user is sent to login instead, and nothing is posted. The
                        // user has to press the button again afterwards.
                        if (!CenterInfo.Instance.UserInfo.bLogined)
                        {
                            BelvaTra.Login.LoginService.Instance.Login();
                            return;
                        }

                        // Only a window opened from a chat message is closed. A window opened from
                        // elsewhere stays open behind the chat.
                        if(bFromMessage && _orderWindow != null)
                        {
                            _orderWindow.Close();
                        }

                        var tMsg = new ChatToUser();
                        var uid = CenterInfo.Instance.UserId(false).lUid;
                        // The chat target is the counterpart, chosen the same way as in
                        // _updateBaseInfoUI. For an unknown user only the mismatch is logged, and
                        // the message is still posted without its target fields filled.
                        if (uid == _tOrderInfo.tMTInfo.lUid)
                        {
                            tMsg.lUid = _tOrderInfo.tCTInfo.lUid;
                            tMsg.sAvatar = _tOrderInfo.tCTInfo.sAvatarUrl;
                            tMsg.sNick = _tOrderInfo.tCTInfo.sNickName;
                        }
                        else if (uid == _tOrderInfo.tCTInfo.lUid)
                        {
                            tMsg.lUid = _tOrderInfo.tMTInfo.lUid;
                            tMsg.sAvatar = _tOrderInfo.tMTInfo.sAvatarUrl;
                            tMsg.sNick = _tOrderInfo.tMTInfo.sNickName;
                        }
                        else
                        {
                            Logging.Impl.Error($@"用户既不是大神，也不是老板: uid:{tMsg.lUid}; sid:{_tOrderInfo.tOrderBase.sId}; MTuid:{_tOrderInfo.tMTInfo.lUid}; CTuid:{_tOrderInfo.tCTInfo.lUid}");
                        }

                        // The order id and the raw status travel with the chat request.
                        tMsg.sJiaoyouOrderId = _tOrderInfo.tOrderBase.sId;
                        tMsg.iJiaoyouOrderState = _tOrderInfo.tOrderBase.iStatus;
                        UIDispatcher.Instance.PostMessage(tMsg);
                        Logging.Impl.Info($@"大神详情跳到私信用户 lUid={tMsg.lUid},sNick={tMsg.sNick},sAvatar={tMsg.sAvatar}");
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception($@"异常:{ex.ToString()}");
                    }
                });
            }
        }

        /// <summary>
        /// Primary button handler. The command parameter becomes the dialog owner when it is a
        /// Window; anything else, including null, means no owner. Exceptions are swallowed without
        /// logging.
        /// </summary>
        public DelegateCommand OnAcceptCommand
        {
            get
            {
                return new DelegateCommand((obj) => {
                    try
                    {
                        Window wnd = null;
                        if (obj is Window)
                        {
                            wnd = (Window)obj;
                        }
                        _execAcceptCommand(wnd);
                    }
                    catch (Exception)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// Secondary button handler. It has the same parameter handling and the same silent
        /// exception handling as OnAcceptCommand.
        /// </summary>
        public DelegateCommand OnCancelCommand
        {
            get
            {
                return new DelegateCommand((obj) => {
                    try
                    {
                        Window wnd = null;
                        if (obj is Window)
                        {
                            wnd = (Window)obj;
                        }
                        _execCancelCommand(wnd);
                    }
                    catch (Exception)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// Runs the primary action for the logged-in user's role. It acts on the stored order's
        /// current iStatus, not on whatever the button label was rendered from. It does nothing
        /// when logged out or when the user is neither party.
        /// </summary>
        private void _execAcceptCommand(Window wnd = null)
        {
            if (!CenterInfo.Instance.UserInfo.bLogined)
            {
                return;
            }

            var uid = CenterInfo.Instance.UserId(false).lUid;

            if (uid != _tOrderInfo.tMTInfo.lUid
            && uid != _tOrderInfo.tCTInfo.lUid ) 
            {
                Logging.Impl.Error($@"用户既不是大神，也不是老板: uid:{CenterInfo.Instance.UserId(false).lUid}; sid:{_tOrderInfo.tOrderBase.sId}; MTuid:{_tOrderInfo.tMTInfo.lUid}; CTuid:{_tOrderInfo.tCTInfo.lUid}");
                return;
            }

            // Guru actions get no owner window here. The guru paths either send requests without
            // one or parent their windows on _orderWindow.
            if (uid == _tOrderInfo.tMTInfo.lUid) {
                _execGuruAcceptCommand(_tOrderInfo.tOrderBase.iStatus);
            }
            else
            {
                _execBossAcceptCommand(_tOrderInfo.tOrderBase.iStatus, wnd);
            }
        }

        /// <summary>
        /// Secondary-action counterpart of _execAcceptCommand, with the same login and party
        /// checks.
        /// </summary>
        private void _execCancelCommand(Window wnd)
        {
            if (!CenterInfo.Instance.UserInfo.bLogined)
            {
                return;
            }

            var uid = CenterInfo.Instance.UserId(false).lUid;

            if (uid != _tOrderInfo.tMTInfo.lUid
            && uid != _tOrderInfo.tCTInfo.lUid)
            {
                Logging.Impl.Error($@"用户既不是大神，也不是老板: uid:{CenterInfo.Instance.UserId(false).lUid}; sid:{_tOrderInfo.tOrderBase.sId}; MTuid:{_tOrderInfo.tMTInfo.lUid}; CTuid:{_tOrderInfo.tCTInfo.lUid}");
                return;
            }

            if (uid == _tOrderInfo.tMTInfo.lUid)
            {
                _execGuruCancelCommand(_tOrderInfo.tOrderBase.iStatus);
            }
            else
            {
                _execBossCancelCommand(_tOrderInfo.tOrderBase.iStatus, wnd);
            }
        }

       /// <summary>
       /// Boss primary actions by status: pay, agree to a "serve now" request, or finish after
       /// confirmation. A status that was sent back from appeal reuses the action of the status
       /// before it. Statuses not listed do nothing.
       /// </summary>
       private void _execBossAcceptCommand(int iStatus, Window wnd)
       {
            switch (iStatus)
            {
                case (int)ORDER_STATUS._EnumOrderPay:
                    _reqPayOrder(_tOrderInfo);
                    break;
                case (int)ORDER_STATUS._EnumOrderCanncleRemainAsk:
                    _reqCTResponseAskServe(_tOrderInfo, true);
                    break;
                case (int)ORDER_STATUS._EnumOrderConfirming:
                case (int)ORDER_STATUS._EnumOrderServering:
                case (int)ORDER_STATUS._EnumOrderFinish:
                case (int)ORDER_STATUS._EnumOrderIntoRefundWait:
                case (int)ORDER_STATUS._EnumOrderBoss2TechnicianAppeal:
                case (int)ORDER_STATUS._EnumOrderBoss2CustomerReject:
                    // Every status in this group shares the finish flow. A yes in the confirmation
                    // dialog sends the finish request for the order stored at the time of the
                    // click.
                    BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                    {
                        MsgText = "是否确定完成订单,完成后钱款将进入对方账户",
                        HasOwner = (wnd == null) ? false : true,
                        pWnd = wnd,

                        act = (obj) =>
                        {
                            try
                            {
                                // The dialog result must parse as a bool. A failure is logged
                                // here, and no request is sent.
                                var clickResult = bool.Parse(obj.ToString());
                                if (clickResult)
                                {
                                    _reqCTAffirmFinish(_tOrderInfo);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logging.Impl.Exception($@"异常:{ex.ToString()}");
                            }

                        }
                    });
                    break;
                case (int)ORDER_STATUS._EnumOrderAppeal2GuruFail:
                    #region 大神申诉不通过的处理
                    {
                        if (_tOrderInfo.tOrderBase.vHistory.Count <= 0)
                        {
                            Logging.Impl.Error($@"订单历史纪录为空: uid:{CenterInfo.Instance.UserId(false).lUid}; sid:{_tOrderInfo.tOrderBase.sId}");
                            return;
                        }

                        // The previous status from history picks the action, so the buttons behave
                        // as they did before the appeal was sent back. The recursion is skipped
                        // when the previous status is the sent-back status itself.
                        int iPre = _getPreStep(_tOrderInfo.tOrderBase.sHistory);
                        if (iPre != (int)ORDER_STATUS._EnumOrderAppeal2GuruFail)
                        {
                            _execBossAcceptCommand(iPre, wnd);
                        }
                    }
                    #endregion
                    break;
            }
       }

        /// <summary>
        /// Guru primary actions by status: confirm the order, ask to start serving, agree to a
        /// refund, or open the appeal window. Statuses not listed do nothing.
        /// </summary>
        private void _execGuruAcceptCommand(int iStatus)
        {
            switch (iStatus)
            {
                case (int)ORDER_STATUS._EnumOrderConfirming:
                   _reqMTAffirmAgree(_tOrderInfo);
                    break;
           
                // Serving and done share the "serve now" request, which is also the request that
                // disables the button and shows a toast on success.
                case (int)ORDER_STATUS._EnumOrderServering:
                case (int)ORDER_STATUS._EnumOrderDone:
                   _reqMTAskServe(_tOrderInfo);
                    break;
                case (int)ORDER_STATUS._EnumOrderIntoRefundWait:
                  _reqMTAgreeRefund(_tOrderInfo);
                    break;
                // The appeal window is parented on the detail window. When that window is null,
                // _showApealWindow falls back to the main window.
                case (int)ORDER_STATUS._EnumOrderAppeal2GuruFail:
                    _showApealWindow(_tOrderInfo, _orderWindow);
                    break;
                case (int)ORDER_STATUS._EnumOrderBoss2CustomerReject:
                    _showApealWindow(_tOrderInfo, _orderWindow);
                    break;
            }
        }

        /// <summary>
        /// Guru secondary actions: reject an unconfirmed order, or reject a refund request. Any
        /// other status does nothing.
        /// </summary>
        private void _execGuruCancelCommand(int iStatus)
        {
            switch (iStatus)
            {
                case (int)ORDER_STATUS._EnumOrderConfirming:
                    _reqMTAffirmReject(_tOrderInfo);
                    break;
          
                case (int)ORDER_STATUS._EnumOrderIntoRefundWait:
                   _reqMTRejectRefund(_tOrderInfo);
                    break;
            }
        }

        /// <summary>
        /// Boss secondary actions by status: cancel, decline a "serve now" request, start a refund,
        /// or appeal. A status sent back from appeal again reuses the action of the status before
        /// it.
        /// </summary>
        private void _execBossCancelCommand(int iStatus, Window wnd)
        {
            switch (iStatus)
            {
                case (int)ORDER_STATUS._EnumOrderPay:
                case (int)ORDER_STATUS._EnumOrderConfirming:
                    _reqCTCancelOrder(_tOrderInfo);

                    break;
                case (int)ORDER_STATUS._EnumOrderCanncleRemainAsk:
                    _reqCTResponseAskServe(_tOrderInfo, false);
                    break;
                // These statuses lead to a refund. After a yes in the confirmation dialog, a
                // refund window collects the request for the order id. No refund request is sent
                // from this method itself.
                case (int)ORDER_STATUS._EnumOrderServering:
                case (int)ORDER_STATUS._EnumOrderFinish:
                case (int)ORDER_STATUS._EnumOrderDone:

                    {
                        //退款
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = "是否确定申请退款",
                            HasOwner = (wnd == null) ? false : true,
                            CancelVisible = true,
                            pWnd = wnd,

                            act = (obj) =>
                            {
                                try
                                {
                                    var clickResult = bool.Parse(obj.ToString());
                                    if (clickResult)
                                    {
                                        // The refund window is modal and created on the UI thread,
                                        // owned by the clicked window or by the main window.
                                        DispatcherHelper.InvokeOnUIAsync(() =>
                                        {
                                            var refundWindow = new GuruOrderRefundWindow(_tOrderInfo.tOrderBase.sId);
                                            refundWindow.Owner = (wnd == null) ? Application.Current.MainWindow : wnd;
                                            refundWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                            refundWindow.ShowDialog();
                                        });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                                }
                            }
                        });
                    }
                   break;

                case (int)ORDER_STATUS._EnumOrderBoss2TechnicianAppeal:
                    _showApealWindow(_tOrderInfo, _orderWindow);
                    break;

                case (int)ORDER_STATUS._EnumOrderBoss2CustomerReject:
                    _showApealWindow(_tOrderInfo, _orderWindow);
                    break;

                case (int)ORDER_STATUS._EnumOrderAppeal2GuruFail:

                    {
                        if (_tOrderInfo.tOrderBase.vHistory.Count <= 0)
                        {
                            Logging.Impl.Error($@"订单历史纪录为空: uid:{CenterInfo.Instance.UserId(false).lUid}; sid:{_tOrderInfo.tOrderBase.sId}");
                            return;
                        }

                        // Same history lookup as the accept path, so cancel and accept both follow
                        // the status before the appeal was sent back.
                        int iPre = _getPreStep(_tOrderInfo.tOrderBase.sHistory);
                        if (iPre != (int)ORDER_STATUS._EnumOrderAppeal2GuruFail)
                        {
                            _execBossCancelCommand(iPre, wnd);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends the boss's pay request for the order. Like the other request methods below, it
        /// builds the request with the caller's id and the order id, packs it for the accompanyui
        /// service under the method name, and sends it through NetImpl.Req. It touches no view
        /// state on success.
        /// </summary>
        private void _reqPayOrder(ACOrderInfo tOrderInfo, Window wnd = null)
        {
            ACPayOrderReq tReq = new ACPayOrderReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;
            tReq.iType = 0;

            Logging.Impl.Info($@"老板支付订单：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acPayOrder");
            // The reply callback handles failure in two stages. A missing packet or a nonzero
            // transport code is only logged. A decoded reply whose tRet.iRet is nonzero shows the
            // server's sDes in a message box.
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if(packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"老板支付订单,回包 iRet={iRet}");
                        return;
                    }

                    var tRsp = WupHelper.PacketToResp<ACPayOrderRsp>(packet);
                    Logging.Impl.Info($@"老板支付订单,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }               

            });
            // The request is sent only after its reply handler is attached, so a fast reply still
            // finds the callback.
            NetImpl.Req(tReqPack);
        }

        /// <summary>
        /// Sends the boss's cancel request. It reports failures like _reqPayOrder and does not
        /// update the view itself on success.
        /// </summary>
        private void _reqCTCancelOrder(ACOrderInfo tOrderInfo, Window wnd = null)
        {
            ACCTCancelOrderReq tReq = new ACCTCancelOrderReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;

            Logging.Impl.Info($@"老板取消订单：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acCTCancelOrder");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"老板取消订单,回包 iRet={iRet}");
                        return;
                    }

                    ACCTCancelOrderRsp tRsp = WupHelper.PacketToResp<ACCTCancelOrderRsp>(packet);
                    Logging.Impl.Info($@"老板取消订单,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }

            });
            NetImpl.Req(tReqPack);
        }

        /// <summary>
        /// Sends the boss's answer to a guru's "serve now" request. bAccept true becomes option 2
        /// and false becomes option 3, the only two values this method sends.
        /// </summary>
        private void _reqCTResponseAskServe(ACOrderInfo tOrderInfo, bool bAccept, Window wnd = null)
        {
            int iOpt = (bAccept)?(2):(3);

            ACCTResponseAskServeReq tReq = new ACCTResponseAskServeReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;
            tReq.iOpt = iOpt;

            Logging.Impl.Info($@"老板同意/拒绝服务：uid:{tReq.tId.lUid}; sid:{tReq.sId}, 是否同意:{iOpt}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acCTResponseAskServe");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"老板同意/拒绝服务,回包 iRet={iRet}");
                        return;
                    }

                    ACCTResponseAskServeRsp tRsp = WupHelper.PacketToResp<ACCTResponseAskServeRsp>(packet);
                    Logging.Impl.Info($@"老板同意/拒绝服务,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }
            });
            NetImpl.Req(tReqPack);
        }

        /// <summary>
        /// Sends the guru's confirmation of a new order. Failure reporting is the same as in the
        /// other requests, and a success changes nothing here.
        /// </summary>
        private void _reqMTAffirmAgree(ACOrderInfo tOrderInfo, Window wnd = null)
        {
            ACMTAffirmAgreeReq tReq = new ACMTAffirmAgreeReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;

            Logging.Impl.Info($@"大神确认订单：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acMTAffirmAgree");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"大神确认订单,回包 iRet={iRet}");
                        return;
                    }

                    ACMTAffirmRsp tRsp = WupHelper.PacketToResp<ACMTAffirmRsp>(packet);
                    Logging.Impl.Info($@"大神确认订单,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                    }
                }
                catch (Exception ex)
                {
                    
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }

            });
            NetImpl.Req(tReqPack);
        }

        /// <summary>
        /// Sends the guru's rejection of a new order. It shares the ACMTAffirmRsp reply type with
        /// the confirmation request.
        /// </summary>
        private void _reqMTAffirmReject(ACOrderInfo tOrderInfo, Window wnd = null)
        {
            ACMTAffirmRejectReq tReq = new ACMTAffirmRejectReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;

            Logging.Impl.Info($@"大神拒绝订单：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acMTAffirmReject");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"大神拒绝订单,回包 iRet={iRet}");
                        return;
                    }

                    ACMTAffirmRsp tRsp = WupHelper.PacketToResp<ACMTAffirmRsp>(packet);
                    Logging.Impl.Info($@"大神拒绝订单,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                    }
                }
                catch (Exception ex)
                {

                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }

            });
            NetImpl.Req(tReqPack);
        }

        /// <summary>
        /// Sends the guru's "serve now" request. Unlike the other requests, a success also updates
        /// this view-model, with a toast and a disabled button.
        /// </summary>
        private void _reqMTAskServe(ACOrderInfo tOrderInfo, Window wnd = null)
        {
            ACMTAskServeReq tReq = new ACMTAskServeReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;

            Logging.Impl.Info($@"大神立即服务：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acMTAskServe");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"大神立即服务,回包 iRet={iRet}");
                        return;
                    }

                    ACMTAskServeRsp tRsp = WupHelper.PacketToResp<ACMTAskServeRsp>(packet);
                    Logging.Impl.Info($@"大神立即服务,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                        // A server-side failure returns after the message box, so neither the
                        // toast nor the disabled button appears.
                        return;
                    }
                    // These run on a successful reply only. Both role renders set
                    // bAcceptBtnEnable to true first, so the next render re-enables the button.
                    ShowMessageToast("您已发起立即服务, 等待用户同意");
                    bAcceptBtnEnable = false;
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }

            });
            NetImpl.Req(tReqPack);
        }

        /// <summary>
        /// Sends the boss's finish request, which releases payment. Every caller in this class
        /// sends it only after a confirmation dialog returns true.
        /// </summary>
        private void _reqCTAffirmFinish(ACOrderInfo tOrderInfo, Window wnd = null)
        {
            ACCTAffirmFinishReq tReq = new ACCTAffirmFinishReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;

            Logging.Impl.Info($@"老板完成订单：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acCTAffirmFinish");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"老板完成订单,回包 iRet={iRet}");
                        return;
                    }

                    ACCTAffirmFinishRsp tRsp = WupHelper.PacketToResp<ACCTAffirmFinishRsp>(packet);
                    Logging.Impl.Info($@"老板完成订单,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }

            });
            NetImpl.Req(tReqPack);
        }
        
        /// <summary>
        /// Sends a direct refund request. It is reached from the bus action
        /// ACTION_ORDER_CT_APPY_REFUND, while the in-window cancel button goes through the refund
        /// window instead.
        /// </summary>
        private void _reqCTRequestRefund(ACOrderInfo tOrderInfo, Window wnd = null)
        {
            ACCTRequestRefundReq tReq = new ACCTRequestRefundReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;

            Logging.Impl.Info($@"老板申请退款：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acCTRequestRefund");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"老板申请退款,回包 iRet={iRet}");
                        return;
                    }

                    ACCTRequestRefundRsp tRsp = WupHelper.PacketToResp<ACCTRequestRefundRsp>(packet);
                    Logging.Impl.Info($@"老板申请退款,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }

            });
            NetImpl.Req(tReqPack);
        }

        /// <summary>
        /// Sends the guru's agreement to a pending refund, reached from the primary button in the
        /// refund-wait status or from the bus.
        /// </summary>
        private void _reqMTAgreeRefund(ACOrderInfo tOrderInfo, Window wnd = null)
        {
            ACMTAgreeRefundReq tReq = new ACMTAgreeRefundReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;

            Logging.Impl.Info($@"大神同意退款：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acMTAgreeRefund");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"大神同意退款,回包 iRet={iRet}");
                        return;
                    }

                    ACMTAgreeRefundRsp tRsp = WupHelper.PacketToResp<ACMTAgreeRefundRsp>(packet);
                    Logging.Impl.Info($@"大神同意退款,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }

            });
            NetImpl.Req(tReqPack);
        }

        /// <summary>
        /// Sends the guru's rejection of a pending refund, reached from the secondary button in the
        /// refund-wait status or from the bus.
        /// </summary>
        private void _reqMTRejectRefund(ACOrderInfo tOrderInfo, Window wnd = null)
        {
            ACMTRejectRefundReq tReq = new ACMTRejectRefundReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = tOrderInfo.tOrderBase.sId;

            Logging.Impl.Info($@"大神拒绝退款：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acMTRejectRefund");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"大神拒绝退款,回包 iRet={iRet}");
                        return;
                    }

                    ACMTRejectRefundRsp tRsp = WupHelper.PacketToResp<ACMTRejectRefundRsp>(packet);
                    Logging.Impl.Info($@"大神拒绝退款,回包 uid={tReq.tId.lUid},sid={tReq.sId},iRet={tRsp.tRet.iRet},sDes={tRsp.tRet.sDes}");
                    if (tRsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                        {
                            MsgText = tRsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = (wnd == null) ? true : false,
                            pWnd = wnd
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }

            });
            NetImpl.Req(tReqPack);
        }


        /// <summary>
        /// Writes the countdown into the field that fits the status. Payment and refund wait use
        /// the card sub-line; for example, 125 minutes in refund wait gives
        /// "2小时5分后大神未操作\n系统将自动同意退款". Finish uses the third-step caption. Other statuses get no
        /// countdown text.
        /// </summary>
        private void _updateCountDownUI(int iStatus)
        {
            // The caption is cleared first, so it disappears once the order leaves the finish
            // status. sOrderStatusContent is not cleared here; the role renders overwrite it.
            sProcess3Text = "";

            switch (iStatus)
            {
                case (int)ORDER_STATUS._EnumOrderPay:
                    sOrderStatusContent = $@"剩下{sOrderCountDownSpanText}自动关闭订单";
                    break;
                case (int)ORDER_STATUS._EnumOrderFinish:
                    sProcess3Text = $@"{sOrderCountDownSpanText}后将自动完成";
                    break;
                case (int)ORDER_STATUS._EnumOrderIntoRefundWait:
                    sOrderStatusContent = $"{sOrderCountDownSpanText}后大神未操作\n系统将自动同意退款";
                    break;
            }
        }

        /// <summary>
        /// Fetches the full order for sId from the server and hands it to action. When action is
        /// null, the reply is only logged.
        /// </summary>
        private void _reqGetOrderDetail(string sId, Action<ACOrderInfo> action = null)
        {
            ACGetOrderDetailReq tReq = new ACGetOrderDetailReq();
            tReq.tId = CenterInfo.Instance.UserId(true);
            tReq.sId = sId;

            Logging.Impl.Info($@"获取订单详情：uid:{tReq.tId.lUid}; sid:{tReq.sId}");

            BelvaTra.Net.TafReq tReqPack = new BelvaTra.Net.TafReq();
            tReqPack.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "acGetOrderDetail");
            tReqPack.ActOnCall += (Action<UniPacket, int, int, object>)((packet, id, iRet, objExtren) =>
            {
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Error($@"获取订单详情,回包 iRet={iRet}");
                        return;
                    }

                    ACGetOrderDetailRsp tRsp = WupHelper.PacketToResp<ACGetOrderDetailRsp>(packet);
                    Logging.Impl.Info($@"获取订单详情,回包 uid={tReq.tId.lUid},sid={tReq.sId}");
                    // Transport failures return earlier without calling action, so callers such as
                    // ShowDetailWindow see nothing when the fetch fails. No server result code is
                    // checked before tOrder is passed on.
                    if(action == null)
                    {
                        return;
                    }

                    action(tRsp.tOrder);
                }
                catch (Exception ex)
                {
                    Logging.Impl.Exception($@"异常:{ex.ToString()}");
                }

            });
            NetImpl.Req(tReqPack);
        }

        /// <summary>
        /// Opens a non-modal appeal window for the order id on the UI thread, owned by hParent or
        /// by the main window. The latest one is kept for unint.
        /// </summary>
        private void _showApealWindow(ACOrderInfo orderInfo, Window hParent = null)
         {
            DispatcherHelper.InvokeOnUIAsync(() => {
                var window = new GuruOrderApealWindow(orderInfo.tOrderBase.sId);
                _guruOrderApealWindow = window;
                window.Owner = (hParent == null) ? Application.Current.MainWindow : hParent;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Show();
            });
        }
    }
}
