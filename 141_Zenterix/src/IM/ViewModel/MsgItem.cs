/*
 * Bindable view model for one chat message. It holds the ids, sender, receiver, time and data
 * type, along with three payload objects. ChatMsgTemplateSelector reads lSndrUid and iDataType
 * from it to pick a template. Every setter uses ViewModelBase.Set, which updates the field and
 * raises PropertyChanged only when the value changes.
 */
namespace Zenterix.IM.ViewModel
{
    using GalaSoft.MvvmLight;
    using ZENTERIX;
    using System.Runtime.CompilerServices;

    internal class MsgItem : ViewModelBase
    {
        private long _lMsgId;
        private long _lSndrUid;
        private long _lRcvrUid;
        /// <summary>
        /// ChatMsgTemplateSelector reads this value. 0 selects the self or others template, -1 the
        /// "view more" template, and any other value the system template.
        /// </summary>
        private int _iDataType;
        private long _lTime;
        /// <summary>
        /// The three payload objects are created up front, so reading a nested field does not hit
        /// null unless a caller assigns null.
        /// </summary>
        private MsgCommType _msgComm = new MsgCommType();
        private MsgMomNotifyType _msgMomNotify = new MsgMomNotifyType();
        private SessionNotifyType _sessionNotify = new SessionNotifyType();
        private bool _bResend;
        private bool _bShowTime;

        public long lMsgId
        {
            get
            {
                return this._lMsgId;
            }
            set
            {
                // The trailing false keeps the change local to PropertyChanged, with no messenger
                // broadcast.
                base.Set<long>("lMsgId", ref this._lMsgId, value, false);
            }
        }

        public long lSndrUid
        {
            get
            {
                return this._lSndrUid;
            }
            set
            {
                // Compared with the logged-in uid and with two fixed uids when the template is
                // chosen, so changing it after display affects only later template selection.
                base.Set<long>("lSndrUid", ref this._lSndrUid, value, false);
            }
        }

        public long lRcvrUid
        {
            get
            {
                return this._lRcvrUid;
            }
            set
            {
                base.Set<long>("lRcvrUid", ref this._lRcvrUid, value, false);
            }
        }

        public int iDataType
        {
            get
            {
                return this._iDataType;
            }
            set
            {
                base.Set<int>("iDataType", ref this._iDataType, value, false);
            }
        }

        public long lTime
        {
            get
            {
                return this._lTime;
            }
            set
            {
                base.Set<long>("lTime", ref this._lTime, value, false);
            }
        }

        public MsgCommType msgComm
        {
            get
            {
                return this._msgComm;
            }
            set
            {
                // Only replacing the whole object raises msgComm here; changes made inside the
                // existing instance do not pass through this setter.
                base.Set<MsgCommType>("msgComm", ref this._msgComm, value, false);
            }
        }

        public MsgMomNotifyType msgMomNotify
        {
            get
            {
                return this._msgMomNotify;
            }
            set
            {
                base.Set<MsgMomNotifyType>("msgMomNotify", ref this._msgMomNotify, value, false);
            }
        }

        public SessionNotifyType sessionNotify
        {
            get
            {
                return this._sessionNotify;
            }
            set
            {
                base.Set<SessionNotifyType>("sessionNotify", ref this._sessionNotify, value, false);
            }
        }

        public bool bResend
        {
            get
            {
                return this._bResend;
            }
            set
            {
                base.Set<bool>("bResend", ref this._bResend, value, false);
            }
        }

        public bool bShowTime
        {
            get
            {
                return this._bShowTime;
            }
            set
            {
                base.Set<bool>("bShowTime", ref this._bShowTime, value, false);
            }
        }
    }
}
