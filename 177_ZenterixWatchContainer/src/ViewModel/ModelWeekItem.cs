/*
 * Holds one row of a weekly score ranking for data binding. The notifying properties raise
 * PropertyChanged through MvvmLight's Set only when a value actually changes, while iIndex and
 * lUid do not notify.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdRoomMgr;

namespace  Zenterix.WatchContainer.ViewModel
{
    class ModelWeekItem : ViewModelBase
    {
        /// <summary>
        /// A later change to iIndex or lUid is not shown by bound views, because neither raises
        /// PropertyChanged.
        /// </summary>
        public int iIndex { get; set; }
        public long lUid { get; set; }
        private string _sNickName = "";
        public string sNickName
        {
            get
            {                
                return _sNickName;
            }
            set
            {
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
        /// <summary>
        /// The score is a long, so totals above int's 2,147,483,647 still fit.
        /// </summary>
        private long _lScore = 0;
        public long lScore
        {
            get
            {
                return _lScore;
            }
            set
            {
                Set<long>("lScore", ref _lScore, value);
            }
        }

        /// <summary>
        /// The flag is meant to hold 0 or 1, but the setter stores any value.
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
