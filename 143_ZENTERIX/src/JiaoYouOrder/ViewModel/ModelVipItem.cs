/*
 * Bindable item holding a long id, a nickname string, a URL string and a set of integer levels and
 * flags. Every property except lUid goes through MvvmLight's Set, so a bound view refreshes when a
 * value actually changes.
 */
using GalaSoft.MvvmLight;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    class ModelVipItem : ViewModelBase
    {
        /// <summary>
        /// Auto-property with no change notification, so bindings do not see later reassignments.
        /// </summary>
        public long lUid{get; set;}
        private string _sNickName = "";
        public string sNickName
        {
            get{ return _sNickName; }
            // Set compares with the current value, then assigns and raises PropertyChanged only
            // when they differ. The string passed must equal the property name exactly, or
            // bindings will not refresh.
            set{ Set("sNickName", ref _sNickName, value); }
        }

        private int _iNobleLevel = 0;
        public int iNobleLevel
        {
            get{ return _iNobleLevel; }
            set{ Set("iNobleLevel", ref _iNobleLevel, value); }
        }

        private int _iGuildVip = 0;
        public int iGuildVip
        {
            get{ return _iGuildVip; }
            set{ Set("iGuildVip", ref _iGuildVip, value); }
        }

        /// <summary>
        /// Unlike _sNickName, this starts as null rather than an empty string.
        /// </summary>
        private string _sGuildUrl;
        public string sGuildUrl
        {
            get{ return _sGuildUrl; }
            set{ Set("sGuildUrl", ref _sGuildUrl, value); }
        }

        private int _iGuardLevel = 0;
        public int iGuardLevel
        {
            get{ return _iGuardLevel; }
            set{ Set("iGuardLevel", ref _iGuardLevel, value); }
        }

        private int _iBadgeLevel = 0;
        public int iBadgeLevel
        {
            get{ return _iBadgeLevel; }
            set{ Set("iBadgeLevel", ref _iBadgeLevel, value); }
        }

        private long _lBadgeId = 0;
        public long lBadgeId
        {
            get{ return _lBadgeId; }
            set{ Set("lBadgeId", ref _lBadgeId, value); }
        }

        private int _iUserLevel = 0;
        public int iUserLevel
        {
            get{ return _iUserLevel; }
            set{ Set("iUserLevel", ref _iUserLevel, value); }
        }

        private int _iVFlag = 0;
        public int iVFlag
        {
            get{ return _iVFlag; }
            set{ Set("iVFlag", ref _iVFlag, value); }
        }

        private int _iHasItem = 0;
        public int iHasItem
        {
            get{ return _iHasItem; }
            set{ Set("iHasItem", ref _iHasItem, value); }
        }
    }
}
