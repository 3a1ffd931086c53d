/*
 * Chooses the chat-row template for each MsgItem from its sender and data type, in a fixed
 * priority order. Messages from two hard-coded sender ids are checked first and get officialTmp.
 * Type 0 goes to selfTmp or othersTmp by comparing the sender with the current user's uid. Type 4
 * with the order-notify subtype gets jiaoYouOrderNotifyTmp, type -1 gets viewMoreTmp, and anything
 * else gets sysTmp. The six templates are plain settable properties, and one that was never set is
 * returned as null.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.IMEx.Model
{
    class ChatMsgTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _othersTmp;
        private DataTemplate _selfTmp;
        private DataTemplate _viewMoreTmp;
        private DataTemplate _sysTmp;
        private DataTemplate _officialTmp;
        private DataTemplate _jiaoyouOrderNotifyTmp;

        public DataTemplate othersTmp
        {
            get { return _othersTmp; }
            set { _othersTmp = value; }
        }
        public DataTemplate selfTmp
        {
            get { return _selfTmp; }
            set { _selfTmp = value; }
        }
        public DataTemplate viewMoreTmp
        {
            get { return _viewMoreTmp; }
            set { _viewMoreTmp = value; }
        }
        public DataTemplate sysTmp
        {
            get { return _sysTmp; }
            set { _sysTmp = value; }
        }
        public DataTemplate officialTmp
        {
            get { return _officialTmp; }
            set { _officialTmp = value; }
        }

        public DataTemplate jiaoYouOrderNotifyTmp
        {
            get { return _jiaoyouOrderNotifyTmp; }
            set { _jiaoyouOrderNotifyTmp = value; }
        }


        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item != null && item is MsgItem)
                {
                    MsgItem msgItem = item as MsgItem;
                    // Fetched on every call, but only read in the type-0 branch.
                    ZENTERIX.UserId userID = BelvaTra.FXService.Instance.UserId(false);


                    // Checked before the data type, so these two senders get officialTmp even for
                    // type-0 or type-4 messages.
                    if (msgItem.lSndrUid == 1749462776 || msgItem.lSndrUid == 1749441550)  //客服消息模板
                    {
                        return officialTmp;
                    }

                    if (msgItem.iDataType == 0)
                    {
                        //开黑消息
                        if (userID.lUid == msgItem.lSndrUid)
                        {
                            return selfTmp;
                        }
                        else
                        {
                            return othersTmp;
                        }
                    }
                    else if (msgItem.iDataType == 4 && msgItem.eAccompanyNotifyType == AccompanyNotifyMsgType.kOrderNotify)
                    {
                        // Type 4 also needs the kOrderNotify subtype; other type-4 messages fall
                        // through to sysTmp.
                        return jiaoYouOrderNotifyTmp;
                    }
                    else if (-1 == msgItem.iDataType)
                    {
                        return viewMoreTmp;
                    }                    
                    else
                    {
                        return sysTmp;
                    }

                }
                              

            }catch(Exception e)
            {

            }

            
            // Reached for null or non-MsgItem data, or when the lookup throws, because the
            // exception is swallowed.
            return base.SelectTemplate(item, container);
        }
    }
}
