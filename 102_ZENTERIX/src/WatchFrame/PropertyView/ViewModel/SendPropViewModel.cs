/*
 * Runs the send-gift flow of the property view. SendPropViewModel.SendGift checks login, count,
 * the per-send price limit, the receiver and the self-gift rule against PropertyViewModel's shared
 * state. Each rejection is answered through the actBack callback and in most cases a tip box. A
 * request that passes goes to SendGiftHelper, which forwards it to the MsgBus helper; its response
 * handler calls actBack with a success flag and then posts the matching dialog or notice on the
 * message bus. The view model also holds the bindable JiaoYou receiver list and remembers the last
 * chosen receiver for each lPid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using ZENTERIX;
using MsgBus.Utility;

namespace Zenterix.WatchFrame.PropertyView.ViewModel
{
    /// <summary>
    /// Has the same simple name as MsgBus.Utility.SendGiftHelper, and this class wins name lookup
    /// inside this namespace, so the call below reaches the other one through global::.
    /// </summary>
    class SendGiftHelper
    {
        /// <summary>
        /// Passes OnSendGiftAction as the response handler, with actBack alongside it. If issuing
        /// the request throws, the exception is logged as a TafLog and actBack is never called.
        /// </summary>
        public static void ReqSendGift(long pid, long tid, long sid, int itemId, int itemCount, int itemGoldBean, string picUrl, bool isJiaoYou, long receiverUid, long roomId, Action<bool, string> actBack = null)
        {
            try
            {
                global::MsgBus.Utility.SendGiftHelper.ReqestSendGift(pid, itemId, itemCount, itemGoldBean, picUrl, isJiaoYou, receiverUid, roomId, OnSendGiftAction, actBack);
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CmdLog.TafLog reqLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(reqLog);
            }
        }

        /// <summary>
        /// Handles the response to every send. A null response is dropped without calling actBack.
        /// actBack is read back from rsp.objExInfo; if that is missing or not an Action&lt;bool,
        /// string&gt;, only the dialog logic runs.
        /// </summary>
        private static void OnSendGiftAction(SendGiftRsp rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                else
                {
                    Action<bool, string> actBack = rsp.objExInfo as Action<bool, string>;
                    if (actBack != null)
                    {
                        // Success means exactly EPR_COMSUME_SUCCESS. Every other code reports
                        // false with the server's message, including the codes that ShowPayRespBox
                        // handles specially.
                        actBack(rsp.iPayRespCode == (int)EPropRetCode.EPR_COMSUME_SUCCESS, rsp.sRspMsg);
                    }
                    // Runs after actBack, so the caller's handler sees the result before any
                    // dialog or notice is posted.
                    ShowPayRespBox(rsp.iPayRespCode, rsp.sRspMsg, rsp.iItemType, rsp.iItemCount, rsp.iItemGoldBean, rsp.sItemGiftPicUrl);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Maps a result code to user text. A code not listed keeps the generic failure text
        /// assigned first, so unlisted codes still produce a message.
        /// </summary>
        private static string GetPropRetCode(int code)
        {
            string msg = "道具赠送失败";
            switch (code)
            {
                case (int)EPropRetCode.EPR_COMSUME_SUCCESS:
                    msg = "消费成功!";
                    break;
                case (int)EPropRetCode.EPR_COMSUME_FAIL:
                    msg = "道具赠送失败：扣费失败!";
                    break;
                case (int)EPropRetCode.EPR_NOT_ENOUGH_HUYABI_TO_BUY:
                    msg = "道具赠送失败：平台币不足!";
                    break;
                case (int)EPropRetCode.EPR_NOT_ENOUGH_LEVEL_TO_BUY:
                    msg = "道具赠送失败：等级不够!";
                    break;
                case (int)EPropRetCode.EPR_TIME_LIMIT:
                    msg = "道具赠送失败：没到时限!";
                    break;
                case (int)EPropRetCode.EPR_FEE_PLAT_CLOSE:
                    msg = "道具赠送失败：付费道具关闭!";
                    break;
                case (int)EPropRetCode.EPR_RET_INFO_ERROR:
                    msg = "道具赠送失败：扣道具信息返回!";
                    break;
                case (int)EPropRetCode.EPR_TYPE_INFO_ERROR:
                    msg = "道具赠送失败：无效类型信息!";
                    break;
                case (int)EPropRetCode.EPR_OVER_LIMIT:
                    msg = "道具赠送失败：数量超出限制!";
                    break;
                case (int)EPropRetCode.EPR_ELRILIA_RET_FAIL:
                    msg = "道具赠送失败：UDB验证失败!";
                    break;
                case (int)EPropRetCode.EPR_ANTI_BRUSH_RET_FAIL:
                    msg = "道具赠送失败：防刷验证失败!";
                    break;
                case (int)EPropRetCode.EPR_PARAM_ERROR:
                    msg = "道具赠送失败：参数错误!";
                    break;
                case (int)EPropRetCode.EPR_MATERIAL_NOT_ENOUGH:
                    msg = "道具赠送失败：没有足够资源(针对免费道具)!";
                    break;
                case (int)EPropRetCode.EPR_HUYABI_FREEZE:
                    msg = "道具赠送失败：平台币冻结!";
                    break;
                case (int)EPropRetCode.EPR_OVER_FREQ_LIMIT:
                    msg = "道具赠送失败：超出频率限制!";
                    break;
                case (int)EPropRetCode.EPR_ORDER_EXIST:
                    msg = "道具赠送失败：订单已经存在!";
                    break;
            }

            return msg;
        }

        /// <summary>
        /// Chooses one reaction per code. Success posts an optional one-time box, a fly notice and,
        /// for flowers, a count change. An insufficient-balance code opens the balance window with
        /// the item data. Codes 25 and 26 are matched as plain numbers rather than enum members.
        /// Any other code shows a plain message box.
        /// </summary>
        private static void ShowPayRespBox(int code, string rspText, int itemType, int itemCount, int itemGoldBean, string itemGiftPicUrl)
        {
            try {
                string respText = GetPropRetCode(code);
                if (code == (int)EPropRetCode.EPR_COMSUME_SUCCESS)
                {
                    // ShowMsgBox works as a show-once flag: when the box's callback reports true
                    // it clears the flag and saves the local config, and later successes then skip
                    // the box.
                    if (PropertyViewModel.Instance().ShowMsgBox)
                    {
                        Zenterix.MessageBus.CmdWin.MessageBoxOnceReq msgBoxOnce = new Zenterix.MessageBus.CmdWin.MessageBoxOnceReq();
                        msgBoxOnce.MsgText = respText;
                        msgBoxOnce.act += delegate(bool ret)
                        {
                            if (ret)
                            {
                                PropertyViewModel.Instance().ShowMsgBox = false;
                                PropertyViewModel.Instance().SaveLocalConfig();
                            }
                        };
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxOnce);

                    }
                    //发送成功，抛出消息XX 赠送了 XX个 X道具
                    Zenterix.MessageBus.CmdWatchView.PropFlyNotice msg = new Zenterix.MessageBus.CmdWatchView.PropFlyNotice();
                    // SendGift sets CurPosition just before issuing the request, so the notice
                    // starts at the sending button; a second send made before this response
                    // arrives replaces that position.
                    msg.X = PropertyViewModel.Instance().CurPosition.X;
                    msg.Y = PropertyViewModel.Instance().CurPosition.Y;
                    msg.PropCount = itemCount;
                    msg.PropId = itemType;
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(msg);

                    if (itemType == (uint)PropsId.FLOWER_ID)
                    {
                        Zenterix.MessageBus.CmdWatchView.UpdateTigerFoodNotice UpdateTigerFoodNotice = new Zenterix.MessageBus.CmdWatchView.UpdateTigerFoodNotice();
                        // Negative, to subtract the flowers just sent. Sending 5 with
                        // iTigerFoodCount 10 posts -5; with iTigerFoodCount 3 it posts 0, so the
                        // count never drops below zero.
                        UpdateTigerFoodNotice.changeCount = -itemCount;
                        if (PropertyViewModel.Instance().iTigerFoodCount < itemCount)
                        {
                            UpdateTigerFoodNotice.changeCount = 0;
                        }
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(UpdateTigerFoodNotice);
                    }
                }
                else if (code == (int)EPropRetCode.EPR_NOT_ENOUGH_HUYABI_TO_BUY)
                {
                    Zenterix.MessageBus.CmdWin.InsufficientBalanceWndReq insufficientBalanceWndReq = new Zenterix.MessageBus.CmdWin.InsufficientBalanceWndReq();
                    insufficientBalanceWndReq.itemType = itemType;
                    insufficientBalanceWndReq.itemCount = itemCount;
                    insufficientBalanceWndReq.itemGoldBean = itemGoldBean;
                    insufficientBalanceWndReq.itemPicUrl = itemGiftPicUrl;
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(insufficientBalanceWndReq);
                }
                else if (code == 25)
                {
                    Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd showWnd = new Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(showWnd);
                }
                else if (code == 26)
                {
                    global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.WM_PROP_SUPPORT_SPEED, null);
                }
                else
                {
                    // Prefers the server's rspText and uses the mapped text only when the server
                    // sent none.
                    Zenterix.MessageBus.CmdWin.MessageBoxReq msgBox = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                    if (!String.IsNullOrEmpty(rspText))
                    {
                        msgBox.MsgText = rspText;
                    }
                    else
                    {
                        msgBox.MsgText = respText;
                    }
                    msgBox.CancelVisible = false;
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBox);
                }
            }
            catch (Exception) {
            }
        }
    }

    /// <summary>
    /// Used as one shared instance, so its fields carry over from one lPid to the next;
    /// dicLastSelectUid keeps receiver choices separate for each lPid.
    /// </summary>
    public class SendPropViewModel : ViewModelBase
    {
        /// <summary>
        /// single instance
        /// </summary>
        #region Instance

        public static SendPropViewModel _instance = null;
        private static object LockInstance = new object();
        /// <summary>
        /// The outer check skips the lock once the instance exists, and the inner check stops two
        /// threads that both saw null from each creating an object.
        /// </summary>
        public static SendPropViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new SendPropViewModel();
                    }
                }
            }
            return _instance;
        }
        #endregion

        #region public BindData
        public PropsItem propertyItem
        {
            get { return _propertyItem; }
            set
            {
                // MvvmLight's Set raises PropertyChanged only when the value actually changes; the
                // false argument skips broadcasting a PropertyChangedMessage through the
                // Messenger. The other bound properties below follow the same pattern.
                Set<PropsItem>("propertyItem", ref _propertyItem, value, false);
            }
        }

        public bool bIsJiaoYouModel
        {
            get { return _bIsJiaoYouModel; }
            set
            {
                Set<bool>("bIsJiaoYouModel", ref _bIsJiaoYouModel, value, false);
            }
        }

        public bool bIsSuperFan
        {
            get { return _bIsSuperFan; }
            set
            {
                Set<bool>("bIsSuperFan", ref _bIsSuperFan, value, false);
            }
        }

        public string sSuperFanExpiredTime
        {
            get { return _sSuperFanExpiredTime; }
            set
            {
                Set<string>("sSuperFanExpiredTime", ref _sSuperFanExpiredTime, value, false);
            }
        }

        public string sAnchorNick
        {
            get { return _sAnchorNick; }
            set
            {
                Set<string>("sAnchorNick", ref _sAnchorNick, value, false);
            }
        }

        public string sAnchorHeadUrl
        {
            get { return _sAnchorHeadUrl; }
            set
            {
                Set<string>("sAnchorHeadUrl", ref _sAnchorHeadUrl, value, false);
            }
        }

        public Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo selectedUser
        {
            get { return _selectedUser; }
            set
            {
                Set<Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo>("selectedUser", ref _selectedUser, value, false);
            }
        }

        public ObservableCollection<Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo> vSendGiftUserList
        {
            get { return _vSendGiftUserList; }
            set
            {
                Set<ObservableCollection<Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo>>("vSendGiftUserList", ref _vSendGiftUserList, value, false);
            }
        }

        /// <summary>
        /// SendGift calls it with the largest allowed count when the requested count exceeds the
        /// per-send limit, so the view can correct its input; while it is null the input is left as
        /// it is.
        /// </summary>
        public Action<int> ActUpdateSendGiftNumber { get; set; } = null;
        #endregion

        bool _bIsJiaoYouModel;
        bool _bIsSuperFan;
        /// <summary>
        /// Starts as an empty PropsItem rather than null, so bindings to its members have an object
        /// to read before anything is assigned.
        /// </summary>
        PropsItem _propertyItem = new PropsItem();
        string _sSuperFanExpiredTime = "";
        string _sAnchorNick = "";
        string _sAnchorHeadUrl = "";
        /// <summary>
        /// Maps an lPid to the user id last chosen as receiver while that lPid was current.
        /// UpdateJiaoYouSendGiftList and AddSelectItem read and write it.
        /// </summary>
        public Dictionary<long, long> dicLastSelectUid = new Dictionary<long, long>();
        /// <summary>
        /// Not null from the start, so the constructor can give it the placeholder avatar before
        /// any list arrives.
        /// </summary>
        Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo _selectedUser = new Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo();
        ObservableCollection<Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo> _vSendGiftUserList = new ObservableCollection<Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo>();
        public SendPropViewModel()
        {
            selectedUser.sAvatar = "pack://application:,,,/Zenterix.WatchFrame.PropertyView;Component/Resources/empty_img.png";
        }

        /// <summary>
        /// Posts the text as a message box without a cancel button; a failure to post is ignored.
        /// </summary>
        private void ShowTipBox(String text)
        {
            try
            {
                Zenterix.MessageBus.CmdWin.MessageBoxReq msgBox = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                msgBox.MsgText = text;
                msgBox.CancelVisible = false;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBox);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops at the first failed check and calls actBack(false, text). Every check except login
        /// also shows the same text in a tip box; the login check only logs. The checks run in this
        /// order: login, count, per-send price limit, sender id, current lPid, then the self-gift
        /// rule.
        /// </summary>
        public void SendGift(int iCount, PropsItem item, System.Windows.Point posSendBtn, string giftPicUrl, Action<bool, string> actBack = null)
        {
            try
            {
                if (PropertyViewModel.Instance().loginProxy == null || PropertyViewModel.Instance().loginProxy.LoginArgs == null)
                {
                    Zenterix.MessageBus.CmdLog.TafLog reqLog = new Zenterix.MessageBus.CmdLog.TafLog("LoginProxy Is Exception", true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(reqLog);
                    if (actBack != null)
                    {
                        actBack(false, "未登录！");
                    }
                    return;
                }
                //发送道具数量校验
                if (iCount <= 0 || iCount >= 100000)
                {
                    // Accepts counts from 1 to 99999; 0, negative counts and counts of 100000 or
                    // more are rejected.
                    if (actBack != null)
                    {
                        actBack(false, "道具数量输入错误，请重新输入！");
                    }
                    ShowTipBox("道具数量输入错误，请重新输入！");
                    return;
                }

                PropertyViewModel pInstan = PropertyViewModel.Instance();
                // A negative lOnceLimitGodBean turns the per-send limit off; zero or more turns it
                // on.
                if (pInstan.lOnceLimitGodBean >= 0)
                {
                    // A price of zero or less is rejected here, which also keeps the division
                    // below from dividing by zero.
                    if (item.iPropsGreenBean <= 0)
                    {
                        if (actBack != null)
                        {
                            actBack(false, "无法赠送该礼物！");
                        }
                        ShowTipBox("无法赠送该礼物！");
                        return;
                    }

                    // Integer division rounds down. A limit of 1000 and a price of 30 give 33, so
                    // a count of 40 is rejected and ActUpdateSendGiftNumber receives 33. A limit
                    // below the item's price gives 0, which rejects every count.
                    int nLimit = (int)(pInstan.lOnceLimitGodBean / item.iPropsGreenBean);
                    if (nLimit < iCount)
                    {
                        string strLimitMsg = string.Format("单次送出数量不能超过 {0} 个哦", nLimit);
                        if (actBack != null)
                        {
                            actBack(false, strLimitMsg);
                        }

                        if (ActUpdateSendGiftNumber != null)
                        {
                            ActUpdateSendGiftNumber(nLimit);
                        }

                        ShowTipBox(strLimitMsg);
                        return;
                    }
                }
                
                long lSenderUid = PropertyViewModel.Instance().loginProxy.LoginArgs.lUid; //发送者UID
                if (lSenderUid <= 0)
                {
                    if (actBack != null)
                    {
                        actBack(false, "请您登录后再使用道具功能！");
                    }
                    ShowTipBox("请您登录后再使用道具功能！");
                    return;
                }
                // lPid is also the default receiver. In JiaoYou mode the selected user replaces
                // the receiver, while lPid is still sent as the first argument.
                long lReceiverUid = PropertyViewModel.Instance().lPid;  //接收者UID
                long lPid = lReceiverUid;

                if (lPid == 0)
                {
                    if (actBack != null)
                    {
                        actBack(false, "当前没有主播在直播间，不能赠送道具！");
                    }
                    ShowTipBox("当前没有主播在直播间，不能赠送道具！");
                    return;
                }

                bool bJiaoYou = bIsJiaoYouModel;
                if(bJiaoYou){
                    lReceiverUid = selectedUser.lUserId;
                    // In JiaoYou mode the request is refused only when the selected receiver, lPid
                    // and sender are the same user; for example, sender 7, lPid 7 and receiver 9
                    // passes.
                    if (lReceiverUid == lSenderUid && lPid == lSenderUid)
                    {
                        if (actBack != null)
                        {
                            actBack(false, "对不起，你处于首麦状态，不能给自己送礼物！");
                        }
                        ShowTipBox("对不起，你处于首麦状态，不能给自己送礼物！");
                        return;
                    }
                }
                else
                {
                    // Outside JiaoYou mode the receiver is lPid itself, so a sender who is lPid is
                    // refused.
                    if (lPid == lSenderUid)
                    {
                        if (actBack != null)
                        {
                            actBack(false, "对不起，你处于首麦状态，不能给自己送礼物！");
                        }
                        ShowTipBox("对不起，你处于首麦状态，不能给自己送礼物！");
                        return;
                    }
                }
                
                long lTid = PropertyViewModel.Instance().lTid; 
                long lSid = PropertyViewModel.Instance().lSid; 
                // Stored before the request so the success handler can place the fly notice at the
                // send button.
                PropertyViewModel.Instance().CurPosition = posSendBtn;
                long lRoomId = PropertyViewModel.Instance().lRoomId;

                // The result arrives later through OnSendGiftAction rather than from this call,
                // and actBack travels along with the request.
                SendGiftHelper.ReqSendGift(lPid, lTid, lSid, item.iPropsId, iCount, item.iPropsGreenBean, giftPicUrl, bJiaoYou, lReceiverUid, lRoomId, actBack);
            }
            catch (Exception ex)
            {
                Zenterix.Utility.DebugInfo.DebugView.WriteLine(ex.Message);
            }
        }

        // update cur select item
        public bool UpdateJiaoYouModelData()
        {
            try
            {
                // vTempList is filled inside req.act, so it holds users only if SendMessage runs
                // that callback before returning. Otherwise the list stays empty and the method
                // returns false without changing the current list or selection.
                ObservableCollection<Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo> vTempList = new ObservableCollection<Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo>();
                var req = new Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserListReq();
                req.act = delegate (Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserListReqRsp obj)
                {
                    Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserListReqRsp rsp = obj;
                    if (rsp == null || rsp.vUserList == null)
                    {
                        return;
                    }

                    foreach (Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo item in rsp.vUserList)
                    {
                        // Users with an empty avatar string get the placeholder image that the
                        // constructor also uses.
                        if (item.sAvatar.Length <= 0)
                        {
                            item.sAvatar = "pack://application:,,,/Zenterix.WatchFrame.PropertyView;Component/Resources/empty_img.png";
                        }
                        vTempList.Add(item);
                    }
                };
                Zenterix.MessageBus.CommImpl.Impl.SendMessage(req);

                return UpdateJiaoYouSendGiftList(vTempList);
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Returns false for a null or empty list and leaves the bound list and selection
        /// unchanged. Otherwise it restores or picks a selection and then replaces
        /// vSendGiftUserList.
        /// </summary>
        public bool UpdateJiaoYouSendGiftList(ObservableCollection<Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo> vTempList)
        {
            try
            {
                if (vTempList == null || vTempList.Count <= 0)
                {
                    return false;
                }

                long lPid = PropertyViewModel.Instance().lPid;
                long selUid = lPid;
                bool bFind = false;

                // Example: lPid 100 has a stored choice of 205 and the list holds users 100 and
                // 300. User 205 is not found, so user 100 is selected and the stored entry becomes
                // 100. With no stored entry, the starting choice is lPid itself.
                if (dicLastSelectUid.ContainsKey(lPid))
                {
                    selUid = dicLastSelectUid[lPid];
                }
                else
                {
                    // On the first visit to this lPid, lPid itself is recorded as the choice; the
                    // fallback below overwrites it if lPid is not in the list.
                    dicLastSelectUid.Add(lPid, selUid);
                }

                foreach (var item in vTempList)
                {
                    if (item.lUserId == selUid)
                    {
                        selectedUser = item;
                        bFind = true;
                        break;
                    }
                }

                if (!bFind)
                {
                    // Falls back to the first user and stores that user as the choice, so the next
                    // refresh starts from them.
                    selectedUser = vTempList[0];
                    selUid = selectedUser.lUserId;
                    if (dicLastSelectUid.ContainsKey(lPid))
                    {
                        dicLastSelectUid[lPid] = selUid;
                    }
                    else
                    {
                        dicLastSelectUid.Add(lPid, selUid);
                    }
                }

                // Assigned after selectedUser, so the view is notified of the selection first and
                // of the new list second.
                vSendGiftUserList = vTempList;
                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Records a user picked in the view as the receiver for the current lPid, so the next
        /// UpdateJiaoYouSendGiftList keeps that user selected while they stay in the list. Null is
        /// ignored.
        /// </summary>
        public void AddSelectItem(Zenterix.MessageBus.CmdWatchView.JiaoYouSendGiftUserInfo item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }

                selectedUser = item;
                long lPid = PropertyViewModel.Instance().lPid;
                if (dicLastSelectUid.ContainsKey(lPid))
                {
                    dicLastSelectUid[lPid] = item.lUserId;
                }
                else
                {
                    dicLastSelectUid.Add(lPid, item.lUserId);
                }
            }
            catch (Exception ex)
            {
                Zenterix.Utility.DebugInfo.DebugView.WriteLine(ex.Message);
            }
        }

        /** @brief 打开开通超级粉丝对话框 */
        private RelayCommand<object> _GoSuperFansOpenDlg;

        // Get
        public RelayCommand<object> GoSuperFansOpenDlg
        {
            get
            {
                // Creates the command on first access and returns that same instance afterwards;
                // any exception thrown while opening the dialog is swallowed.
                return _GoSuperFansOpenDlg ?? (_GoSuperFansOpenDlg = new RelayCommand<object>(
                    (obj) =>
                    {
                        try
                        {
                            ShowSuperFansOpenDlg();
                        }
                        catch
                        {

                        }
                    }
                ));
            }
        }

        /// <summary>
        /// Posts WM_PROP_OPENSUPERFANS with no payload on the local message bus; it can also be
        /// called directly, without going through the command.
        /// </summary>
        public void ShowSuperFansOpenDlg()
        {
            global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.WM_PROP_OPENSUPERFANS, null);
        }
    }
}
