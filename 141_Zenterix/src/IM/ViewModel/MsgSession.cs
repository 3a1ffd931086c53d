/*
 * Bindable view model for one conversation in the session list. It carries the title, icon, recent
 * message text and time, the unread count, type and switch values, and the messages themselves as
 * an ObservableCollection of MsgItem. Every property except lId raises PropertyChanged through
 * ViewModelBase.Set when its value changes. The collection also raises its own change events when
 * items are added or removed, separately from this class. Code that shows the list can therefore
 * rebind individual fields without rebuilding the session.
 */
namespace Zenterix.IM.ViewModel
{
    using GalaSoft.MvvmLight;
    using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;
    using System.Windows;

    internal class MsgSession : ViewModelBase
    {
        private string _sTitle = "";
        private string _sIcon = "";
        /// <summary>
        /// Starts at zero. Nothing in this class ties this count to visiNewMsg, so callers must
        /// update both.
        /// </summary>
        private int _iNewMsgCount;
        private string _sRecentMsg = "";
        private long _lRecentMsgTime;
        private int _iMsgShow;
        private int _iSessionType;
        private int _iNotifySwitch;
        private bool _bResend;
        private bool _bChecked;
        private long _lLatestMsgId;
        private int _iRelation;
        /// <summary>
        /// Starts true, so a new session counts as having older messages to fetch until a caller
        /// clears it.
        /// </summary>
        private bool _bHasMore = true;
        /// <summary>
        /// Hidden by default; a caller must set it to Visible for the new-message marker to appear.
        /// </summary>
        private Visibility _visiNewMsg = Visibility.Collapsed;
        /// <summary>
        /// Created empty for each session, so vMsgItem is never null unless a caller assigns null.
        /// </summary>
        private ObservableCollection<MsgItem> _vMsgItem = new ObservableCollection<MsgItem>();

        /// <summary>
        /// Plain auto-property with no change notification, so a binding to lId does not refresh
        /// when it is reassigned.
        /// </summary>
        public long lId { get; set; }

        public bool bChecked
        {
            get
            {
                return 
                    this._bChecked;
            }
            set
            {
                // Set writes the field and notifies only when the value differs; assigning true to
                // an already checked session raises nothing. The false argument skips the
                // messenger broadcast.
                base.Set<bool>("bChecked", ref this._bChecked, value, false);
            }
        }

        public bool bHasMore
        {
            get
            {
                return 
                    this._bHasMore;
            }
            set
            {
                base.Set<bool>("bHasMore", ref this._bHasMore, value, false);
            }
        }

        public bool bResend
        {
            get
            {
                return 
                    this._bResend;
            }
            set
            {
                base.Set<bool>("bResend", ref this._bResend, value, false);
            }
        }

        public int iMsgShow
        {
            get
            {
                return 
                    this._iMsgShow;
            }
            set
            {
                base.Set<int>("iMsgShow", ref this._iMsgShow, value, false);
            }
        }

        public int iNewMsgCount
        {
            get
            {
                return 
                    this._iNewMsgCount;
            }
            set
            {
                // Assigning the same count again, for example 3 after 3, raises no
                // PropertyChanged, so bound badges update only on real changes.
                base.Set<int>("iNewMsgCount", ref this._iNewMsgCount, value, false);
            }
        }

        public int iNotifySwitch
        {
            get
            {
                return 
                    this._iNotifySwitch;
            }
            set
            {
                base.Set<int>("iNotifySwitch", ref this._iNotifySwitch, value, false);
            }
        }

        public int iRelation
        {
            get
            {
                return 
                    this._iRelation;
            }
            set
            {
                base.Set<int>("iRelation", ref this._iRelation, value, false);
            }
        }

        public int iSessionType
        {
            get
            {
                return 
                    this._iSessionType;
            }
            set
            {
                base.Set<int>("iSessionType", ref this._iSessionType, value, false);
            }
        }

        public long lLatestMsgId
        {
            get
            {
                return 
                    this._lLatestMsgId;
            }
            set
            {
                base.Set<long>("lLatestMsgId", ref this._lLatestMsgId, value, false);
            }
        }

        public long lRecentMsgTime
        {
            get
            {
                return 
                    this._lRecentMsgTime;
            }
            set
            {
                base.Set<long>("lRecentMsgTime", ref this._lRecentMsgTime, value, false);
            }
        }

        public string sIcon
        {
            get
            {
                return 
                    this._sIcon;
            }
            set
            {
                base.Set<string>("sIcon", ref this._sIcon, value, false);
            }
        }

        public string sRecentMsg
        {
            get
            {
                return 
                    this._sRecentMsg;
            }
            set
            {
                base.Set<string>("sRecentMsg", ref this._sRecentMsg, value, false);
            }
        }

        public string sTitle
        {
            get
            {
                return 
                    this._sTitle;
            }
            set
            {
                base.Set<string>("sTitle", ref this._sTitle, value, false);
            }
        }

        public Visibility visiNewMsg
        {
            get
            {
                return 
                    this._visiNewMsg;
            }
            set
            {
                // Visibility is an enum, so Set compares by value and Visible to Visible raises no
                // notification.
                base.Set<Visibility>("visiNewMsg", ref this._visiNewMsg, value, false);
            }
        }

        public ObservableCollection<MsgItem> vMsgItem
        {
            get
            {
                return 
                    this._vMsgItem;
            }
            set
            {
                // Replacing the collection raises vMsgItem, and bindings then switch to the new
                // instance. Handlers attached to the old collection's CollectionChanged stay on
                // the old instance.
                base.Set<ObservableCollection<MsgItem>>("vMsgItem", ref this._vMsgItem, value, false);
            }
        }
    }
}
