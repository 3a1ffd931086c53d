using System;
using System.Collections.ObjectModel;
using System.Windows;
using BelvaTra;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.DraroRia;
using Wup;
using ZENTERIX;
using Zenterix.PropModule.Model;

namespace Zenterix.PropModule.ViewModel
{
    /// <summary>
    /// The send window: what is sent (the hovered prop and its count), to whom (the anchor, or a
    /// mic seat in a party room) and the motorcade of the anchor's fans. SendGift checks the
    /// count, the once-limit, the login and the receiver, then asks PropsUIServer.consumeGift
    /// through the shared gift request; a paid gift's answer raises ActShowGift from the send
    /// button, for a gift-fly layer (SendGiftAnimationLayout) where a page places one.
    /// </summary>
    public class SendPropVm : ViewModelBase
    {
        static Lazy<SendPropVm> lazyInstance = new Lazy<SendPropVm>(() => new SendPropVm());
        public static SendPropVm Instance => lazyInstance.Value;

        // Servant of the motorcade (fans' car team) requests.
        private const string kMotorcadeServant = "revenueui";

        public string IconUrl { get; set; } = "";

        private PropsRawInfoModel _propertyNewItem;
        public PropsRawInfoModel PropertyNewItem
        {
            get { return _propertyNewItem; }
            set { SetProperty(ref _propertyNewItem, value); }
        }

        private PropsItem _propertyItem;
        public PropsItem PropertyItem
        {
            get { return _propertyItem; }
            set { SetProperty(ref _propertyItem, value); }
        }

        /// <summary>A preset count, or "text" when the count is typed.</summary>
        public string SelectedNumber { get; set; } = "1";

        /// <summary>Receiver picked among the mic seats; null sends to the anchor.</summary>
        public MicSeatUserInfo SelectedUser { get; private set; }

        public ObservableCollection<MicSeatUserInfo> MicSeatUserList { get; } = new ObservableCollection<MicSeatUserInfo>();

        public long lMotorcadeId { get; set; }

        private string _sMotorcadeTips = "";
        public string sMotorcadeTips
        {
            get { return _sMotorcadeTips; }
            set { SetProperty(ref _sMotorcadeTips, value); }
        }

        /// <summary>x, y of the send button on screen, count and prop id of a paid gift.</summary>
        public event Action<double, double, int, int> ActShowGift;

        public Action<int> ActUpdateSendGiftNumber { get; set; }

        public void AddSelectItem(MicSeatUserInfo user)
        {
            SelectedUser = user;
        }

        /// <summary>
        /// Asks the party room for its mic seats; the room answers with MicSeatUserChangeNotice.
        /// </summary>
        public void PullJiaoYouUserList(PullFrom from = PullFrom.FromSendGift)
        {
            try
            {
                MsgService.PostMsg(new PullMicSeatUserNotice { From = (int)from });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void OnMicSeatUserChange(MicSeatUserInfoList list)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                MicSeatUserList.Clear();
                if (list?.vUserList == null)
                {
                    return;
                }
                foreach (MicSeatUserInfo user in list.vUserList)
                {
                    MicSeatUserList.Add(user);
                }
                // A receiver that left the seats falls back to the anchor.
                if (SelectedUser != null && !list.vUserList.Exists(u => u.SeatPid == SelectedUser.SeatPid))
                {
                    SelectedUser = null;
                }
            });
        }

        /// <summary>
        /// The message of the first check the send fails, or null when it may go out. Counts run
        /// from 1 to 99999; a non-negative once-limit caps count x price.
        /// </summary>
        internal string CheckSend(int iCount, int iPropsGreenBean, long lOnceLimitGoldBean, long lSenderUid, long lPid, long lReceiverUid, out int iLimitCount)
        {
            iLimitCount = -1;
            if (iCount <= 0 || iCount >= 100000)
            {
                return "道具数量输入错误，请重新输入！";
            }
            if (lOnceLimitGoldBean >= 0)
            {
                if (iPropsGreenBean <= 0)
                {
                    return "无法赠送该礼物！";
                }
                long nLimit = lOnceLimitGoldBean / iPropsGreenBean;
                if (nLimit < iCount)
                {
                    iLimitCount = (int)nLimit;
                    return string.Format("单次送出数量不能超过 {0} 个哦", nLimit);
                }
            }
            if (lSenderUid <= 0)
            {
                return "请您登录后再使用道具功能！";
            }
            if (lPid == 0)
            {
                return "当前没有主播在直播间，不能赠送道具！";
            }
            if (lReceiverUid == lSenderUid && lPid == lSenderUid)
            {
                return "对不起，你处于首麦状态，不能给自己送礼物！";
            }
            return null;
        }

