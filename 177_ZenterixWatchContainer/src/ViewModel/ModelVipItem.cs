/*
 * Holds one row of a VIP list for data binding, with one notifying property per displayed
 * attribute. Each setter hands the new value to MvvmLight's Set, which assigns it and raises
 * PropertyChanged only when it differs from the current one. lUid is a plain auto-property without
 * notification.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdRoomMgr;


namespace  Zenterix.WatchContainer.ViewModel
{
    class ModelVipItem : ViewModelBase
    {
        /// <summary>
        /// Identifies the row's user; changing it after binding does not refresh the view.
        /// </summary>
        public long lUid { get; set; }
        private string _sNickName = "";     // ListItem的昵称显示的时候，用的是sNickName，其实是名称0
        public string sNickName
        {
            get
            {                
                return _sNickName;
            }
            set
            {
                // Set compares the old and new values with the default equality comparer, so
                // assigning the same nickname twice raises no event.
                Set<string>("sNickName", ref _sNickName, value);
            }
        }
        
        // ListItem的贵族等级显示的时候用的是iNobleLevel，其实是名称5
        private int _iNobleLevel = 0; 
        public int iNobleLevel
        {
            get
            {
                return _iNobleLevel;
            }
            set
            {
                Set<int>("iNobleLevel", ref _iNobleLevel, value);
            }
        }

        // ListItem的公会软妹币图标显示的时候用的是iGuildVip，其实是名称8
        private int _iGuildVip = 0; 
        public int iGuildVip
        {
            get
            {
                return _iGuildVip;
            }
            set
            {
                Set<int>("iGuildVip", ref _iGuildVip, value);
            }
        }
        
        // ListItem的公会DataTemplate显示的时候用的是sGuildUrl，其实是名称19
        private string _sGuildUrl;     
        /// <summary>
        /// Unlike the other fields, _sGuildUrl has no initializer, so this property reads null
        /// until it is first set, and bindings must allow for that.
        /// </summary>
        public string sGuildUrl
        {
            get
            {                
                return _sGuildUrl;
            }
            set
            {
                Set<string>("sGuildUrl", ref _sGuildUrl, value);
            }
        }

        // ListItem的守护等级显示的时候用的是iGuardLevel，其实是名称23
        private int _iGuardLevel = 0; 
        public int iGuardLevel
        {
            get
            {
                return _iGuardLevel;
            }
            set
            {
                Set<int>("iGuardLevel", ref _iGuardLevel, value);
            }
        }

        // ListItem的徽章等级显示的时候用的是iBadgeLevel，其实是名称22
        private int _iBadgeLevel = 0;
        public int iBadgeLevel
        {
            get
            {
                return _iBadgeLevel;
            }
            set
            {
                Set<int>("iBadgeLevel", ref _iBadgeLevel, value);
            }
        }

        // ListItem的徽章名称显示的时候用的是lBadgeId，其实是名称21
        private long _lBadgeId = 0; 
        /// <summary>
        /// Stored as a long id rather than as text; any lookup from id to badge name happens
        /// outside this class.
        /// </summary>
        public long lBadgeId
        {
            get
            {
                return _lBadgeId;
            }
            set
            {
                Set<long>("lBadgeId", ref _lBadgeId, value);
            }
        }

        // ListItem的用户等级显示的时候用的是iUserLevel，其实是名称9
        private int _iUserLevel = 0; 
        public int iUserLevel
        {
            get
            {
                return _iUserLevel;
            }
            set
            {
                Set<int>("iUserLevel", ref _iUserLevel, value);
            }
        }

        // ListItem的认证等级显示的时候用的是iVFlag，其实是名称10
        // subscriptIonId认证等级
        private int _iVFlag = 0; 
        /// <summary>
        /// Like the other levels here, this stays 0 until the list data sets it.
        /// </summary>
        public int iVFlag
        {
            get
            {
                return _iVFlag;
            }
            set
            {
                Set<int>("iVFlag", ref _iVFlag, value);
            }
        }

        /// <summary>
        /// The flag is meant to hold 0 or 1 per its summary, but the setter does not enforce that
        /// range, so any int is stored and notified.
        /// </summary>
        private int _iHasItem = 0;
        /// <summary>
        /// 是否有影响本周星光值排名积分的物品被领取/升级过 0没有 1有
        /// </summary>
        public int iHasItem
        {
            get
            {
                return _iHasItem;
            }
            set
            {
                Set<int>("iHasItem", ref _iHasItem, value);
            }
        }
    }
}
