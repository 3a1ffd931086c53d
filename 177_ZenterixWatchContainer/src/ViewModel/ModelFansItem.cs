/*
 * Holds one row of a fans ranking list for data binding. Each setter goes through MvvmLight's Set,
 * which stores the value and raises PropertyChanged only when it differs from the current one, so
 * repeated identical updates cause no refresh. iIndex and lUid are plain auto-properties that
 * raise no notification, so changing them after binding does not update the view.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using Zenterix.PlayerModel;
using Zenterix.MessageBus.CmdRoomMgr;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.MessageBus.Login;

namespace  Zenterix.WatchContainer.ViewModel
{
    class ModelFansItem : ViewModelBase
    {
        public int iIndex { get; set; }
        public long lUid { get; set; }
        /// <summary>
        /// Starts as an empty string, so a binding never receives null before the first update;
        /// sBadgeName follows the same rule.
        /// </summary>
        private string _sNickName = "";
        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                // The string passed to Set must match the property name exactly; otherwise the
                // notification goes out under the wrong name and the bound view does not update.
                Set<string>("sNickName", ref _sNickName, value);
            }
        }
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
        private long _lFansScore = 0;
        public long lFansScore
        {
            get
            {
                return _lFansScore;
            }
            set
            {
                Set<long>("lFansScore", ref _lFansScore, value);
            }
        }

        private string _sBadgeName = "";
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                Set<string>("sBadgeName", ref _sBadgeName, value);
            }
        }
        
        /// <summary>
        /// Holds 0 or 1 as an int, but the setter does not enforce that range, so any int is stored
        /// and notified.
        /// </summary>
        private int _iHasItem = 0;
        /// <summary>
        /// 是否有影响粉丝排名积分的物品被领取/升级过 0没有 1有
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
