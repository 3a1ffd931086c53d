/*
 * Turns a raw message into the view-side MsgItem, whether it was received from the server or read
 * back from the local chat store. Both methods copy the header fields, then decode the byte
 * payload by iDataType with Wup.WupHelper.ByteToResp. Data type 4 is split further by the notify's
 * iType: iType 1 builds a synthetic MsgCommType, and iType 2 builds a list of text pieces that
 * AcOrderNotifyItemTemplateSelector later renders. The two methods run the same steps and differ
 * only in the field names of their input. Any exception is logged, and the partly filled MsgItem
 * is still returned.
 */
using ZENTERIX;
using Zenterix.IMEx.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zenterix.IMEx.Model
{
    public class MessageParser
    {

        /// <summary>
        /// Returns null only when an iType 2 notify's order info decodes to null. Otherwise it
        /// returns a MsgItem, even if decoding failed part way.
        /// </summary>
        public static MsgItem GetLocalMsgItemByServerData(ZENTERIX.MsgItem item)
        {
            
            MsgItem msgItem = new MsgItem();
            try
            {
                msgItem.lMsgId = item.lMsgId;
                msgItem.lRcvrUid = item.lRcvrUid;
                msgItem.lSndrUid = item.lSndrUid;
                msgItem.iDataType = item.iDataType;
                msgItem.lTime = item.lTime;
                // Data types other than 0, 99, 1, 2 and 4 keep only the copied header fields and
                // no payload.
                if (msgItem.iDataType == 0)
                {
                    msgItem.msgComm = Wup.WupHelper.ByteToResp<MsgCommType>(item.vData.ToArray());
                }
                else if (99 == msgItem.iDataType)
                {
                    // This new instance is replaced by the decoded one right away, and only
                    // lRecallMsgId is kept from it.
                    MsgRecallType data = new MsgRecallType();
                    data = Wup.WupHelper.ByteToResp<MsgRecallType>(item.vData.ToArray());
                    msgItem.lRecallMsgId = data.lRecallMsgId;
                }
                else if (1 == msgItem.iDataType)
                {
                    msgItem.msgMomNotify = Wup.WupHelper.ByteToResp<MsgMomNotifyType>(item.vData.ToArray());
                }
                else if (2 == msgItem.iDataType)
                {
                    msgItem.sessionNotify = Wup.WupHelper.ByteToResp<SessionNotifyType>(item.vData.ToArray());
                }
                else if (4 == msgItem.iDataType)
                {
                    msgItem.accompanyNotify = Wup.WupHelper.ByteToResp<MsgAccompanyNotify>(item.vData.ToArray());

                    // iType values other than 1 and 2 leave only accompanyNotify set, and no
                    // msgComm is assigned here.
                    if (msgItem.accompanyNotify.iType == 1)
                    {
                        MsgCommType comm = new MsgCommType();
                        // Title and body are built from the notify's sTitle and sBody with fixed
                        // text around them. The inner vData is decoded separately to get the jump
                        // action.
                        comm.sTitle = "[陪练消息]" + msgItem.accompanyNotify.sTitle + "派单厅";
                        comm.sBody = "正在寻找" + msgItem.accompanyNotify.sBody + " 的大神,赶紧去接单吧.";
                        MsgAccompanyOrderInvitation info = Wup.WupHelper.ByteToResp<MsgAccompanyOrderInvitation>(msgItem.accompanyNotify.vData.ToArray());
                        if (info != null)
                        {
                            comm.sJumpUrl = info.sAction;
                        }
                        // Marks the item for the order jump whether or not the invitation decoded,
                        // so sJumpUrl may stay unset.
                        msgItem.iToJumpType = JumpType.JiaoYouOrder;
                        msgItem.msgComm = comm;
                    }else if (msgItem.accompanyNotify.iType == 2)
                    {
                        ACOrderInfo orderInfo = Wup.WupHelper.ByteToResp<ACOrderInfo>(msgItem.accompanyNotify.vData.ToArray());
                        if (orderInfo == null)
                        {
                            // A null order info drops the whole message, and the caller gets null
                            // instead of an item.
                            return null;
                        }
                        // ChatMsgTemplateSelector checks this subtype to pick the order-notify
                        // template.
                        msgItem.eAccompanyNotifyType = AccompanyNotifyMsgType.kOrderNotify;
                        msgItem.vAcOrderNotifyItems = new ObservableCollection<AccompanyOrderNotifyItem>();
                        // Stays -1 when sJumpMsg is empty. IndexOf also yields -1 when sJumpMsg is
                        // not inside sToast. Both cases take the single normal-piece branch below.
                        int jumpIndex = -1;

                        if (!string.IsNullOrEmpty(orderInfo.sJumpMsg))
                        {
                            jumpIndex =  orderInfo.sToast.IndexOf(orderInfo.sJumpMsg);
                        }

                        // Sets the title on msgItem.msgComm rather than on a new object as in the
                        // iType 1 branch, so the prefixed full toast becomes the item's title.
                        msgItem.msgComm.sTitle = "[陪练消息]" + orderInfo.sToast;

                        // Splits sToast around the first match of sJumpMsg into up to three
                        // pieces. For example, sToast "abcXYZdef" with sJumpMsg "XYZ" gives
                        // jumpIndex 3, which yields the head "abc" and the jump piece "XYZ".
                        // Because 3+3=6 < 9, the tail "def" follows. With sToast "XYZ", jumpIndex
                        // is 0, so only the jump piece is added.
                        if (jumpIndex >= 0)
                        {
                            //have 跳转文本
                            if (jumpIndex > 0)
                            {
                                //有跳转文本 且还有其他文本                                
                                AccompanyOrderNotifyItem headItem = new AccompanyOrderNotifyItem();
                                // Head and tail pieces never set eItemType or acOrderInfo. Only
                                // the jump piece is marked kJumpText and linked to the decoded
                                // order.
                                headItem.sText = orderInfo.sToast.Substring(0, jumpIndex);
                                msgItem.vAcOrderNotifyItems.Add(headItem);
                            }

                            AccompanyOrderNotifyItem item2 = new AccompanyOrderNotifyItem();
                            item2.sText = orderInfo.sJumpMsg;
                            item2.eItemType = AccompanyOrderNotifyItemType.kJumpText;
                            item2.acOrderInfo = orderInfo;
                            msgItem.vAcOrderNotifyItems.Add(item2);

                            // A tail exists only if the match ends before the end of sToast;
                            // Substring from that offset takes the rest.
                            if (jumpIndex + orderInfo.sJumpMsg.Length < orderInfo.sToast.Length)
                            {                                
                                //还有其他文本    
                                string remainStr = orderInfo.sToast.Substring(jumpIndex + orderInfo.sJumpMsg.Length);
                                AccompanyOrderNotifyItem item3 = new AccompanyOrderNotifyItem();
                                item3.sText = remainStr;                          
                                msgItem.vAcOrderNotifyItems.Add(item3);
                            }
                        }
                        else
                        {
                            //normal 文本
                            AccompanyOrderNotifyItem normalItem = new AccompanyOrderNotifyItem();
                            // With no usable jump text, the whole toast becomes one normal piece.
                            normalItem.sText = orderInfo.sToast;
                            msgItem.vAcOrderNotifyItems.Add(normalItem);
                        }
                    }
                }

            }catch(Exception e)
            {
                // Failures such as a malformed payload are only logged, and execution goes on to
                // return the partly filled msgItem.
                LogHelper.LogError(string.Format(" GetLocalMsgItemByServerData 异常：{0}", e.Message));
            }

            return msgItem;
        }




        /// <summary>
        /// Runs the same decoding as GetLocalMsgItemByServerData, but reads msgId, rcvrUid,
        /// sndrUid, type, time and data from a stored ChatItem. A change to one method should be
        /// made in the other too, or live and reloaded messages will be built differently.
        /// </summary>
        public static MsgItem GetLocalMsgItemByDBData(ChatItem item)
        {

            MsgItem msgItem = new MsgItem();
            try
            {
                msgItem.lMsgId = item.msgId;
                msgItem.lRcvrUid = item.rcvrUid;
                msgItem.lSndrUid = item.sndrUid;
                msgItem.iDataType = item.type;
                msgItem.lTime = item.time;
                if (msgItem.iDataType == 0)
                {
                    msgItem.msgComm = Wup.WupHelper.ByteToResp<MsgCommType>(item.data.ToArray());
                }
                else if (99 == msgItem.iDataType)
                {
                    MsgRecallType data = new MsgRecallType();
                    data = Wup.WupHelper.ByteToResp<MsgRecallType>(item.data.ToArray());
                    msgItem.lRecallMsgId = data.lRecallMsgId;
                }
                else if (1 == msgItem.iDataType)
                {
                    msgItem.msgMomNotify = Wup.WupHelper.ByteToResp<MsgMomNotifyType>(item.data.ToArray());
                }
                else if (2 == msgItem.iDataType)
                {
                    msgItem.sessionNotify = Wup.WupHelper.ByteToResp<SessionNotifyType>(item.data.ToArray());
                }
                else if (4 == msgItem.iDataType)
                {
                    msgItem.accompanyNotify = Wup.WupHelper.ByteToResp<MsgAccompanyNotify>(item.data.ToArray());

                    if (msgItem.accompanyNotify.iType == 1)
                    {
                        MsgCommType comm = new MsgCommType();
                        comm.sTitle = "[陪练消息]" + msgItem.accompanyNotify.sTitle + "派单厅";
                        comm.sBody = "正在寻找" + msgItem.accompanyNotify.sBody + " 的大神,赶紧去接单吧.";
                        MsgAccompanyOrderInvitation info = Wup.WupHelper.ByteToResp<MsgAccompanyOrderInvitation>(msgItem.accompanyNotify.vData.ToArray());
                        if (info != null)
                        {
                            comm.sJumpUrl = info.sAction;
                        }
                        msgItem.iToJumpType = JumpType.JiaoYouOrder;
                        msgItem.msgComm = comm;
                    }
                    else if (msgItem.accompanyNotify.iType == 2)
                    {
                        ACOrderInfo orderInfo = Wup.WupHelper.ByteToResp<ACOrderInfo>(msgItem.accompanyNotify.vData.ToArray());
                        if (orderInfo == null)
                        {
                            // A null order info again yields a null result instead of an item.
                            return null;
                        }
                        msgItem.eAccompanyNotifyType = AccompanyNotifyMsgType.kOrderNotify;
                        msgItem.vAcOrderNotifyItems = new ObservableCollection<AccompanyOrderNotifyItem>();
                        int jumpIndex = -1;

                        if (!string.IsNullOrEmpty(orderInfo.sJumpMsg))
                        {
                            jumpIndex = orderInfo.sToast.IndexOf(orderInfo.sJumpMsg);
                        }

                        // As in the server path, the prefixed toast becomes the title even when
                        // the toast is split into pieces.
                        msgItem.msgComm.sTitle = "[陪练消息]" + orderInfo.sToast;

                        if (jumpIndex >= 0)
                        {
                            //have 跳转文本
                            if (jumpIndex > 0)
                            {
                                //有跳转文本 且还有其他文本                                
                                AccompanyOrderNotifyItem headItem = new AccompanyOrderNotifyItem();
                                headItem.sText = orderInfo.sToast.Substring(0, jumpIndex);
                                msgItem.vAcOrderNotifyItems.Add(headItem);
                            }

                            AccompanyOrderNotifyItem item2 = new AccompanyOrderNotifyItem();
                            item2.sText = orderInfo.sJumpMsg;
                            item2.eItemType = AccompanyOrderNotifyItemType.kJumpText;
                            item2.acOrderInfo = orderInfo;
                            msgItem.vAcOrderNotifyItems.Add(item2);

                            if (jumpIndex + orderInfo.sJumpMsg.Length < orderInfo.sToast.Length)
                            {
                                //还有其他文本    
                                string remainStr = orderInfo.sToast.Substring(jumpIndex + orderInfo.sJumpMsg.Length);
                                AccompanyOrderNotifyItem item3 = new AccompanyOrderNotifyItem();
                                item3.sText = remainStr;
                                msgItem.vAcOrderNotifyItems.Add(item3);
                            }
                        }
                        else
                        {
                            //normal 文本
                            AccompanyOrderNotifyItem normalItem = new AccompanyOrderNotifyItem();
                            normalItem.sText = orderInfo.sToast;
                            msgItem.vAcOrderNotifyItems.Add(normalItem);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Errors are logged and the partly filled item is returned, as in the server path.
                LogHelper.LogError(string.Format(" GetLocalMsgItemByServerData 异常：{0}", e.Message));
            }

            return msgItem;
        }
    }
}
