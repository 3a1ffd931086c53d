/*
 * Chooses the DataTemplate for each chat message from the sender and the data type. The five
 * templates are set as properties, usually from XAML. SelectTemplate reads the logged-in user's id
 * from the login proxy and compares it and the two fixed uids against the message's fields.
 */
namespace Zenterix.IM.ViewModel
{
    using ZENTERIX;
    using static Zenterix.MessageBus.NetImpl;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    internal class ChatMsgTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _othersTmp;
        private DataTemplate _selfTmp;
        private DataTemplate _officialTmp;
        private DataTemplate _viewMoreTmp;
        private DataTemplate _sysTmp;

        public DataTemplate othersTmp
        {
            get
            {
                return this._othersTmp;
            }
            set
            {
                this._othersTmp = value;
            }
        }

        public DataTemplate selfTmp
        {
            get
            {
                return this._selfTmp;
            }
            set
            {
                this._selfTmp = value;
            }
        }

        public DataTemplate viewMoreTmp
        {
            get
            {
                return this._viewMoreTmp;
            }
            set
            {
                this._viewMoreTmp = value;
            }
        }

        public DataTemplate sysTmp
        {
            get
            {
                return this._sysTmp;
            }
            set
            {
                this._sysTmp = value;
            }
        }

        public DataTemplate officialTmp
        {
            get
            {
                return this._officialTmp;
            }
            set
            {
                this._officialTmp = value;
            }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if ((item != null) && item is MsgItem)
                {
                    MsgItem msgItem = item as MsgItem;
                    // The current user's uid is filled in here, before the branches below. Only
                    // the iDataType 0 branch uses it.
                    UserId id = new UserId();
                    Impl.loginProxy.FillUserId(id);
                    // Messages from either of these two fixed sender uids get the official
                    // template, whatever their data type.
                    if ((msgItem.lSndrUid == 1749462776L) || (msgItem.lSndrUid == 1749441550L))
                    {
                        return this.officialTmp;
                    }
                    // Data type 0 is a normal chat message. It is placed on the self side only
                    // when its sender is the logged-in user.
                    if (msgItem.iDataType == 0)
                    {
                        if (id.lUid == msgItem.lSndrUid) {
                            return this.selfTmp;
                        }
                        return this.othersTmp;
                    }
                    // Data type -1 selects the "view more" template. Every other value, for
                    // example 5, gets the system template.
                    if (-1 == msgItem.iDataType) {
                        return this.viewMoreTmp;
                    }
                    return this.sysTmp;
                }
            }
            catch (Exception)
            {
            }
            // Reached for null or non-MsgItem items, and after any exception in the branches
            // above.
            return base.SelectTemplate(item, container);
        }
    }
}
