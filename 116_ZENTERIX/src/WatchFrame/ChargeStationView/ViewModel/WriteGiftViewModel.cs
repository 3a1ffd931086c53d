/*
 * Sends a gift item to a presenter in two network round trips. ReqSendGift checks the login and
 * that every id and count is positive, then packs them into a SendModel. ReqGetSequence asks the
 * "sequenceui" service for an order number and carries the model on the request so the callback
 * can use it. The callback takes the returned sequence, or a locally built id if none came back,
 * and SendGiftReqToServer posts "sendCardPackageItem" to "liveui". That response becomes a success
 * tip in the charge station view or a message box, each step is logged, and exceptions are caught
 * and dropped at every level.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.Converter;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.Login;
using ZENTERIX;
using Zenterix.WatchFrame.ChargeStationView.ViewModel;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Wup;

namespace Zenterix.WatchFrame.ChargeStationView.ViewModel
{
    /// <summary>
    /// Kernel32 tick counters: GetTickCount returns milliseconds since system start as a 32-bit
    /// value that wraps after about 49.7 days, while GetTickCount64 does not wrap.
    /// </summary>
    class Win32
    {
        //windows api 
        [DllImport("Kernel32.dll")]
        public static extern uint GetTickCount();
      
        [DllImport("Kernel32.dll")]
        public static extern UInt64 GetTickCount64();
    }

    /// <summary>
    /// Carries one gift request between the two round trips; lPid becomes the presenter uid, lTid
    /// the request's lSid and lSid its lSubSid.
    /// </summary>
    class SendModel
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public int iItemId { get; set; }
        public int iItemCount { get; set; }
    }

    //统一赠送道具接口
    partial class SendGiftHelper
    {
        //请求服务器
        public static void ReqSendGift(long pid, long tid, long sid, int iCode, int iCount)
        {
            try
            {
                LoginProxy loginProxy = NetImpl.loginProxy;
                if (loginProxy == null || loginProxy.LoginArgs == null)
                    return;

                // Any zero or negative id or count, or a missing user id, returns silently with no
                // request and no message to the user.
                if (loginProxy.LoginArgs.lUid <= 0 || pid <= 0 || tid <= 0 || sid <= 0 || iCode <= 0 || iCount <= 0)
                    return;

                SendModel sendModel = new SendModel()
                {
                    lPid = pid,
                    lTid = tid,
                    lSid = sid,
                    iItemId = iCode,
                    iItemCount = iCount
                };

                ReqGetSequence(loginProxy, sendModel);
            }
            catch (System.Exception ex)
            {

            }
        }

        //请求下单Id
        private static void ReqGetSequence(LoginProxy loginProxy, SendModel model)
        {
            try
            {
                GetSequenceReq getSequenceReq = new GetSequenceReq();
                getSequenceReq.tId = new UserId();
                // FillUserId must run before signing, because the signature below includes
                // tId.lUid.
                loginProxy.FillUserId(getSequenceReq.tId);
                getSequenceReq.iSeqNum = 1;
                getSequenceReq.iFromType = 9;
                getSequenceReq.iBusinessType = 1;
                string strEncode = "";
                //sign = md5(lUid+iSeqNum+iFromType+iBusinessType+key)
                strEncode = string.Format("{0}{1}{2}{3}{4}", getSequenceReq.tId.lUid, getSequenceReq.iSeqNum, getSequenceReq.iFromType, getSequenceReq.iBusinessType, "YOUR_SIGN_KEY");
                // GetMD5String returns 32 lowercase hex characters, or an empty string if hashing
                // throws, in which case the request goes out with an empty signature.
                getSequenceReq.sSgin = GetMD5String(strEncode);

                TafReq req = new TafReq();
                req.Pack = WupHelper.MakeupPacket<GetSequenceReq>(getSequenceReq, "sequenceui", "getSequence");
                // The model rides on the request so the act2 callback can read it from its second
                // argument; the callback stops if that argument is not a SendModel.
                req.TempObj = model;
                req.eReqMode = TafReq.ReqModeTag.RequestTypeUnique;
                req.act2 += (obj, param) =>
                {
                    try
                    {
                        SendModel sendModel = param as SendModel;
                        if (sendModel == null)
                            return;

                        GetSequenceRsp getSequenceRsp = WupHelper.PacketToResp<GetSequenceRsp>(obj);
                        string orderId = "";

                        // A sequence is accepted only when the response decodes, its code is 0 and
                        // sSeq is non-empty; anything else falls back to a local id.
                        if (getSequenceRsp != null && getSequenceRsp.iRetCode == 0 && !string.IsNullOrEmpty(getSequenceRsp.sSeq))
                        {
                            orderId = getSequenceRsp.sSeq;

                            WriteLog(string.Format("rspcode={0}, seq={1}", getSequenceRsp.iRetCode, getSequenceRsp.sSeq));
                        }
                        else
                        {
                            // The fallback keeps the gift going when the sequence service fails;
                            // if GetNativePayId itself returns an empty string,
                            // SendGiftReqToServer stops at its first check.
                            orderId = GetNativePayId();

                            WriteLog(string.Format("orderid={0}", orderId));
                        }

                        // loginProxy is the one captured from ReqSendGift, so the second request
                        // uses the same login state and token.
                        SendGiftReqToServer(loginProxy, sendModel, orderId);
                    }
                    catch (Exception ex)
                    {

                    }
                    
                };

                NetImpl.NetRequest(req);
            }
            catch (System.Exception ex)
            {

            }
        }

        //请求激活道具
        private static void SendGiftReqToServer(LoginProxy loginProxy, SendModel model, string orderId)
        {
            try
            {
                // The gift is not sent without an order id, since sPayId is built from it.
                if(model == null || string.IsNullOrEmpty(orderId))
                {
                    return;
                }

                SendCardPackageItemReq sendCardPackageItemReq = new SendCardPackageItemReq();
                sendCardPackageItemReq.tId = new UserId();
                loginProxy.FillUserId(sendCardPackageItemReq.tId);
                // The model's tid and sid fill lSid and lSubSid, while its pid goes to
                // lPresenterUid further down.
                sendCardPackageItemReq.lSid = model.lTid;
                sendCardPackageItemReq.lSubSid = model.lSid;
                sendCardPackageItemReq.iItemType = model.iItemId;
                sendCardPackageItemReq.iItemCount = model.iItemCount;
                //不支持组 直接是 乘以 count
                sendCardPackageItemReq.iItemCountByGroup = model.iItemCount;//count 不是组数 发这么多组
                sendCardPackageItemReq.iFromType = 9;
                //目前没有把所有展示逻辑都放到IG里所以type为4（原先的型） 1 礼物盒 2 直接显示在公屏上  第三个放屏幕表情的 4自己在页面处理 （暂时不用，以后可能都自己处理）
                sendCardPackageItemReq.iTemplateType = 4;
                sendCardPackageItemReq.lPresenterUid = model.lPid;
                sendCardPackageItemReq.iPayPloy = GetPayPloy();//付费优先级（22免费 2直接用Y钻 21从背包开始扣费 22从赠送Y豆弹幕包包开始扣费 26赠送Y豆弹幕包优先）
                sendCardPackageItemReq.iPayByFreeItem = 0;//目前没有用处先默认为0即可
                // The local fallback id is digits plus hex from a GUID, so upper-casing changes
                // only the hex letters; a server sequence is upper-cased the same way.
                sendCardPackageItemReq.sPayId = orderId.ToUpper();
                sendCardPackageItemReq.sToken = loginProxy.LoginArgs.sToken;

                TafReq req = new TafReq();
                req.eReqMode = TafReq.ReqModeTag.RequestTypeUnique;
                req.Pack = WupHelper.MakeupPacket<SendCardPackageItemReq>(sendCardPackageItemReq, "liveui", "sendCardPackageItem");
                // This callback uses act, which has no context argument, because the model is no
                // longer needed once the request is built.
                req.act += (obj) =>
                {
                    try
                    {
                        SendCardPackageItemRsp rsp = WupHelper.PacketToResp<SendCardPackageItemRsp>(obj);
                        if (rsp != null)
                        {
                            // The user sees the result before it is logged; a response that does
                            // not decode produces neither a message nor a log.
                            ShowPayRespBox(rsp.iPayRespCode, rsp.sMsg);
                            WriteLog(string.Format("rspcode={0}, type={1}, count={2}, group={3}, pid={4}", rsp.iPayRespCode, rsp.iItemType, rsp.iItemCount, rsp.iItemGroup, rsp.lPresenterUid));
                        }
                    }
                    catch(Exception ex)
                    {

                    }
                    
                };

                NetImpl.NetRequest(req);

                // This logs the outgoing fields right after the request is handed to
                // NetImpl.NetRequest, separately from the response log in the callback.
                WriteLog(string.Format("uid={0}, tid={1}, sid={2}, itemcount={3}, itemtype={4}, pid={5}", sendCardPackageItemReq.tId.lUid, sendCardPackageItemReq.lSid, sendCardPackageItemReq.lSubSid, sendCardPackageItemReq.iItemCount, sendCardPackageItemReq.iItemType, sendCardPackageItemReq.lPresenterUid));

            }
            catch (System.Exception ex)
            {

            }
        }

        //获取付费优先级
        private static int GetPayPloy()
        {
            try
            {
                // Returns the constant 223 for every request; the values listed in the field
                // comment above are not chosen here.
                return 223;
            }
            catch (System.Exception ex)
            {

            }

            return 255;
        }

        //获取订单序列号
        private static string GetNativePayId()
        {
            try
            {
                //签名可以为： 
                //timepstrstr= 不少于15位的时间戳 (20150616151210) 
                //jftypeinfo = mobangzh 自动显示生成 
                //usersource  （001 浏览器平台 002 IOS平台 003 Android平台） 
                //……usetypeinfo= 0 
                //signature = 12位对帐流水号 
                string timepstrstr = DateTime.Now.ToString("yyyyMMddHHmmss");
                string jftypeinfo = "09";
                string usersource = "001";
                string usetypeinfo = "0";
                // A GUID's default text is 36 characters with hyphens and no braces; removing
                // hyphens leaves 32 hex characters, so the cut below always applies and the id is
                // 14 + 2 + 3 + 1 + 12 = 32 characters long.
                string signature = Guid.NewGuid().ToString().Replace("-", "").Replace("{", "").Replace("}", "");
                if (signature.Length >= 12)
                {
                    signature = signature.Substring(signature.Length - 12);
                }

                return string.Format("{0}{1}{2}{3}{4}", timepstrstr, jftypeinfo, usersource, usetypeinfo, signature);
            }
            catch (System.Exception ex)
            {

            }

            return "";
        }

        /// <summary>
        /// Maps a pay response code to user-facing text; codes not listed, such as 1, keep the
        /// generic failure message.
        /// </summary>
        private static string GetPropRetCode(int code)
        {
            string strMsg = "道具赠送失败";
            switch (code)
            {
                case 0://PAY_RESP_SUCCESS = 0,            返回0 表示成功
                    strMsg = "消费成功!";
                    break;
                case 2://PAY_RESP_ITEM_PAY_FAILED = 2,    扣费步骤失败
                    strMsg = "道具赠送失败：扣费失败!";
                    break;
                case 3://PAY_RESP_YUNIT_NOT_ENOUGH  =3, 钻不够 点数不够
                    strMsg = "道具赠送失败：Y币不足!";
                    break;
                case 4://PAY_RESP_LEVEL_NOT_ENOUHG = 4, 等级不够
                    strMsg = "道具赠送失败：等级不够!";
                    break;
                case 5://PAY_RESP_TIME_NOT_ALLOW = 5, 还没到时间
                    strMsg = "道具赠送失败：没到时限!";
                    break;
                case 6://PAY_RESP_FEATURE_CLOSED = 6, 特性关闭
                    strMsg = "道具赠送失败：付费道具关闭!";
                    break;
                case 7://PAY_RESP_PROP_CLIENT_INFO_ERR =7  对方不存在啊 或者 对方的道具不足， 现在豁免免费道具， 防止出现道具异常（一般不会出现，要查看日志）
                    strMsg = "道具赠送失败：扣道具信息返回!";
                    break;
                case 8://PAY_RESP_PAY_INVALID_TYPE = 8 用道具赠送的时候，一个用户同时出现多个赠送道具情形
                    strMsg = "道具赠送失败：无效类型信息!";
                    break;
                case 9://PAY_RESP_REACH_MAX_NUM   =9 跟上面一样， 赠送奖品时， 每个用户限定某个最大数量
                    strMsg = "道具赠送失败：数量超出限制!";
                    break;
                case 10://PAY_RESP_ELRILIA_PAY_FAILED  =10, udp验证失败，根据 netrsp:sMessage提示玩家正确操作
                    strMsg = "道具赠送失败：UDB验证失败!";
                    break;
                case 11://PAY_RESP_ANTIBRUSH_FAILED   防刷验证失败
                    strMsg = "道具赠送失败：防刷验证失败!";
                    break;
                case 12://PAY_RESP_REQUEST_PARAM_ERROR  请求参数出现错误
                    strMsg = "道具赠送失败：参数错误!";
                    break;
                case 13://PAY_RESP_FREEITEM_ZORE_ERROR			= 13	// 免费礼物没有足够资源
                    strMsg = "道具赠送失败：没有足够资源(针对免费道具)!";
                    break;
                case 14://PAY_RESP_YPIAO_FROZEN                  =14  Y币冻结
                    strMsg = "道具赠送失败：Y币冻结!";
                    break;
                case 15://PAY_RESP_ITEM_TOO_FREQ					  =15  	// 赠送道具过于频繁
                    strMsg = "道具赠送失败：超出频率限制!";
                    break;
                case 16://PAY_RESP_ITEM_ORDERID_EXIST              =16  	// 订单已经存在
                    strMsg = "道具赠送失败：订单已经存在!";
                    break;
                default:
                    break;
            }

            return strMsg;
        }

        private static void ShowPayRespBox(int code, string rspText)
        {
            try
            {
                string text = GetPropRetCode(code);

                // Success shows a tip in the charge station view instead of a message box; if that
                // view or its tip control is null, nothing is shown.
                if(code == 0)
                {
                    //赠送成功
                    ChargeStationViewModel viewModel = ChargeStationViewModel.Instance();
                    if (viewModel != null && viewModel._harvesTipsCtrl != null)
                    {
                        viewModel._harvesTipsCtrl.ShowHavestText("送礼成功，敬请期待大奖开启");
                    }
                    return;
                }

                MessageBoxReq boxReq = new MessageBoxReq();

                // The server's own message takes precedence, and the local text from
                // GetPropRetCode is used only when sMsg is empty.
                if (!string.IsNullOrEmpty(rspText))
                {
                    boxReq.MsgText = rspText;
                }
                else
                {
                    boxReq.MsgText = text;
                }

                // The box is posted with only its confirm button visible.
                boxReq.CancelVisible = false;

                CommImpl.PostMessage(boxReq);

            }
            catch (System.Exception ex)
            {

            }
        }

        //md5sum
        private static string GetMD5String(string text)
        {
            try
            {
                // Hashes the UTF-8 bytes and writes each byte as two lowercase hex digits, giving
                // 32 characters for the 16-byte digest.
                MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
                byte[] data = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sBuilder.Append(data[i].ToString("x2"));
                }
                return sBuilder.ToString();//返回MD5加密后的数据 
            }
            catch (System.Exception ex)
            {
                // A hashing failure is logged with the second flag set to true, unlike WriteLog's
                // false, and the caller receives an empty string.
                TafLog log = new TafLog(ex.Message.ToString(), true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        //打印日志
        private static void WriteLog(string logText)
        {
            try
            {
                // Null or empty text is skipped, so no empty log entries are posted.
                if (!string.IsNullOrEmpty(logText))
                {
                    TafLog log = new TafLog(logText, false);
                    CommImpl.PostMessage(log);
                }
            }
            catch (System.Exception ex)
            {

            }
        }
    }
}
