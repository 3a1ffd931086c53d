/*
 * Sends a quick gift from the current user to the room's presenter through SendGiftHelper and
 * shows the payment result to the user. One lazily created instance holds the extra request
 * fields. reqQuickSendGift runs its checks in order (valid input, login, presenter present, not
 * gifting oneself) before it sends the request. The helper's result then goes through
 * _onPayRspCallBack into ShowPayRespBox, which chooses between doing nothing, a super-fans window
 * and a message box.
 */
using System;
using Zenterix.MsgBus;
using BelvaTra.Log;
using BelvaTra.MsgBox.Option;
using BelvaTra.Dispatcher;

namespace Zenterix.RoomExtra.DIYActivity.RenraVel
{
    //礼物结构体 直接发送道具结构体 因为礼物比较简单
    class SendModel
    {
        public int iItemId { get; set; }
        public int iItemCount { get; set; }
    }

    public class RenraVelSendGift
    {
        /// <summary>
        /// None of these three fields is reassigned in this class, so every request passes 0, an
        /// empty picture URL and false.
        /// </summary>
        private int itemGoldBean = 0;//道具价格
        private string itemPicUrl = "";//道具图片的链接
        private bool bIsJiaoYouModel = false;   //是否交友房模式 交友房是玫瑰

        static RenraVelSendGift _instance;
        /// <summary>
        /// The instance is created on the first call, and every later call returns that same
        /// instance.
        /// </summary>
        public static RenraVelSendGift Instance()
        {
            if (_instance == null)
            {
                _instance = new RenraVelSendGift();
            }
            return _instance;
        }

        //特殊处理 提示盒子 每个礼物发礼物的时候都会优先创建一个
        static void ShowTipBox(string text)
        {
            try
            {
                BelvaTra.MsgBox.Impl.ShowAsync(new MessageBoxOption() { MsgText = text, CancelVisible = false });
            }
            catch (Exception ex)
            {

            }
        }



        //普通礼物区送礼物 需要两个参数id 和 count
        public void reqQuickSendGift(int iCode, int iCount)
        {
            try
            {
                // A non-positive id or count returns without any message, and a logged-out user is
                // sent to login instead of gifting.
                if (iCode <= 0 || iCount <= 0)
                {
                    return;
                }

                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    BelvaTra.Login.LoginService.Instance.Login(null);
                    return;
                }

                //判断主播在不在线
                if (CenterInfo.Instance.lRoomPid == 0)
                {
                    // A presenter id of 0 means there is no presenter in the room, so the user
                    // gets a tip box and nothing is sent.
                    ShowTipBox("当前没有主播在直播间，不能赠送道具！");
                    return;
                }

                //非法判断
                if (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserInfo.lCurUid)
                {
                    ShowTipBox("对不起，你处于首麦状态，不能给自己送礼物！");
                    return;
                }


                // The result arrives later through _onPayRspCallBack; an exception thrown while
                // the request is being made is only logged.
                Zenterix.MsgBus.SendGiftHelper.ReqSendGift(CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomTid, CenterInfo.Instance.lRoomSid, iCode, iCount, itemGoldBean, this.itemPicUrl, bIsJiaoYouModel, CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomId, _onPayRspCallBack);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }




        //送礼物Rsp统一回调处理
        void _onPayRspCallBack(int iPayCode, string sMsg, int iItemType, int iItemCount, int iItemGoldBean, string itemGiftPicUrl)
        {
            ShowPayRespBox(iPayCode, sMsg, iItemType, iItemCount, iItemGoldBean, itemGiftPicUrl);
        }

        public static void ShowPayRespBox(int code, string rspText, int itemType, int itemCount, int itemGoldBean, string itemGiftPicUrl)
        {
            try
            {
                // Code 0 returns without any box. Code 25 posts the super-fans window through the
                // UI dispatcher. Any other code shows the server's rspText if it is non-empty, and
                // otherwise the helper's text for the code; for example, code 7 with an empty
                // rspText shows GetPropRetCode(7).
                string retCodeTip = SendGiftHelper.GetPropRetCode(code);
                if (code == 0)
                {
                    return;
                }
                else if (code == 25) //豪华守护的提示
                {
                    var showOpenSuperFansWnd = new Zenterix.MessageBus.CmdWin.ShowOpenSuperFansWnd();
                    BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(showOpenSuperFansWnd);
                    return;
                }
                else
                {
                    var MsgBoxOption = new MessageBoxOption();
                    if (!string.IsNullOrEmpty(rspText))
                    {
                        MsgBoxOption.MsgText = rspText;
                    }
                    else
                    {
                        MsgBoxOption.MsgText = retCodeTip;
                    }

                    MsgBoxOption.CancelVisible = false;

                    BelvaTra.MsgBox.Impl.ShowAsync(MsgBoxOption);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

    }


}