        public void SendGift(int iCount, PropsItem item, Point posSendBtn)
        {
            if (item == null)
            {
                return;
            }
            SendGift(iCount, item.iPropsId, item.iPropsGreenBean, IconUrl, posSendBtn.X, posSendBtn.Y);
        }

        public void SendGift(int iCount, PropsRawInfoModel item, Point posSendBtn)
        {
            if (item == null)
            {
                return;
            }
            SendGift(iCount, item.iPropsId, item.iPropsGreenBean, IconUrl, posSendBtn.X, posSendBtn.Y);
        }

        /// <summary>A gift named by its id, as the send window or a SendGift on the bus names it.</summary>
        internal void SendGift(int iCount, int iPropId, int iPropsGreenBean, string sIconUrl, double dX, double dY)
        {
            try
            {
                PropBarVM bar = PropBarVM.Instance;
                long lSenderUid = FXService.Instance.bLogined ? FXService.Instance.UserId(false).lUid : 0;
                long lPid = bar.Pid;
                bool bJiaoYou = SelectedUser != null;
                long lReceiverUid = bJiaoYou ? SelectedUser.SeatPid : lPid;
                string sError = CheckSend(iCount, iPropsGreenBean, bar.lOnceLimitGoldBean, lSenderUid, lPid, lReceiverUid, out int iLimitCount);
                if (sError != null)
                {
                    if (iLimitCount >= 0)
                    {
                        ActUpdateSendGiftNumber?.Invoke(iLimitCount);
                    }
                    MsgBoxService.ShowAsync(new MsgBoxOption { MsgText = sError, CancelVisible = false });
                    return;
                }

                global::MsgBus.Utility.SendGiftHelper.ReqestSendGift(lPid, iPropId, iCount, iPropsGreenBean, sIconUrl, bJiaoYou, lReceiverUid, bar.RoomId,
                    rsp => OnSendGiftRsp(rsp, dX, dY));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnSendGiftRsp(global::MsgBus.Utility.SendGiftRsp rsp, double dX, double dY)
        {
            if (rsp == null)
            {
                return;
            }
            if (rsp.iPayRespCode == 0)
            {
                PropBarVM.Instance.HideSendPropWinAction?.Invoke();
                ActShowGift?.Invoke(dX, dY, rsp.iItemCount, rsp.iItemType);
                return;
            }
            string sMsg = string.IsNullOrEmpty(rsp.sRspMsg) ? "道具赠送失败" : rsp.sRspMsg;
            MsgBoxService.ShowAsync(new MsgBoxOption { MsgText = sMsg, CancelVisible = false });
        }

        /// <summary>
        /// The gathering tip of the anchor's motorcade, shown beside motorcade props.
        /// </summary>
        public void FetchMotorcadeGatheringTips()
        {
            try
            {
                GetMotorcadeGatheringTipsReq req = new GetMotorcadeGatheringTipsReq
                {
                    tId = FXService.Instance.UserId(false),
                    lPid = PropBarVM.Instance.Pid,
                };
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<GetMotorcadeGatheringTipsReq>(req, kMotorcadeServant, "getMotorcadeGatheringTips");
                tafReq.OnCallRsp = OnMotorcadeGatheringTips;
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnMotorcadeGatheringTips(TafRsp obj)
        {
            try
            {
                if (obj?.rspPack == null)
                {
                    return;
                }
                GetMotorcadeGatheringTipsRsp rsp = WupHelper.PacketToResp<GetMotorcadeGatheringTipsRsp>(obj.rspPack);
                if (rsp == null || rsp.iRetCode != 0)
                {
                    return;
                }
                lMotorcadeId = rsp.lMotorcadeId;
                sMotorcadeTips = string.Format("{0} {1}/{2}", rsp.sMotorcadeName, rsp.iRemainCount, rsp.iTotalCount);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void ReqGatherMotorcade()
        {
            try
            {
                GatherMotorcadeReq req = new GatherMotorcadeReq
                {
                    tId = FXService.Instance.UserId(false),
                    lPid = PropBarVM.Instance.Pid,
                };
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<GatherMotorcadeReq>(req, kMotorcadeServant, "gatherMotorcade");
                tafReq.OnCallRsp = OnGatherMotorcade;
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGatherMotorcade(TafRsp obj)
        {
            try
            {
                if (obj?.rspPack == null)
                {
                    return;
                }
                GatherMotorcadeRsp rsp = WupHelper.PacketToResp<GatherMotorcadeRsp>(obj.rspPack);
                if (rsp != null && rsp.iRetCode != 0 && !string.IsNullOrEmpty(rsp.sErrMsg))
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption { MsgText = rsp.sErrMsg, CancelVisible = false });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
