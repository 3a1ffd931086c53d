/*
 * Holds one row of a fan rank list for data binding. Each property except iIndex and lUid raises a
 * change notification through ViewModelBase.Set, and only when the value actually changes. FansVM
 * keeps 50 of these per list and overwrites their properties in place on each reply.
 */
using ZENTERIX;
using GalaSoft.MvvmLight;

namespace Zenterix.RoomRankView.ViewModel
{
    class ModelFansItem : ViewModelBase
    {
        /// <summary>
        /// One-based position, set once when FansVM builds the rows; as a plain auto-property it
        /// raises no change notification.
        /// </summary>
        public int iIndex { get; set; }
        /// <summary>
        /// Also a plain auto-property: FansVM writes and zeroes it without notifying bound views.
        /// </summary>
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
                Set("sNickName", ref _sNickName, value);
            }
        }

        /// <summary>
        ///贵族等级
        /// </summary>
        private int _iNobleLevel;
        /// <summary>
        /// 贵族等级
        /// </summary>
        public int iNobleLevel
        {
            get
            {
                return _iNobleLevel;
            }
            set
            {
                Set("iNobleLevel", ref _iNobleLevel, value);
            }
        }
        private int _iBadgeLevel = 0;
        public int iBadgeLevel
        {
            get { return _iBadgeLevel; }
            set
            {
                Set("iBadgeLevel", ref _iBadgeLevel, value);
            }
        }

       


        private int _iUserLevel;
        /// <summary>
        /// 用户等级
        /// </summary>
        public int iUserLevel
        {
            get { return _iUserLevel; }
            set
            {
                Set("iUserLevel", ref _iUserLevel, value); ;
            }
        }

        /// <summary>
        /// 粉丝榜分数
        /// </summary>
        private long _lFansScore = 0;

        /// <summary>
        /// 粉丝榜分数
        /// </summary>
        public long lFansScore
        {
            get { return _lFansScore; }
            set
            {
                Set("lFansScore", ref _lFansScore, value);
            }
        }

        /// <summary>
        /// 粉丝团名称
        /// </summary>
        private string _sBadgeName = "";
        /// <summary>
        /// 粉丝团名称
        /// </summary>
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                Set("sBadgeName", ref _sBadgeName, value);
            }
        }

       /// <summary>
       /// 0：空 ，1数据
       /// </summary>
        private int _iHasItem;

        /// <summary>
        /// 0：空 ，1数据
        /// </summary>
        public int iHasItem
        {
            // FansVM sets 1 for filled slots and 0 for slots past the reply's item count; setting
            // 0 leaves the row's other fields as they were.
            get
            {
                return _iHasItem;
            }
            set
            {
                Set("iHasItem", ref _iHasItem, value);
            }
        }


        private NobleLevelInfo _tNobleLevel;
        /// <summary>
        /// FansVM copies the reply's object here unchanged and sets iNobleLevel to 0 when this is
        /// null.
        /// </summary>
        public NobleLevelInfo tNobleLevel { 
            get
            {
                return _tNobleLevel;
            }
            set
            {
                Set("tNobleLevel", ref _tNobleLevel, value);
            }
        }

    }
}
