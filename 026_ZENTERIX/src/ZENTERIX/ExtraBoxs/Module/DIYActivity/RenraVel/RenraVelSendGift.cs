/*
 * Sends a gift to the current room's presenter and reports the payment result. reqQuickSendGift
 * checks the inputs, the login state and the room state, then hands a SendModel to
 * SendGiftHelper.ReqSendGift with _onPayRspCallBack as the reply handler. The callback reads the
 * operation index back from objExInfo, and ShowPayRespBox shows the outcome on the UI thread. A
 * single shared instance is handed out by Instance.
 */
extern alias chatview;
using ZENTERIX;
using ElteVio;
using VelreNex;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using System;
using System.Windows;
using BelvaTra.UI;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using BelvaTra.MsgBox;
using BelvaTra;
using BelvaTra.Login;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.RenraVel
{
    class SendModel
    {
        /// <summary>
        /// 道具id
        /// </summary>
        public int iItemId { set; get; }
        /// <summary>
        /// 道具数量
        /// </summary>
        public int iItemCount { set; get; }
    }
    public class RenraVelSendGift
    {
        /// <summary>
        /// Sent unchanged with each request in the SendModel that reqQuickSendGift builds.
        /// </summary>
        private int itemGoldBean;
        private string itemPicUrl = "";
        private bool bIsJiaoYouModel;

        private static RenraVelSendGift _instance;

        public static RenraVelSendGift Instance()
        {
            // Creates the instance on the first call and returns the same one afterwards.
            return _instance ?? (_instance = new RenraVelSendGift());
        }

        private static void ShowTipBox(string text)
        {
            try
            {
                // Shows the text in a message box with the cancel button hidden. Failures are
                // swallowed, so a tip never breaks the send path.
                MsgBoxService.ShowAsync(new MsgBoxOption()
                {
                    MsgText = text,
                    CancelVisible = false
                });
            }
            catch (Exception e)
            {
                // ignored
            }
        }
        public void reqQuickSendGift(int iCode, int iCount, int oprateIndex = 1)
        {
            try
            {
                // A non-positive item id or count does nothing at all.
                if (iCode > 0 && iCount > 0)
                {
                    // When the user is not logged in, login opens and this send is dropped; the
                    // caller must send again after logging in.
                    if (FXService.Instance.bLogined == false)
                    {
                        LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                        return;
                    }
                    // An lPid of 0 and a send to oneself are both refused with a tip instead of a
                    // request.
                    if (DIYActivityModel.Instance.lPid == 0)
                    {
                       ShowTipBox("当前没有主播在直播间，不能赠送道具！");
                        return;
                    }
                    if (DIYActivityModel.Instance.lPid == FXService.Instance.lUid)
                    {
                        ShowTipBox("对不起，你处于首麦状态，不能给自己送礼物！");
                        return;
                    }
                    ElteVio.SendGiftHelper.ReqSendGift(new chatview::ElteVio.SendModel()
                    {
                        // The presenter is both the room target and the receiver. oprateIndex
                        // travels in objExInfo so the callback can read it back.
                        lPid = DIYActivityModel.Instance.lPid,
                        iItemId = iCode,
                        iItemCount = iCount,
                        itemGoldBean = itemGoldBean,
                        itemGiftPicUrl = itemPicUrl,
                        bIsJiaoyou = bIsJiaoYouModel,
                        lReceiveGiftUid = DIYActivityModel.Instance.lPid,
                        lRoomId = DIYActivityModel.Instance.iRoomId,
                        objExInfo = oprateIndex,
                        actCallBack = _onPayRspCallBack
                    });
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        private void _onPayRspCallBack(SendGiftRsp rsp)
        {
            // A reply without objExInfo is ignored, and no box is shown.
            if (rsp == null || rsp.objExInfo == null)
            {
                return;
            }
            int flag = int.Parse((rsp.objExInfo.ToString() ?? string.Empty));

            ShowPayRespBox(rsp.iPayRespCode, flag, rsp.sRspMsg, rsp.iItemType, rsp.iItemCount, rsp.sItemGiftPicUrl);
        }

        private void ShowPayRespBox(int code, int oprateFlag, string rspText, int itemType, int itemCount, string itemGiftPicUrl)
        {
            // All message box and message posting work is queued onto the UI thread.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Code 0 shows nothing. Code 25 posts a mode 5 ShowRecharge for the current
                    // presenter and room, code 26 posts UserSafeVerify, and any other code shows a
                    // tip.
                    if (code != 0)
                    {
                        if (code == 25)
                        {
                            var msgParameter = new ShowRecharge()
                            {
                                iMode = 5,
                                lPid = DIYActivityModel.Instance.lPid,
                                iGameId = DIYActivityModel.Instance.iRoomId,
                            };
                            DIYActivityModel.Instance.PostMsg(msgParameter);
                        }
                        else if (code == 26)
                        {
                            var msgAlert = new UserSafeVerify();
                            DIYActivityModel.Instance?.PostMsg(msgAlert);
                        }
                        else
                        {
                            // The server's rspText replaces the local text for the code whenever
                            // it is non-empty.
                            string tipStr = SendGiftHelper.GetPropRetCode(code);
                            if (!string.IsNullOrEmpty(rspText))
                            {
                                tipStr = rspText;
                            }
                            ShowTipBox(tipStr);
                        }
                    }
                }
                catch (Exception e)
                {
                    // ignored
                }
            });
        }
    }
}
