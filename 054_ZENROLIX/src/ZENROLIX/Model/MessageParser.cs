/*
 * Turns raw message records, from a server message or from a stored chat row, into MsgItem view
 * objects. It copies the header fields, then decodes the payload bytes according to iDataType.
 * Type 4 payloads carry a second, nested byte payload whose own iType picks a further decode:
 * order-notify text segments, invitation cards or recommended-master cards, built by the helper
 * methods below. Invitation cards are shared through a lock-guarded dictionary on IMVM keyed by
 * order id, so repeated messages for one order reuse one card object. A null return means a nested
 * payload or card could not be built; a thrown exception is logged and the partly filled item is
 * returned.
 */
using System;
using ZENTERIX;
using System.Collections.ObjectModel;
using System.Linq;
using ZENROLIX.ViewModel;
namespace ZENROLIX.Model
{
    /// <summary>
    /// Holds no state of its own; the shared state it reads and writes lives on IMVM.Instance and
    /// IMService.Instance.
    /// </summary>
    public class MessageParser
    {
        /// <summary>
        /// Header fields are copied first, so even when decoding fails later the returned item
        /// still carries its ids, type and time. It returns null only from the type 4 sub-branches
        /// for iType 2, 7 and 8, when their nested payload or card is missing. Any exception
        /// instead stops at that step and returns the item as filled so far.
        /// </summary>
        public static MsgItem GetLocalMsgItemByServerData(ZENTERIX.MsgItem item)
        {
            MsgItem localItem = new MsgItem();
            // Every step below, including the nested decodes, shares this one try, so a failure at
            // any step skips all remaining assignments.
            try
            {
                localItem.lMsgId = item.lMsgId;
                localItem.lRcvrUid = item.lRcvrUid;
                localItem.lSndrUid = item.lSndrUid;
                localItem.iDataType = item.iDataType;
                localItem.lTime = item.lTime;

                if (localItem.iDataType == 0 /*文本消息*/)
                {
                    // Replaces the default MsgCommType the item was created with by whatever
                    // ByteToResp yields for these bytes.
                    localItem.msgComm = Wup.WupHelper.ByteToResp<ZENTERIX.MsgCommType>(item.vData.ToArray());
                }
                else if (99 == localItem.iDataType /*消息撤回*/)
                {
                    // This fresh instance is overwritten at once by the decoded one. Only
                    // lRecallMsgId is kept; the recall payload object itself is not stored on the
                    // item.
                    ZENTERIX.MsgRecallType msgRecall = new ZENTERIX.MsgRecallType();
                    msgRecall = Wup.WupHelper.ByteToResp<ZENTERIX.MsgRecallType>(item.vData.ToArray());;
                    localItem.lRecallMsgId = msgRecall.lRecallMsgId;
                }
                else if (1 == localItem.iDataType /*雷达小喇叭消息*/)
                {
                    localItem.msgMomNotify = Wup.WupHelper.ByteToResp<ZENTERIX.MsgMomNotifyType>(item.vData.ToArray());
                }
                else if (2 == localItem.iDataType /*会话通知消息*/)
                {
                    localItem.sessionNotify = Wup.WupHelper.ByteToResp<ZENTERIX.SessionNotifyType>(item.vData.ToArray());
                }
                else if(4 == localItem.iDataType) {                    
                    // Decoded first because its iType and its own vData drive the second decode
                    // below. The payload has two layers: the outer notify, then an inner typed
                    // payload.
                    localItem.accompanyNotify = Wup.WupHelper.ByteToResp<ZENTERIX.MsgAccompanyNotify>(item.vData.ToArray());

                    // Builds a MsgCommType from scratch rather than decoding one, wrapping the
                    // notify's sTitle and sBody in fixed text.
                    if(localItem.accompanyNotify.iType == 1) /*通知房间陪玩厅派单消息*/{
                        ZENTERIX.MsgCommType commType = new ZENTERIX.MsgCommType();
                        commType.sTitle = "[陪练消息]"+localItem.accompanyNotify.sTitle+"派单厅";
                        commType.sBody = "正在寻找" + localItem.accompanyNotify.sBody + " 的大神,赶紧去接单吧.";
                        // A null decode only leaves sJumpUrl unset; the message is still kept and
                        // still gets its jump type.
                        ZENTERIX.MsgAccompanyOrderInvitation orderInvi = Wup.WupHelper.ByteToResp<ZENTERIX.MsgAccompanyOrderInvitation>(localItem.accompanyNotify.vData.ToArray());
                        if(orderInvi != null) {
                            commType.sJumpUrl = orderInvi.sAction;
                        }
                                //派单厅
                        localItem.iToJumpType = JumpType.JiaoYouOrder;
                        localItem.msgComm = commType;
                    }else if(localItem.accompanyNotify.iType == 2) /*陪玩订单通知*/{ 
                        // Unlike iType 1, a missing order info drops the whole message by
                        // returning null.
                        ZENTERIX.ACOrderInfo orderInfo = Wup.WupHelper.ByteToResp<ZENTERIX.ACOrderInfo>(localItem.accompanyNotify.vData.ToArray());
                        if(orderInfo == null) {
                            return null;
                        }
                        localItem.eAccompanyNotifyType = AccompanyNotifyMsgType.kOrderNotify;
                        localItem.vAcOrderNotifyItems = new ObservableCollection<AccompanyOrderNotifyItem>();
                        // index stays -1 when sJumpMsg is empty, which leads to the single
                        // plain-text segment in the else branch.
                        int index = -1;
                        if(!string.IsNullOrEmpty(orderInfo.sJumpMsg)) {
                            index =  orderInfo.sToast.IndexOf(orderInfo.sJumpMsg);                      
                        }
                        //陪玩订单提示消息
                        localItem.msgComm.sTitle = "[陪练消息]"+orderInfo.sToast;
                        // Splits sToast into up to three segments around the first occurrence of
                        // sJumpMsg. For example, sToast "abcXYZdef" with sJumpMsg "XYZ" gives
                        // index 3, so the segments are "abc" (plain), "XYZ" (jump, carrying
                        // orderInfo), then "def" because 3 + 3 = 6 < 9.
                        if(index >= 0) {
                            // Skips an empty leading segment when the jump text starts the toast.
                            if(index > 0) {
                                AccompanyOrderNotifyItem normalTextItem = new AccompanyOrderNotifyItem();
                                normalTextItem.sText = orderInfo.sToast.Substring(0, index);
                                localItem.vAcOrderNotifyItems.Add(normalTextItem);
                            }
                            AccompanyOrderNotifyItem jumpItem = new AccompanyOrderNotifyItem();
                            jumpItem.sText = orderInfo.sJumpMsg;
                            jumpItem.eItemType = AccompanyOrderNotifyItemType.kJumpText;
                            jumpItem.acOrderInfo = orderInfo;

                            localItem.vAcOrderNotifyItems.Add(jumpItem);

                            // Skips an empty trailing segment when the jump text ends the toast,
                            // e.g. index 6 + length 3 = 9 for a toast of length 9.
                            if(index + orderInfo.sJumpMsg.Length < orderInfo.sToast.Length) {
                                string sText = orderInfo.sToast.Substring(index + orderInfo.sJumpMsg.Length);
                                AccompanyOrderNotifyItem normalTextItem = new AccompanyOrderNotifyItem();
                                normalTextItem.sText = sText;
                                localItem.vAcOrderNotifyItems.Add(normalTextItem);
                            }
                        }else{
                            // When the jump text is absent or not found in sToast, the whole toast
                            // becomes one plain segment with the default item type.
                            AccompanyOrderNotifyItem normalTextItem = new AccompanyOrderNotifyItem();
                            normalTextItem.sText = orderInfo.sToast;
                            localItem.vAcOrderNotifyItems.Add(normalTextItem);                            
                        }
                    }  else if(localItem.accompanyNotify.iType == 7) /*官方陪玩服务邀请*/ {
                        ZENTERIX.MsgAccompanyOfficialServiceInvitation officialInvitationInfo = Wup.WupHelper.ByteToResp<ZENTERIX.MsgAccompanyOfficialServiceInvitation>(localItem.accompanyNotify.vData.ToArray());
                        if(officialInvitationInfo == null) {
                            return null;
                        }
                        // lTime is used only if no card is cached yet for this order id; otherwise
                        // the cached card is returned unchanged.
                        OfficialInvitationCardInfo cardInfo = GetOfficialInvitationInfo(officialInvitationInfo, localItem.lTime);
                        if(cardInfo == null) {
                            return null;
                        }

                        // Extra info is optional: when it cannot be built the property keeps its
                        // previous value and the card is still attached.
                        OfficialInvitationCardExtraInfo extraInfo = GetOfficialInvitationExtraInfo(officialInvitationInfo);
                        if(extraInfo != null) {
                            localItem.OfficialInvitationExtraInfo = extraInfo;
                        }

                        localItem.eAccompanyNotifyType = AccompanyNotifyMsgType.kOfficialInvitationCard;
                        // The title depends on whether the current user sent the message, found by
                        // comparing the sender with IMService's lUid.
                        if(IMService.Instance.lUid == localItem.lSndrUid) {
                            localItem.msgComm.sTitle = "您已发送订单信息";
                        }else {
                            localItem.msgComm.sTitle = "您已收到订单信息";
                        }
                        localItem.OfficialInvitationInfo = cardInfo;
                    } else if(localItem.accompanyNotify.iType == 8) /*官方推荐达人*/ {
                        ZENTERIX.MsgAccompanyOfficialServiceRcmdMaster rcmdMasterInfo = Wup.WupHelper.ByteToResp<ZENTERIX.MsgAccompanyOfficialServiceRcmdMaster>(localItem.accompanyNotify.vData.ToArray());
                        if(rcmdMasterInfo == null) {
                            return null;
                        }

                        // The card is bound to this message id, which is also the key used for its
                        // selection check.
                        OfficialRcmdMasterCardInfo cardInfo = GetOfficialRcmdMasterInfo(rcmdMasterInfo, localItem.lMsgId);
                        if(cardInfo == null) {
                            return null;
                        }

                        localItem.eAccompanyNotifyType = AccompanyNotifyMsgType.kOfficialRcmdMasterCard;
                        if(IMService.Instance.lUid == localItem.lSndrUid) {
                            localItem.msgComm.sTitle = "您已发送达人信息："+cardInfo.sNick;
                        }else {
                            localItem.msgComm.sTitle = "为您推荐达人信息：" + cardInfo.sNick;
                        }
                        localItem.OfficialRcmdMasterInfo = cardInfo;
                    }else{
                        // An unknown nested iType falls back to a placeholder notice body in
                        // sessionNotify. The null check guards the body write against a
                        // sessionNotify set to null.
                        if(localItem.sessionNotify == null) {
                            localItem.sessionNotify = new ZENTERIX.SessionNotifyType();
                        }
                        localItem.sessionNotify.sBody = "当前客户端不支持本消息类型，请登录 APP查看";
                    }
                }
                else
                {
                    // Any unrecognized iDataType also falls back to the placeholder notice, always
                    // in a new sessionNotify.
                    localItem.sessionNotify = new ZENTERIX.SessionNotifyType();
                    localItem.sessionNotify.sBody = "当前客户端不支持本消息类型，请登录 APP查看";
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the caller receives the item either way
                // and cannot tell a failed decode from a full one without inspecting it.
                LogHelper.LogError(string.Format(" GetLocalMsgItemByServerData 异常：{0}", ex.Message));
            }
            return localItem;
        }

         /// <summary>
         /// Decodes the same way as GetLocalMsgItemByServerData but reads from a stored ChatItem
         /// (msgId, rcvrUid, sndrUid, type, time, data). A change to one branch table normally
         /// needs the same change in the other, so stored and live messages render alike.
         /// </summary>
         public static MsgItem GetLocalMsgItemByDBData( ChatItem item)
        {
           
            MsgItem localItem = new MsgItem();
            try
            {
                localItem.lMsgId = item.msgId;
                localItem.lRcvrUid = item.rcvrUid;
                localItem.lSndrUid = item.sndrUid;
                localItem.iDataType = item.type;
                localItem.lTime = item.time;

                if (localItem.iDataType == 0 /*文本消息*/)
                {
                    localItem.msgComm = Wup.WupHelper.ByteToResp<ZENTERIX.MsgCommType>(item.data.ToArray());
                }
                else if (99 == localItem.iDataType /*消息撤回*/)
                {
                    ZENTERIX.MsgRecallType msgRecall = new ZENTERIX.MsgRecallType();
                    // As on the server path, only lRecallMsgId is kept from the recall payload.
                    msgRecall = Wup.WupHelper.ByteToResp<ZENTERIX.MsgRecallType>(item.data.ToArray()); ;
                    localItem.lRecallMsgId = msgRecall.lRecallMsgId;
                }
                else if (1 == localItem.iDataType /*雷达小喇叭消息*/)
                {
                    localItem.msgMomNotify = Wup.WupHelper.ByteToResp<ZENTERIX.MsgMomNotifyType>(item.data.ToArray());
                }
                else if (2 == localItem.iDataType /*会话通知消息*/)
                {
                    localItem.sessionNotify = Wup.WupHelper.ByteToResp<ZENTERIX.SessionNotifyType>(item.data.ToArray());
                }
                else if(4 == localItem.iDataType) {                    
                    // Nested decode identical to the server path; the inner iType selects the card
                    // or text kind.
                    localItem.accompanyNotify = Wup.WupHelper.ByteToResp<ZENTERIX.MsgAccompanyNotify>(item.data.ToArray());

                    if(localItem.accompanyNotify.iType == 1) /*通知房间陪玩厅派单消息*/{
                        ZENTERIX.MsgCommType commType = new ZENTERIX.MsgCommType();
                        commType.sTitle = "[陪练消息]"+localItem.accompanyNotify.sTitle+"派单厅";
                        commType.sBody = "正在寻找" + localItem.accompanyNotify.sBody + " 的大神,赶紧去接单吧.";
                        ZENTERIX.MsgAccompanyOrderInvitation orderInvi = Wup.WupHelper.ByteToResp<ZENTERIX.MsgAccompanyOrderInvitation>(localItem.accompanyNotify.vData.ToArray());
                        if(orderInvi != null) {
                            commType.sJumpUrl = orderInvi.sAction;
                        }
                                //派单厅
                        localItem.iToJumpType = JumpType.JiaoYouOrder;
                        localItem.msgComm = commType;
                    }else if(localItem.accompanyNotify.iType == 2) /*陪玩订单通知*/{
                        // A missing order info drops the message with null, matching the server
                        // path.
                        ZENTERIX.ACOrderInfo orderInfo = Wup.WupHelper.ByteToResp<ZENTERIX.ACOrderInfo>(localItem.accompanyNotify.vData.ToArray());
                        if(orderInfo == null) {
                            return null;
                        }
                        localItem.eAccompanyNotifyType = AccompanyNotifyMsgType.kOrderNotify;
                        localItem.vAcOrderNotifyItems = new ObservableCollection<AccompanyOrderNotifyItem>();
                        int index = -1;
                        if(!string.IsNullOrEmpty(orderInfo.sJumpMsg)) {
                            index =  orderInfo.sToast.IndexOf(orderInfo.sJumpMsg);                      
                        }
                        //陪玩订单提示消息
                        localItem.msgComm.sTitle = "[陪练消息]"+orderInfo.sToast;
                        // Same three-way split of sToast around sJumpMsg as the server path, e.g.
                        // "abcXYZdef" around "XYZ" gives "abc", "XYZ", "def".
                        if(index >= 0) {
                            if(index > 0) {
                                AccompanyOrderNotifyItem normalTextItem = new AccompanyOrderNotifyItem();
                                normalTextItem.sText = orderInfo.sToast.Substring(0, index);
                                localItem.vAcOrderNotifyItems.Add(normalTextItem);
                            }
                            AccompanyOrderNotifyItem jumpItem = new AccompanyOrderNotifyItem();
                            jumpItem.sText = orderInfo.sJumpMsg;
                            jumpItem.eItemType = AccompanyOrderNotifyItemType.kJumpText;
                            jumpItem.acOrderInfo = orderInfo;

                            localItem.vAcOrderNotifyItems.Add(jumpItem);

                            if(index + orderInfo.sJumpMsg.Length < orderInfo.sToast.Length) {
                                string sText = orderInfo.sToast.Substring(index + orderInfo.sJumpMsg.Length);
                                AccompanyOrderNotifyItem normalTextItem = new AccompanyOrderNotifyItem();
                                normalTextItem.sText = sText;
                                localItem.vAcOrderNotifyItems.Add(normalTextItem);
                            }
                        }else{
                            AccompanyOrderNotifyItem normalTextItem = new AccompanyOrderNotifyItem();
                            normalTextItem.sText = orderInfo.sToast;
                            localItem.vAcOrderNotifyItems.Add(normalTextItem);                            
                        }
                    }else if(localItem.accompanyNotify.iType == 7) /*官方陪玩服务邀请*/ {
                        ZENTERIX.MsgAccompanyOfficialServiceInvitation officialInvitationInfo = Wup.WupHelper.ByteToResp<ZENTERIX.MsgAccompanyOfficialServiceInvitation>(localItem.accompanyNotify.vData.ToArray());
                        if(officialInvitationInfo == null) {
                            return null;
                        }
                        // Shares the per-order card cache with the server path, so a stored and a
                        // live message for one order get the same card object.
                        OfficialInvitationCardInfo cardInfo = GetOfficialInvitationInfo(officialInvitationInfo, localItem.lTime);
                        if(cardInfo == null) {
                            return null;
                        }

                        OfficialInvitationCardExtraInfo extraInfo = GetOfficialInvitationExtraInfo(officialInvitationInfo);
                        if(extraInfo != null) {
                            localItem.OfficialInvitationExtraInfo = extraInfo;
                        }

                        localItem.eAccompanyNotifyType = AccompanyNotifyMsgType.kOfficialInvitationCard;
                        if(IMService.Instance.lUid == localItem.lSndrUid) {
                            localItem.msgComm.sTitle = "您已发送订单信息";
                        }else {
                            localItem.msgComm.sTitle = "您已收到订单信息";
                        }
                        localItem.OfficialInvitationInfo = cardInfo;
                    } else if(localItem.accompanyNotify.iType == 8) /*官方推荐达人*/ {
                        ZENTERIX.MsgAccompanyOfficialServiceRcmdMaster rcmdMasterInfo = Wup.WupHelper.ByteToResp<ZENTERIX.MsgAccompanyOfficialServiceRcmdMaster>(localItem.accompanyNotify.vData.ToArray());
                        if(rcmdMasterInfo == null) {
                            return null;
                        }

                        // The card's selection state is looked up by this message id.
                        OfficialRcmdMasterCardInfo cardInfo = GetOfficialRcmdMasterInfo(rcmdMasterInfo, localItem.lMsgId);
                        if(cardInfo == null) {
                            return null;
                        }

                        localItem.eAccompanyNotifyType = AccompanyNotifyMsgType.kOfficialRcmdMasterCard;
                        if(IMService.Instance.lUid == localItem.lSndrUid) {
                            localItem.msgComm.sTitle = "您已发送达人信息："+cardInfo.sNick;
                        }else {
                            localItem.msgComm.sTitle = "为您推荐达人信息：" + cardInfo.sNick;
                        }
                        localItem.OfficialRcmdMasterInfo = cardInfo;
                    }else{
                        // Placeholder notice for an unknown nested iType.
                        if(localItem.sessionNotify == null) {
                            localItem.sessionNotify = new ZENTERIX.SessionNotifyType();
                        }
                        localItem.sessionNotify.sBody = "当前客户端不支持本消息类型，请登录 APP查看";
                    }
                }
                else
                {
                    // Unlike the server path, this keeps an existing sessionNotify and only
                    // overwrites its body.
                    if(localItem.sessionNotify == null) {
                        localItem.sessionNotify = new ZENTERIX.SessionNotifyType();
                    }
                    localItem.sessionNotify.sBody = "当前客户端不支持本消息类型，请登录 APP查看";
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format(" GetLocalMsgItemByServerData 异常：{0}", ex.Message));
            }
            return localItem;
       
        }




        /// <summary>
        /// Returns the cached card for info.sOrderId, or builds, caches and returns a new one. The
        /// lock on the shared dictionary makes lookup and insert one step, so parallel parsing of
        /// messages for one order adds the card only once. Any exception is swallowed and gives
        /// null, which makes the caller drop the message.
        /// </summary>
        public static OfficialInvitationCardInfo GetOfficialInvitationInfo(MsgAccompanyOfficialServiceInvitation info, long lTime)
        {
            try
            {
                IMVM vmInstance = IMVM.Instance;
                OfficialInvitationCardInfo cardInfo = null;
                lock(vmInstance.dictOfficialInvitationCardCache)
                {
                    // On a cache hit the first card built for this order is returned, so its
                    // lMsgTime and text fields stay from the first message seen.
                    if(vmInstance.dictOfficialInvitationCardCache.TryGetValue(info.sOrderId, out cardInfo))
                    {
                        return cardInfo;
                    }

                    cardInfo = new OfficialInvitationCardInfo();
                    cardInfo.sOrderId = info.sOrderId;
                    cardInfo.lMsgTime = lTime;
                    cardInfo.sSkillName = info.sSkillName;
                    cardInfo.sTitle = info.sServiceDesc;
                    cardInfo.sSkillIcon = info.sSkillIcon;
                    // Assigning iOrderState also recomputes bPayBtnEnable on the card (see
                    // OfficialInvitationCardInfo).
                    cardInfo.iOrderState = IMVM.Instance.GetOfficialOrderLocakState(info.sOrderId); //先从缓存获取订单状态，如果没有则默认为待接单

                    // Added inside the same lock as the lookup, so the key cannot already be
                    // present here.
                    vmInstance.dictOfficialInvitationCardCache.Add(cardInfo.sOrderId, cardInfo);
                }

                return cardInfo;
            }
            catch{}
            return null;
        }


        /// <summary>
        /// Builds display strings for cost, service count and the first master. Unlike the cached
        /// card, it returns a new object on every call. On an exception it logs and returns null,
        /// which the caller treats as no extra info.
        /// </summary>
        public static OfficialInvitationCardExtraInfo GetOfficialInvitationExtraInfo(MsgAccompanyOfficialServiceInvitation info)
        {
            try
            {
                OfficialInvitationCardExtraInfo extraInfo = new OfficialInvitationCardExtraInfo();
                extraInfo.lTotalCost = info.lCost;
                // lCost is held in hundredths: 12345 gives 123.45, and 100 gives 1.
                double temp = (double)info.lCost/100;
                extraInfo.sTotalCost = string.Format("{0}虎牙币", Math.Round(temp, 2));
                // Count and unit are joined with no separator, e.g. iNum 2 with sUnit "h" gives
                // "2h".
                extraInfo.sServiceCount = string.Format("{0}{1}", info.iNum, info.sUnit);
                // Only the first master is used, and only when the list exists, is non-empty and
                // its first entry is non-null.
                if(info.vMaster != null && info.vMaster.Count > 0 && info.vMaster[0] != null) {
                    ZENTERIX.MsgAccompanyOfficialServiceInvitationMaster master = info.vMaster[0];
                    extraInfo.sMasterNick = master.sNickName;
                    extraInfo.sMasterAvatar = master.sAvatar;   
                }
                // Derived from the nickname, so a master entry with an empty nickname counts as no
                // master.
                extraInfo.bHasMaster = !string.IsNullOrEmpty(extraInfo.sMasterNick);

                return extraInfo;
            }catch(Exception ex)
            {
                LogHelper.LogError(string.Format(" GetOfficialInvitationExtraInfo 异常：{0}", ex.Message));
            }
            return null;
        }

        /// <summary>
        /// Copies the recommended-master payload into a new card bound to lMsgId and derives its
        /// display flags. Any exception gives null, which drops the message.
        /// </summary>
        public static OfficialRcmdMasterCardInfo GetOfficialRcmdMasterInfo(MsgAccompanyOfficialServiceRcmdMaster info, long lMsgId)
        {
            try
            {
                OfficialRcmdMasterCardInfo ret = new OfficialRcmdMasterCardInfo();
                ret.lMsgId = lMsgId;
                ret.lMasterUid = info.lUid;
                ret.sSkillName = info.sSkillName;
                ret.sSkillIcon = info.sSkillIcon;
                ret.sSkillLevel = info.sSkillLevel;
                ret.iSkillId = info.iSkillId;
                ret.sMasterAvatar = info.sAvatar;
                ret.sNick = info.sNickName;
                ret.iGender = info.iGender;
                ret.iCustomerCount = info.iCustomerCount;
                // Count text is filled only for positive counts and stays empty for zero or less;
                // e.g. 5 gives the served-5-people text.
                if(ret.iCustomerCount > 0)
                {
                    ret.sCustomerCount = string.Format("服务{0}人", ret.iCustomerCount);
                }
                // The divider shows only when both skill level and a positive count are present.
                ret.bShowCustomerDivider = !string.IsNullOrEmpty(ret.sSkillLevel) && (ret.iCustomerCount > 0);
                ret.iVoiceIntroSeconds = info.iVoiceIntroSeconds;
                ret.sVoiceIntroUrl = info.sVoiceIntroUrl;
                // Audio needs both a URL and a positive duration; this always overwrites the
                // card's default of true.
                ret.bHasAudio = !string.IsNullOrEmpty(info.sVoiceIntroUrl) && (ret.iVoiceIntroSeconds > 0);
                // Always formatted, even without audio, e.g. 15 gives 15 followed by a double
                // quote.
                ret.sVoiceIntroSeconds = string.Format("{0}\"", ret.iVoiceIntroSeconds);
                // A message already recorded as selected on IMVM yields a card that cannot be
                // selected again.
                ret.bCanSelecte = !IMVM.Instance.IsOfficialRcmdMasterMsgHasSelected(lMsgId);
                // Only the first tag is used; with no tags, tag stays null and infoTag keeps its
                // default iType.
                if(info.vTag != null && info.vTag.Count > 0)
                {
                    ret.tag = info.vTag[0];
                    ret.infoTag.iType = GetRcmdMasterTagType(ret.tag.iShowType);
                }
                // True only when the mapping below gave 1, 2 or 3.
                ret.bHasTag = ret.infoTag.iType > 0;

                return ret;
            }catch{}
            return null;
        }

        /// <summary>
        /// Passes 1, 2 and 3 through and maps every other value to 0, meaning no tag: 2 gives 2,
        /// while 0 or 5 give 0.
        /// </summary>
        private static int GetRcmdMasterTagType(int iServerType)
        {
            try{
                if(iServerType > 0 && iServerType <= 3)
                {
                    return iServerType;
                }
            }catch{}
            return 0;   
        }         
    }

    /// <summary>
    /// One segment of an order-notify message. It is plain text by default, or a jump segment
    /// (eItemType kJumpText) that also carries the order info.
    /// </summary>
    public class AccompanyOrderNotifyItem
    {
        /// <summary>
        /// Defaults to empty so an unset segment has text "" rather than null.
        /// </summary>
        public string sText{get; set;} = "";
        public AccompanyOrderNotifyItemType eItemType {get;set;}
        public ACOrderInfo acOrderInfo;
        public AccompanyOrderNotifyItem()
        {
           
        }
    }
}
