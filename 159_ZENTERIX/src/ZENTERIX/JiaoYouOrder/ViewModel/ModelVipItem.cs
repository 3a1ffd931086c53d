/*
 * Bindable view-model row holding one user's display data: a nickname plus level, badge and flag
 * values. Each of these raises a change notification through MvvmLight's Set when it is assigned a
 * different value.
 */
using GalaSoft.MvvmLight;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    class ModelVipItem : ViewModelBase
    {
        /// <summary>
        /// A plain auto-property with no notification, so a binding to lUid will not refresh if
        /// lUid changes after the view reads it.
        /// </summary>
        public long lUid { get; set; }
        private string _sNickName = "";
        public string sNickName { get { return _sNickName; } set { Set(ref _sNickName, value); } }
        private int _iNobleLevel = 0;
        public int iNobleLevel { get { return _iNobleLevel; } set { Set(ref _iNobleLevel, value); } }
        private int _iGuildVip = 0;
        public int iGuildVip { get { return _iGuildVip; } set { Set(ref _iGuildVip, value); } }
        /// <summary>
        /// Has no initializer, so sGuildUrl is null until it is assigned, unlike sNickName, which
        /// starts as an empty string.
        /// </summary>
        private string _sGuildUrl;
        public string sGuildUrl { get { return _sGuildUrl; } set { Set(ref _sGuildUrl, value); } }
        private int _iGuardLevel = 0;
        public int iGuardLevel { get { return _iGuardLevel; } set { Set(ref _iGuardLevel, value); } }
        private int _iBadgeLevel = 0;
        public int iBadgeLevel { get { return _iBadgeLevel; } set { Set(ref _iBadgeLevel, value); } }
        private long _lBadgeId = 0;
        public long lBadgeId { get { return _lBadgeId; } set { Set(ref _lBadgeId, value); } }
        private int _iUserLevel = 0;
        public int iUserLevel { get { return _iUserLevel; } set { Set(ref _iUserLevel, value); } }
        private int _iVFlag = 0;
        public int iVFlag { get { return _iVFlag; } set { Set(ref _iVFlag, value); } }
        private int _iHasItem = 0;
        public int iHasItem { get { return _iHasItem; } set { Set(ref _iHasItem, value); } }
    }
}
