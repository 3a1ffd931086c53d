/*
 * View model behind the send-gift panel: it holds the room anchor's details, the super-fan state
 * and, for the JiaoYou mode, the list of recipients with the selected one. SendGift checks the
 * count, the login, that an anchor is present and that the sender is not gifting to themselves. It
 * then stores the button position and calls SendGiftHelper.ReqSendGiftEx with _onPayRspCallBack as
 * the reply handler. That handler notifies the caller and calls ShowPayRespBox, which maps the pay
 * code to a UI reaction. UpdateJiaoYouModelData fetches recipients, and UpdateJiaoYouSendGiftList
 * picks one, remembering the last choice for each anchor id.
 */
using ZENTERIX;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using Zenterix.MsgBus;
using Zenterix.MsgBus.TPBusiness.JiaoYou;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.MsgBus.UPWork;
using Zenterix.MessageBus.CmdWin;
using BelvaTra.UILibrary.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Zenterix.PropertyView.ViewModel
{
    public class SendPropViewModel : ViewModelBase
    {
        // 主播信息相关
        private PropsItem _propertyItem = new PropsItem();

        private bool _bIsJiaoYouModel;
        private bool _bIsSuperFan;
        private string _sSuperFanExpiredTime = "";
        private string _sAnchorNick = "";
        private string _sAnchorHeadUrl = "";
        /// <summary>
        /// Maps a room's anchor id (lRoomPid) to the recipient user id last chosen in that room, so
        /// a refreshed list reselects that user when present.
        /// </summary>
        public Dictionary<long, long> dicLastSelectUid = new Dictionary<long, long>();

        /// <summary>
        /// Instance checks again inside the lock, so two threads racing on the first call do not
        /// each create an object.
        /// </summary>
        public static SendPropViewModel _instance = null;
        static object LockInstance = new object();

        private JiaoYouSendGiftUserInfo _selectedUser = new JiaoYouSendGiftUserInfo();
        private ObservableCollection<JiaoYouSendGiftUserInfo> _vSendGiftUserList = new ObservableCollection<JiaoYouSendGiftUserInfo>();

        public SendPropViewModel()
        {
        }

        /// <summary>
        /// 获取实例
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
        /// <summary>
        /// Shows a one-button message box without waiting for it. Any exception is caught here so
        /// that a failing box does not abort the caller.
        /// </summary>
        private void ShowTipBox(string text)
        {
            try
            {
                MessageBoxOption option = new MessageBoxOption();
                option.MsgText = text;
                option.CancelVisible = false;
                Impl.ShowAsync(option);
            }
            catch (Exception ex)
            {
            }
        }
        public PropsItem propertyItem
        {
            get => _propertyItem;
            set { Set(nameof(propertyItem), ref _propertyItem, value); }
        }

        public bool bIsJiaoYouModel
        {
            get => _bIsJiaoYouModel;
            set { Set(nameof(bIsJiaoYouModel), ref _bIsJiaoYouModel, value); }
        }

        /// <summary>
        /// 是否是超粉
        /// </summary>
        public bool bIsSuperFan
        {
            get => _bIsSuperFan;
            set { Set(nameof(bIsSuperFan), ref _bIsSuperFan, value);
               
            }
        }

        /// <summary>
        /// 超级粉丝到期时间
        /// </summary>
        public string sSuperFanExpiredTime
        {
            get => _sSuperFanExpiredTime;
            set { Set(nameof(sSuperFanExpiredTime), ref _sSuperFanExpiredTime, value); }
        }

        /// <summary>
        /// 当前房间主播昵称
        /// </summary>
        public string sAnchorNick
        {
            get => _sAnchorNick;
            set { Set(nameof(sAnchorNick), ref _sAnchorNick, value); }
        }

        /// <summary>
        /// 当前房间主播头像
        /// </summary>
        public string sAnchorHeadUrl
        {
            get => _sAnchorHeadUrl;
            set { Set(nameof(sAnchorHeadUrl), ref _sAnchorHeadUrl, value); }
        }

        public JiaoYouSendGiftUserInfo selectedUser
        {
            get => _selectedUser;
            set { Set(nameof(selectedUser), ref _selectedUser, value); }
        }

        public ObservableCollection<JiaoYouSendGiftUserInfo> vSendGiftUserList
        {
            get => _vSendGiftUserList ;
            set { Set(nameof(vSendGiftUserList), ref _vSendGiftUserList, value); }
        }
        #region 送礼
        /// <summary>
        /// 送礼
        /// </summary>
        public void SendGift(int iCount, PropsItem item,Point posSendBtn, string giftPicUrl, Action<bool, string> actBack = null)
        {
            try
            {
                // Accepts counts from 1 to 99999; 0, negative counts and 100000 or more are
                // rejected. Each rejection below sends the same text to actBack, when one is
                // given, and to a message box, then returns without sending.
                if (iCount <= 0 || iCount >= 100000)
                {
                    if (actBack !=null)
                    {
                        actBack(false, "道具数量输入错误，请重新输入！");
                    }
                    
                    ShowTipBox("道具数量输入错误，请重新输入！");
                    return;
                }

                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    if (actBack != null)
                    {
                        actBack(false, "请您登录后再使用道具功能！");
                    }
                    ShowTipBox("请您登录后再使用道具功能！");
                    return;
                }

                // The recipient defaults to the room anchor. A pid of 0 means no anchor is
                // present, and the send is stopped.
                long lPid = CenterInfo.Instance.lRoomPid;
                long lToUid = lPid;
                if (lPid == 0)
                {
                    if (actBack != null)
                    {
                        actBack(false, "当前没有主播在直播间，不能赠送道具！");
                    }
                    ShowTipBox("当前没有主播在直播间，不能赠送道具！");
                    return;
                }

                long uid = CenterInfo.Instance.UserInfo.lCurUid;

                // In JiaoYou mode the gift goes to selectedUser, and it is refused only when that
                // user, the anchor and the sender share one id. For example, pid 5, uid 5 and
                // selected user 7 passes, while selected user 5 is refused. Outside this mode, any
                // sender who is the anchor is refused.
                if (bIsJiaoYouModel)
                {
                    lToUid = selectedUser.lUserId;

                    if (lToUid == uid && lPid == uid)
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
                    if (lPid == uid)
                    {
                        if (actBack != null)
                        {
                            actBack(false, "对不起，你处于首麦状态，不能给自己送礼物！");
                        }
                        ShowTipBox("对不起，你处于首麦状态，不能给自己送礼物！");
                        return;
                    }
                }

                long lTid = CenterInfo.Instance.lRoomTid;
                long lSid = CenterInfo.Instance.lRoomSid;

                // The position is stored before the request so that ShowPayRespBox can later place
                // the PropFlyNotice there. A later send overwrites this value.
                PropertyViewModel.Instance().CurPosition = posSendBtn;

                long lRoomId = CenterInfo.Instance.lRoomId;
                SendGiftHelper.ReqSendGiftEx(lPid, lTid, lSid, item.iPropsId, iCount, item.iPropsGreenBean, giftPicUrl, bIsJiaoYouModel, lToUid, lRoomId, actBack, _onPayRspCallBack);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }


        /// <summary>
        /// PayRes响应回调
        /// </summary>
        private void _onPayRspCallBack(int iPayCode, string sMsg, int iItemType, int iItemCount, int iItemGoldBean, string itemGiftPicUrl, object objInfo)
        {
            try
            {
                // Only a pay code of 0 counts as success. objInfo is cast to Action<bool, string>;
                // any other type yields null and no caller is notified, but the response box below
                // is still shown.
                if (objInfo != null)
                {
                    Action<bool, string> act =  objInfo as Action<bool, string>;
                    bool bRet = iPayCode == 0;
                    if (act != null)
                        act(bRet, sMsg);
                }

                SendPropViewModel.ShowPayRespBox(iPayCode, sMsg, iItemType, iItemCount, iItemGoldBean, itemGiftPicUrl);
            }
            catch
            { }
        }

        /// <summary>
        /// 支付响应弹窗
        /// </summary>
        public static void ShowPayRespBox(int code, string rspText, int itemType, int itemCount, int itemGoldBean, string itemGiftPicUrl)
        {
            try
            {
                // The standard text for the code is looked up first because both the success box
                // and the fallback error box use it.
                string errText = SendGiftHelper.GetPropRetCode(code);

                // Code 0 is success, 3 posts the insufficient-balance request with the item's
                // type, count, bean price and picture, 25 posts the super-fan window request, and
                // every other code shows a message box.
                if (code == 0)
                {
                    // The success box is a show-once box. When its callback receives true,
                    // ShowMsgBox is cleared and the setting saved, so later successes skip the
                    // box.
                    if (PropertyViewModel.Instance().ShowMsgBox)
                    {
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                MessageBoxOnceOption option = new MessageBoxOnceOption();
                                option.MsgText = errText;
                                option.act += (bool ret) =>
                                {
                                    if (ret)
                                    {
                                        PropertyViewModel.Instance().ShowMsgBox = false;
                                        PropertyViewModel.Instance().SaveSetting();
                                    }
                                };
                                Impl.ShowWithOnce(option);
                            }
                            catch { }
                        });
                    }

                    PropFlyNotice notice = new PropFlyNotice();
                    notice.X = PropertyViewModel.Instance().CurPosition.X;
                    notice.Y = PropertyViewModel.Instance().CurPosition.Y;
                    notice.PropCount = itemCount;
                    notice.PropId = itemType;
                    UIDispatcher.Instance.PostMessage(notice);
                    // Item type 4 also posts a count change of minus the sent amount, or 0 when
                    // the stored count is below that amount. For example, a count of 10 and a send
                    // of 3 posts -3, while a count of 2 and a send of 3 posts 0.
                    if (itemType == 4)
                    {
                        UpdateTigerFood changePackageCount = new UpdateTigerFood();
                        changePackageCount.changeCount = -itemCount;
                        if (PropertyViewModel.Instance().iTigerFoodCount < itemCount)
                        {
                            changePackageCount.changeCount = 0;
                        }

                        UIDispatcher.Instance.PostMessage(changePackageCount);
                    }
                }
                else if (code == 3)
                {
                    InsufficientBalanceWndReq req = new InsufficientBalanceWndReq();
                    req.itemType = itemType;
                    req.itemCount = itemCount;
                    req.itemGoldBean = itemGoldBean;
                    req.itemPicUrl = itemGiftPicUrl;
                    UIDispatcher.Instance.PostMessage(req);
                }
                else if (code == 25)
                {
                    ShowOpenSuperFansWnd req = new ShowOpenSuperFansWnd();

                    UIDispatcher.Instance.PostMessage(req);
                }
                else
                {
                    MessageBoxOption option = new MessageBoxOption();
                    // The server's text is shown when non-empty; otherwise the standard text for
                    // the code from GetPropRetCode is used.
                    if (rspText != null && rspText.Length > 0)
                    {
                        option.MsgText = rspText;
                    }
                    else
                    {
                        option.MsgText = errText;
                    }

                    option.CancelVisible = false;
                    Impl.ShowAsync(option);
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
        #region 交友相关
        public void UpdateJiaoYouModelData()
        {
            try
            {
                // The request is posted to ThDispatcher, and its act handles the response. A null
                // response or a null user list leaves the current list and selection untouched.
                JiaoYouSendGiftUserListReq req = new JiaoYouSendGiftUserListReq();

                req.act = (JiaoYouSendGiftUserListReqRsp obj) =>
                {
                    try
                    {
                        var Rsp = obj;

                        if (Rsp == null || Rsp.vUserList == null)
                        {
                            return;
                        }

                        // Items are copied into a new collection so that the bound property is
                        // replaced as a whole rather than edited in place.
                        ObservableCollection<JiaoYouSendGiftUserInfo> vTempList = new ObservableCollection<JiaoYouSendGiftUserInfo>();
                        foreach (JiaoYouSendGiftUserInfo item in Rsp.vUserList)
                        {
                            vTempList.Add(item);
                        }

                        UpdateJiaoYouSendGiftList(vTempList);
                    }
                    catch
                    {
                    }
                };

                ThDispatcher.Current.PostMessage(req);
            }
            catch
            {
            }
        }

        public void UpdateJiaoYouSendGiftList(ObservableCollection<JiaoYouSendGiftUserInfo> vTempList)
        {
            try
            {
                // A null or empty list returns early, keeping the previous list and selection.
                if (vTempList == null || vTempList.Count <= 0)
                {
                    return;
                }

                long pid = CenterInfo.Instance.lRoomPid;

                // When no choice is stored for this pid, the anchor itself is the preferred pick,
                // and it is recorded for the room.
                long lastSelectUid = pid;
                bool userIsInRoom = false;
                if (dicLastSelectUid.ContainsKey(pid))
                {
                    lastSelectUid = dicLastSelectUid[pid];
                }
                else
                {
                    dicLastSelectUid.Add(pid, lastSelectUid);
                }

                // For example, with stored choice 42 for this pid, if 42 is in the list it is
                // selected. Otherwise the first entry is selected and its id replaces 42 in the
                // map.
                foreach (var item in vTempList)
                {
                    if (item.lUserId == lastSelectUid)
                    {
                        selectedUser = item;
                        userIsInRoom = true;
                        break;
                    }
                }

                if (!userIsInRoom)
                {
                    selectedUser = vTempList[0];
                    lastSelectUid = selectedUser.lUserId;

                    if (dicLastSelectUid.ContainsKey(pid))
                    {
                        dicLastSelectUid[pid] = lastSelectUid;
                    }
                    else
                    {
                        dicLastSelectUid.Add(pid, lastSelectUid);
                    }
                }

                // The list is assigned last, after selectedUser already points to one of its
                // items.
                vSendGiftUserList = vTempList;
            }
            catch
            {
            }
        }

        public void AddSelectItem(JiaoYouSendGiftUserInfo item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }

                // A manual pick overwrites the remembered choice for the current room's pid, so
                // the next list refresh keeps this user if they are still in the list.
                selectedUser = item;

                long pid = CenterInfo.Instance.lRoomPid;
                if (dicLastSelectUid.ContainsKey(pid))
                {
                    dicLastSelectUid[pid] = item.lUserId;
                }
                else
                {
                    dicLastSelectUid.Add(pid, item.lUserId);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }
        #endregion
        #region 开通首席守护
        public DelegateCommand GoSuperFansOpenDlg
        {
            get
            {
                // Each read of the property builds a new command around ShowSuperFansOpenDlg, and
                // any exception from it is swallowed.
                return new DelegateCommand((object obj) =>
                {
                    try
                    {
                        try
                        {
                            ShowSuperFansOpenDlg();
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                });
            }
        }
        /// <summary>
        /// 显示开通超粉弹出框
        /// </summary>
        public void ShowSuperFansOpenDlg()
        {
            DispatcherProxy.ShowToRecharge(ShowRecharge.ShowType.Recharge, ShowRecharge.RechargeType.MasterSuperFans);
        }
        #endregion
    }
}
