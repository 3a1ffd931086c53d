/*
 * Chooses how a chat message is drawn, testing in a fixed order. Two fixed sender uids always get
 * officialTmp, whatever the data type. iDataType 0 is split into self or others by comparing the
 * sender with the logged-in uid from IMService. iDataType 4 is routed by eAccompanyNotifyType. -1
 * is the view-more row, and every other MsgItem gets sysTmp. Input that is not a MsgItem, and any
 * exception, falls back to the base selector, which returns null.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZENROLIX.Model
{
    class ChatMsgTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _othersTmp;
        private DataTemplate _selfTmp;
        private DataTemplate _viewMoreTmp;
        private DataTemplate _sysTmp;
        private DataTemplate _officialTmp;
        private DataTemplate _jiaoyouOrderNotifyTmp;


        public DataTemplate othersTmp { get => _othersTmp; set => _othersTmp = value; }
        public DataTemplate selfTmp { get => _selfTmp; set => _selfTmp = value; }

        public DataTemplate viewMoreTmp { get => _viewMoreTmp; set => _viewMoreTmp = value; }

        public DataTemplate sysTmp { get => _sysTmp; set => _sysTmp = value; }
        public DataTemplate officialTmp { get => _officialTmp; set => _officialTmp = value; }
        public DataTemplate jiaoYouOrderNotifyTmp { get => _jiaoyouOrderNotifyTmp; set => _jiaoyouOrderNotifyTmp = value; }

        public DataTemplate peiwanOfficialInvitationTmpSelf { get; set; }
        public DataTemplate peiwanOfficialInvitationTmpOther { get; set; }

        public DataTemplate peiwanOfficialRcmdMasterTmp { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if(item != null && item is MsgItem)
                {
                    MsgItem msgItem = item as MsgItem;
                    // Read on every call, so the self/others split follows whichever account is
                    // logged in when the list is rendered.
                    ZENTERIX.UserId userId = IMService.Instance.userId;
                    // Checked before iDataType, so messages from these senders never reach the
                    // self/others or notify-card branches.
                    if(msgItem.lSndrUid == 1749462776 || msgItem.lSndrUid == 1749441550)
                    {
                        return officialTmp;
                    }
                    if (msgItem.iDataType == 0)
                    {
                        if (userId.lUid == msgItem.lSndrUid)
                        {
                            return selfTmp;
                        }
                        return othersTmp;
                    }
                    else if (msgItem.iDataType == 4
                        && msgItem.eAccompanyNotifyType == AccompanyNotifyMsgType.kOrderNotify)
                    {
                        return jiaoYouOrderNotifyTmp;
                    }
                    else if (msgItem.iDataType == 4
                        && msgItem.eAccompanyNotifyType == AccompanyNotifyMsgType.kOfficialInvitationCard)
                    {
                        if (userId.lUid == msgItem.lSndrUid)
                        {
                            return peiwanOfficialInvitationTmpSelf;
                        }
                        return peiwanOfficialInvitationTmpOther;
                    }
                    else if (msgItem.iDataType == 4
                        && msgItem.eAccompanyNotifyType == AccompanyNotifyMsgType.kOfficialRcmdMasterCard)
                    {
                        return peiwanOfficialRcmdMasterTmp;
                    }
                    else if (-1 == msgItem.iDataType)
                    {
                        return viewMoreTmp;
                    }
                    // This also catches iDataType 4 with an eAccompanyNotifyType not tested above;
                    // for example, any other notify type ends here with sysTmp.
                    return sysTmp;
                }
            }
            catch (System.Exception) {}
            return base.SelectTemplate(item, container);
        }
    }
}
