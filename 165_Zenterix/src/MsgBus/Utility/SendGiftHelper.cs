/*
 * Sends a gift in two network round trips. ReqestSendGift checks the login flag and that pid, item
 * id and count are positive, then bundles all arguments into a SendModel and hands it to
 * ReqGetSequence. That method asks the sequenceui servant for an order id, signed with an MD5
 * digest. Its callback takes the server sequence or, failing that, a locally built id, and passes
 * the model to SendGiftReqToServer, or to SendJiaoYouGiftReqToServer when bIsJiaoyou is set. Their
 * callbacks merge the server reply with the model's display fields into a SendGiftRsp for the
 * caller's action. Most failures end in an empty catch, so the caller may never be called back.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.CommImpl;
using static Zenterix.MessageBus.NetImpl;
using ZENTERIX;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Wup;

namespace MsgBus.Utility
{
    /// <summary>
    /// All members are static, and each request's state travels in its own SendModel instead of in
    /// fields.
    /// </summary>
    public class SendGiftHelper
    {
        /// <summary>
        /// Returns at once and reports only through PayRespBack, which fires only when a consume
        /// reply parses. receiverUid is read only on the jiaoyou path, and roomId is sent only
        /// there; the other path just logs it. itemGoldBean, picUrl and exInfo are echoed back
        /// untouched.
        /// </summary>
        public static void ReqestSendGift(long pid, int itemId, int itemCount, int itemGoldBean, string picUrl,
    bool isJiaoYou, long receiverUid, long roomId, Action<SendGiftRsp> PayRespBack = null, object exInfo = null)
        {
            try
            {
                // Rejects the call before any network work when the user is not logged in or when
                // pid, itemId or itemCount is zero or negative. In that case only a log line is
                // posted and the callback is not invoked; the other arguments are not checked.
                if (!CenterInfo.Instance().bLogined ||
                    pid <= 0 || itemId <= 0 || itemCount <= 0)
                {
                    TafLog log = new TafLog("param error!");
                    CommImpl.Impl.PostMessage(log);

                    return;
                }

                // The model carries the caller's arguments and callback through both asynchronous
                // steps.
                var model = new SendModel()
                {
                    lPid = pid,
                    iItemId = itemId,
                    iItemCount = itemCount,
                    itemGoldBean = itemGoldBean,
                    itemGiftPicUrl = picUrl,
                    bIsJiaoyou = isJiaoYou,
                    lReceiveGiftUid = receiverUid,
                    lRoomId = roomId,
                    actCallBack = PayRespBack,
                    objExInfo = exInfo
                };

                ReqGetSequence(model);
            }
            catch { }
        }

        /// <summary>
        /// First round trip, which obtains an order id for the purchase; it returns once the
        /// request is issued and the rest continues in the callback.
        /// </summary>
        private static void ReqGetSequence(SendModel model)
        {
            try
            {
                GetSequenceReq req = new GetSequenceReq();
                req.tId = CenterInfo.Instance().UserId(true);
                req.iSeqNum = 1;
                req.iFromType = 9;
                req.iBusinessType = 1;
                // The signature input is the uid followed by the three numbers, as decimal text
                // with no separators, then a key constant that differs between the test and live
                // environments. For uid 12345 it starts "12345191" before the key.
                string seqData = "";
                if (NetImpl.Impl.IsTestEnviroment())
                {
                    seqData = string.Format("{0}{1}{2}{3}TEST_SIGN_KEY", req.tId.lUid, req.iSeqNum,
                        req.iFromType, req.iBusinessType);
                }
                else
                {
                    seqData = string.Format("{0}{1}{2}{3}SEQUENCE_SIGN_KEY", req.tId.lUid, req.iSeqNum,
                        req.iFromType, req.iBusinessType);
                }
                // GetMD5String turns that input into 32 lowercase hex characters.
                req.sSgin = GetMD5String(seqData);

                var netReq = new TafReq();
                netReq.Pack = Wup.WupHelper.MakeupPacket(req, "sequenceui", "getSequence");
                // The model is attached as TempObj; the callback expects it back as its object
                // argument and stops if that is not a SendModel.
                netReq.TempObj = model;
                netReq.eReqMode = TafReq.ReqModeTag.ReqMode_WS;
                netReq.act3 += (UniPacket pack, object obj, int iRetCode) =>
                {
                    try
                    {
                        // With no reply packet the flow ends here: there is no fallback id, no
                        // consume call and no caller callback.
                        if (pack == null) return;
                        SendModel tempModel = obj as SendModel;
                        if (tempModel == null) return;

                        GetSequenceRsp rsp = Wup.WupHelper.PacketToResp<GetSequenceRsp>(pack);
                        string orderId = "";
                        // The server sequence is used only when the reply parsed, iRetCode is 0
                        // and sSeq is non-empty. Any other reply still proceeds, using a locally
                        // generated id.
                        if (rsp != null && rsp.iRetCode == 0 && !string.IsNullOrEmpty(rsp.sSeq))
                        {
                            orderId = rsp.sSeq;

                            TafLog log = new TafLog(string.Format("rspcode={0}, seq={1}", rsp.iRetCode, rsp.sSeq));
                            CommImpl.Impl.PostMessage(log);
                        }
                        else
                        {
                            orderId = GetNativePayId();

                            TafLog log = new TafLog(string.Format("orderid={0}", orderId));
                            CommImpl.Impl.PostMessage(log);
                        }

                        // The flag chosen at the entry point selects the signed consumeGiftSafe
                        // path or the plain consumeGift path.
                        if (tempModel.bIsJiaoyou)
                        {
                            SendJiaoYouGiftReqToServer(tempModel, orderId);
                        }
                        else
                        {
                            SendGiftReqToServer(tempModel, orderId);
                        }
                    }
                    catch { }
                };

                NetImpl.Impl.NetRequest(netReq);

                // This runs as soon as the request is issued, whether or not a reply ever arrives.
                TafLog tlog = new TafLog(string.Format("start send gift type={0}, pid={1}", model.iItemId, model.lPid));
                CommImpl.Impl.PostMessage(tlog);
            }
            catch { }
        }

        /// <summary>
        /// Second round trip for the ordinary path: it consumes the item against the order id
        /// through PropsUIServer.consumeGift, with no signature.
        /// </summary>
        private static void SendGiftReqToServer(SendModel model, string orderId)
        {
            try
            {
                // An empty order id, which is what GetNativePayId returns when it fails, stops the
                // send silently.
                if (model == null || string.IsNullOrEmpty(orderId))
                {
                    return;
                }

                ConsumeGiftReq req = new ConsumeGiftReq();
                req.tId = CenterInfo.Instance().UserId(true);
                req.iShowFreeitemInfo = 0;
                req.iItemType = model.iItemId;
                req.iItemCount = model.iItemCount;
                // Here the recipient is the pid itself, and receiverUid is not used on this path.
                req.lPresenterUid = model.lPid;
                // The order id is sent upper-cased, so a locally built id's lowercase hex digits
                // arrive as A to F.
                req.sPayId = orderId.ToUpper();
                req.iPayPloy = GetPayPloy();
                req.iFromType = 9;
                req.iTemplateType = 4;
                req.sPassport = NetImpl.Impl.loginProxy.LoginArgs.sPassport;
                req.iEventType = 0;
                var netReq = new TafReq();
                netReq.eReqMode = TafReq.ReqModeTag.ReqMode_WS;
                netReq.Pack = Wup.WupHelper.MakeupPacket(req, "PropsUIServer", "consumeGift");
                netReq.TempObj = model;
                // Reports back only when the reply parses into a ConsumeGiftRsp; otherwise the
                // caller hears nothing.
                netReq.act3 += (UniPacket obj, object param, int iCode) =>
                {
                    try
                    {
                        SendModel tempModel = param as SendModel;
                        if (tempModel == null) return;

                        ConsumeGiftRsp rsp = Wup.WupHelper.PacketToResp<ConsumeGiftRsp>(obj);
                        if (rsp != null)
                        {
                            SendGiftRsp sendReq = new SendGiftRsp();
                            // iRetCode is the transport code handed to the callback, while
                            // iPayRespCode is the server's payment result, so a caller has to
                            // check both.
                            sendReq.iRetCode = iCode;
                            sendReq.iPayRespCode = rsp.iPayRespCode;
                            sendReq.sRspMsg = rsp.sMsg;
                            sendReq.iItemType = rsp.iItemType;
                            sendReq.iItemCount = rsp.iItemCount;
                            // These three come from the model, not from the reply, while item type
                            // and count come from the reply.
                            sendReq.iItemGoldBean = tempModel.itemGoldBean;
                            sendReq.sItemGiftPicUrl = tempModel.itemGiftPicUrl;
                            sendReq.objExInfo = tempModel.objExInfo;

                            model.actCallBack?.Invoke(sendReq);

                            TafLog log = new TafLog(string.Format("rspcode={0}, type={1}, count={2}, pid={3}, order id ={4}",
                                rsp.iPayRespCode, rsp.iItemType, rsp.iItemCount, rsp.lPresenterUid, orderId));
                            CommImpl.Impl.PostMessage(log);
                        }
                    }
                    catch { }
                };

                NetImpl.Impl.NetRequest(netReq);

                // Logs the request as sent, including the room id that this path does not
                // transmit.
                TafLog tlog = new TafLog(string.Format("uid={0}, roomId={1},itemcount={2}, itemtype={3}, pid={4}",
                    req.tId.lUid, model.lRoomId, req.iItemCount, req.iItemType, req.lPresenterUid));
                CommImpl.Impl.PostMessage(tlog);
            }
            catch { }
        }

        /// <summary>
        /// Follows the same flow as SendGiftReqToServer but goes through consumeGiftSafe, with
        /// template 7, event type 2, the room id and an MD5 signature over the request fields.
        /// </summary>
        private static void SendJiaoYouGiftReqToServer(SendModel model, string orderId)
        {
            try
            {
                if (model == null || string.IsNullOrEmpty(orderId))
                {
                    return;
                }

                ConsumeGiftSafeReq req = new ConsumeGiftSafeReq();
                req.tId = CenterInfo.Instance().UserId(true);
                req.iShowFreeitemInfo = 0;
                req.iItemType = model.iItemId;
                req.iItemCount = model.iItemCount;
                // The gift goes to receiverUid while pid fills lHomeOwnerUid, and lHomeOwnerUid is
                // not part of the signature.
                req.lPresenterUid = model.lReceiveGiftUid;
                req.lHomeOwnerUid = model.lPid;
                // Upper-cased before signing, so the signature covers the same sPayId value that
                // is sent.
                req.sPayId = orderId.ToUpper();
                req.iPayPloy = GetPayPloy();
                req.iFromType = 9;
                req.iTemplateType = 7;
                req.sPassport = NetImpl.Impl.loginProxy.LoginArgs.sPassport;
                req.iEventType = 0x0002;
                req.lRoomId = model.lRoomId;

                // The field order in the signature must match the server exactly; lRoomId is read
                // from req, which is set from the model above.
                string signData = "";
                // Each field is written back to back in its default decimal or string form; for
                // example iPayPloy contributes "223", iFromType "9", iTemplateType "7" and
                // iEventType "2". Changing any field after this point would make the signature and
                // request disagree.
                if (NetImpl.Impl.IsTestEnviroment())
                {
                    signData = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}TEST_SIGN_KEY",
                        req.tId.lUid, req.lRoomId, req.iShowFreeitemInfo,
                        req.iItemType, req.iItemCount, req.lPresenterUid,
                        req.sPayId, req.iPayPloy,
                        req.iFromType, req.iTemplateType, req.sPassport, req.iEventType);
                }
                else
                {
                    signData = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}GIFT_SIGN_KEY",
                        req.tId.lUid, req.lRoomId, req.iShowFreeitemInfo,
                        req.iItemType, req.iItemCount, req.lPresenterUid,
                        req.sPayId, req.iPayPloy,
                        req.iFromType, req.iTemplateType, req.sPassport, req.iEventType);
                }
                req.sSign = GetMD5String(signData);

                var netReq = new TafReq();
                netReq.eReqMode = TafReq.ReqModeTag.ReqMode_WS;
                netReq.Pack = Wup.WupHelper.MakeupPacket(req, "PropsUIServer", "consumeGiftSafe");
                netReq.TempObj = model;
                // Reply handling matches the ordinary path but reads a ConsumeGiftSafeRsp.
                netReq.act3 += (UniPacket obj, object param, int iCode) =>
                {
                    try
                    {
                        SendModel tempModel = param as SendModel;
                        if (tempModel == null) return;

                        ConsumeGiftSafeRsp rsp = Wup.WupHelper.PacketToResp<ConsumeGiftSafeRsp>(obj);
                        if (rsp != null)
                        {
                            SendGiftRsp sendReq = new SendGiftRsp();
                            sendReq.iRetCode = iCode;
                            sendReq.iPayRespCode = rsp.iPayRespCode;
                            sendReq.sRspMsg = rsp.sMsg;
                            sendReq.iItemType = rsp.iItemType;
                            sendReq.iItemCount = rsp.iItemCount;
                            sendReq.iItemGoldBean = tempModel.itemGoldBean;
                            sendReq.sItemGiftPicUrl = tempModel.itemGiftPicUrl;
                            sendReq.objExInfo = tempModel.objExInfo;

                            model.actCallBack?.Invoke(sendReq);

                            TafLog log = new TafLog(string.Format("jiaoyou gift rspcode={0}, type={1}, count={2}, pid={3}, order id ={4}",
                                rsp.iPayRespCode, rsp.iItemType, rsp.iItemCount, rsp.lPresenterUid, orderId));
                            CommImpl.Impl.PostMessage(log);
                        }
                    }
                    catch { }
                };

                NetImpl.Impl.NetRequest(netReq);

                TafLog tlog = new TafLog(string.Format("uid={0}, roomId={1},itemcount={2}, itemtype={3}, pid={4}",
                    req.tId.lUid, req.lRoomId, req.iItemCount, req.iItemType, req.lPresenterUid));
                CommImpl.Impl.PostMessage(tlog);
            }
            catch (Exception ee)
            {
                // Unlike the earlier stages, an exception here is logged rather than silently
                // dropped.
                TafLog log = new TafLog(ee.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }
        /// <summary>
        /// Always yields 0xdf (223), which is sent as iPayPloy and, on the jiaoyou path, signed.
        /// </summary>
        private static int GetPayPloy()
        {
            try
            {
                return 0xdf;
            }
            catch { }

            return 0xff;
        }

        /// <summary>
        /// Builds a 32-character fallback order id from three parts: local time as yyyyMMddHHmmss
        /// (14 digits), then the fixed "09", "001" and "0", then 12 hex digits from a fresh GUID.
        /// It returns "" if anything throws.
        /// </summary>
        private static string GetNativePayId()
        {
            try
            {
                string str4 = DateTime.Now.ToString("yyyyMMddHHmmss");
                string str3 = "09";   //channel
                string str2 = "001"; //paymethod
                string str1 = "0";  //payver

                // Guid.ToString() gives 36 characters with hyphens; stripping them leaves 32
                // lowercase hex digits, of which the last 12 are kept.
                string guserId = System.Guid.NewGuid().ToString().Replace("-", "").Replace("{", "").Replace("}", "");
                if (guserId.Length >= 12)
                {
                    guserId = guserId.Substring(guserId.Length - 12);
                }
                // The layout is 14 time digits + "09" + "001" + "0" + 12 hex = 32 characters, so
                // two ids made in the same second differ only in the GUID part.
                return string.Format("{0}{1}{2}{3}{4}", str4, str3, str2, str1, guserId);
            }
            catch (Exception)
            { }
            return "";
        }

        /// <summary>
        /// Hex-encodes the MD5 of the text's UTF-8 bytes, two lowercase digits per byte, giving 32
        /// characters; on failure it logs the error and returns "".
        /// </summary>
        private static string GetMD5String(string text)
        {
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] val = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < val.Length; i++)
                {
                    sb.Append(val[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch(Exception ee)
            {
                TafLog log = new TafLog(ee.Message, true);
                CommImpl.Impl.PostMessage(log);
            }

            return "";
        }
    }
}
