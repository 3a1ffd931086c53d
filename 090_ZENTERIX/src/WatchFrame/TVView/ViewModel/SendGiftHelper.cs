/*
 * Sends a gift request through the MsgBus utility and turns its asynchronous result into feedback
 * for the user. ReqSendGift forwards the caller's values and registers OnSendGiftAction as the
 * callback, passing operateFlag along with the request. The callback reads the operate flag back
 * from objExInfo and hands the result code to ShowPayRespBox. ShowPayRespBox runs on the UI thread
 * and chooses a toast, a bus message or an error dialog based on that code. Failures while
 * requesting or displaying are posted as TafLog messages, while failures inside the callback are
 * dropped.
 */
using System;

using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdWin;
using GalaSoft.MvvmLight.Threading;
using System.Windows;
using Zenterix.MessageBus.CmdWatchView;

namespace Zenterix.WatchFrame.TVView.ViewModel
{
    class SendGiftHelper
    {
        #region 请求送礼
        public static void ReqSendGift(long pid, long tid, long sid, int itemId, int itemCount,int operateFlag)
        {
            try
            {
                // Only pid, itemId, itemCount and operateFlag come from the caller; every other
                // argument is a fixed zero, empty or false value.
                global::MsgBus.Utility.SendGiftHelper.ReqestSendGift(pid, itemId, itemCount, 0, "", false, 0, 0, OnSendGiftAction, operateFlag);
            }
            catch (Exception ex)
            {
                // An exception raised while issuing the request is posted on the message bus as a
                // TafLog instead of being rethrown.
                TafLog tafLog = new TafLog(ex.Message, true);
                Impl.PostMessage(tafLog);
            }
        }
        #endregion

        #region 响应送礼
        /// <summary>
        /// 响应送礼结果
        /// </summary>
        /// <param name="rsp"></param>
        private static void OnSendGiftAction(global::MsgBus.Utility.SendGiftRsp rsp)
        {
            try
            {
                // A null response or a missing objExInfo ends processing quietly, so the user sees
                // no feedback.
                if (rsp == null || rsp.objExInfo == null) return;
                // objExInfo must hold the flag as numeric text, for example "1". Any other value
                // makes int.Parse throw, and the empty catch then discards the whole response.
                int oprateFlag = int.Parse(rsp.objExInfo.ToString());
                ShowPayRespBox(rsp.iPayRespCode, oprateFlag, rsp.sRspMsg, rsp.iItemType, rsp.iItemCount);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Maps a failure code to a fixed message. Codes 0 and 2 to 16 have their own text, and any
        /// other code, such as 1 or 17, keeps the generic failure text. ShowPayRespBox only calls
        /// this for nonzero codes other than 25 and 26.
        /// </summary>
        private static string GetPropRetCode(int code)
        {
            string sMsg = "道具赠送失败";
            switch (code)
            {
                case 0:
                    sMsg = "消费成功!";
                    break;
                case 2:
                    sMsg = "道具赠送失败：扣费失败!";
                    break;
                case 3:
                    sMsg = "道具赠送失败：星豆币不足!";
                    break;
                case 4:
                    sMsg = "道具赠送失败：等级不够!";
                    break;
                case 5:
                    sMsg = "道具赠送失败：没到时限!";
                    break;
                case 6:
                    sMsg = "道具赠送失败：付费道具关闭!";
                    break;
                case 7:
                    sMsg = "道具赠送失败：扣道具信息返回!";
                    break;
                case 8:
                    sMsg = "道具赠送失败：无效类型信息!";
                    break;
                case 9:
                    sMsg = "道具赠送失败：数量超出限制!";
                    break;
                case 10:
                    sMsg = "道具赠送失败：UDB验证失败!";
                    break;
                case 11:
                    sMsg = "道具赠送失败：防刷验证失败!";
                    break;
                case 12:
                    sMsg = "道具赠送失败：参数错误!";
                    break;
                case 13:
                    sMsg = "道具赠送失败：没有足够资源(针对免费道具)!";
                    break;
                case 14:
                    sMsg = "道具赠送失败：星豆币冻结!";
                    break;
                case 15:
                    sMsg = "道具赠送失败：超出频率限制!";
                    break;
                case 16:
                    sMsg = "道具赠送失败：订单已经存在!";
                    break;
            }
            return sMsg;
        }

        private static void ShowPayRespBox(int code, int oprateFlag, string rspText, int itemType, int itemCount)
        {
            // All windows are created inside CheckBeginInvokeOnUI, so they are built on the UI
            // thread whichever thread delivered the response.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    if (code == 0)//消费成功
                    {
                        // For a successful gift of the Rabbit type, an UpdateTigerFoodNotice with
                        // changeCount 0 is posted before the toast is shown.
                        if (itemType == (int)ZenterixGiftType.ZenterixGiftType_Rabbit)
                        {
                            UpdateTigerFoodNotice notice = new UpdateTigerFoodNotice();
                            notice.changeCount = 0;
                            Impl.PostMessage(notice);
                        }

                        // An operate flag of 1 shows the barrage-received text; every other flag
                        // shows the plain success text.
                        string text = oprateFlag == 1 ? "弹幕已收到~\r稍后将会选出幸运观众！" : "送礼成功";
                        ToastWnd tip = new ToastWnd();
                        tip.ShowToastWindow(text);
                    }
                    else if (code == 25)
                    {
                        // Code 25 opens nothing directly; it posts a bus message asking for the
                        // super fans window.
                        ShowOpenSuperFansWnd showOpenSuperFans = new ShowOpenSuperFansWnd();
                        Impl.PostMessage(showOpenSuperFans);
                    }
                    else if (code == 26)
                    {
                        // Code 26 goes through the local bus instead, posting OpenFansCrad2 with
                        // no payload.
                        global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.OpenFansCrad2, null);
                    }
                    else
                    {
                        //其他不同错误码弹框提示
                        string showText = GetPropRetCode(code);
                        // A non-empty server message replaces the table text, so GetPropRetCode
                        // only supplies a fallback.
                        if (!string.IsNullOrEmpty(rspText)) showText = rspText;
                        TipWnd tip = new TipWnd();
                        tip.ShowWnd(showText);
                    }
                }
                catch (Exception ex)
                {
                    TafLog tafLog = new TafLog(ex.Message, true);
                    Impl.PostMessage(tafLog);
                }
            });
        }
        #endregion
    }
}
