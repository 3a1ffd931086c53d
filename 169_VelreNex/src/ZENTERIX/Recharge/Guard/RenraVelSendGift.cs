/*
 * Sends a gift to the presenter of the current room and reports the outcome in message boxes.
 * reqQuickSendGift is called on the shared instance. It checks the values, the login, that a
 * presenter is present and that the sender is not that presenter. It then passes the room ids to
 * SendGiftHelper.ReqSendGift together with _onPayRspCallBack. The callback forwards to
 * ShowPayRespBox, which opens the super-fans window for NoEnoughVip, stays silent on Success and
 * otherwise shows the server text or the text mapped from the code.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.MessageBus.CmdWin;
using System;
using System.Windows;

namespace Zenterix.Recharge.Guard
{
    internal class SendModel
    {
        public int iItemId { get; set; }
        public int iItemCount { get; set; }
    }

    public class RenraVelSendGift
    {
        /// <summary>
        /// These three fields keep their initial values within this class, so every request passes
        /// 0, an empty picture address and false to ReqSendGift.
        /// </summary>
        int itemGoldBean = 0;

        string itemPicUrl = "";

        bool bIsJiaoYouModel = false;

        private static RenraVelSendGift _instance;

        /// <summary>
        /// Creates the instance on the first call and returns the same one after that.
        /// </summary>
        public static RenraVelSendGift Instance()
        {
            if (_instance == null)
            {
                _instance = new RenraVelSendGift();
            }

            return _instance;
        }
        private static void ShowTipBox(string text)
        {
            try
            {
                // A single-button notice that is shown without waiting; any failure is swallowed.
                MessageBoxOption option = new MessageBoxOption()
                {
                    MsgText = text,
                    CancelVisible = false
                };
                BelvaTra.MsgBox.Impl.ShowAsync(option);
            }
            catch (Exception)
            { }
        }

        public void reqQuickSendGift(int iCode, int iCount)
        {
            try
            {
                // Non-positive ids or counts return silently with no notice, for example a count
                // that wrapped negative when cast from long.
                if (iCode <= 0 || iCount <= 0)
                    return;

                // The checks run in this order and each failing one stops the request: the login
                // check starts the login flow, and the other two show a tip.
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login();
                    return;
                }
                if (CenterInfo.Instance.lRoomPid == 0)
                {
                    ShowTipBox("当前没有主播在直播间，不能赠送道具！");
                    return;
                }

                if (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserInfo.lCurUid)
                {
                    ShowTipBox("对不起，你处于首麦状态，不能给自己送礼物！");
                    return;
                }

                // The result arrives later through _onPayRspCallBack, not as a return value.
                SendGiftHelper.ReqSendGift(CenterInfo.Instance.lRoomPid,
                                            CenterInfo.Instance.lRoomTid,
                                            CenterInfo.Instance.lRoomSid,
                                            iCode,
                                            iCount, itemGoldBean,
                                            itemPicUrl,
                                            bIsJiaoYouModel,
                                            CenterInfo.Instance.lRoomPid,
                                            CenterInfo.Instance.lRoomId,
                                            _onPayRspCallBack);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        private void _onPayRspCallBack(int iPayCode, string sMsg, int iItemType, int iItemCount, int iItemGoldBean, string itemGiftPicUrl)
        {
            ShowPayRespBox(iPayCode, sMsg, iItemType, iItemCount, iItemGoldBean, itemGiftPicUrl);
        }
        public static void ShowPayRespBox(int code, string rspText, int itemType, int itemCount, int itemGoldBean, string itemGiftPicUrl)
        {
            try
            {
                // The code text is used only as a fallback when rspText is null or empty; for
                // NoEnoughVip and Success it is never shown.
                string text = SendGiftHelper.GetPropRetCode(code);

                // NoEnoughVip posts a ShowOpenSuperFansWnd message to UIDispatcher instead of
                // showing a box.
                if (code == (int)ResultType.NoEnoughVip)
                {
                    ShowOpenSuperFansWnd showOpenSuperFansWnd = new ShowOpenSuperFansWnd();
                    UIDispatcher.Instance.PostMessage(showOpenSuperFansWnd);
                    return;
                }
                if (code == (int)ResultType.Success)
                {
                    return;
                }

                MessageBoxOption option = new MessageBoxOption();
                if (!string.IsNullOrEmpty(rspText))
                {
                    option.MsgText = rspText;
                }
                else
                {
                    option.MsgText = text;
                }
                option.CancelVisible = false;
                BelvaTra.MsgBox.Impl.ShowAsync(option);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }
    }
}
