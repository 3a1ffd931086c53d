/*
 * Row model for one weekly ranking entry with index, uid, nickname, noble and user levels, score
 * and an item flag. Properties other than iIndex and lUid notify the view through Set only when
 * their value changes.
 */
using System;
using GalaSoft.MvvmLight;

namespace Zenterix.AnchorFrame.ViewModel
{
    class ModelWeekItem : ViewModelBase
    {
        /// <summary>
        /// Auto-properties without notification: set them before the row is bound, since later
        /// changes will not reach the view.
        /// </summary>
        public int iIndex
        {
            get; set;
        }
        public Int64 lUid
        {
            get; set;
        }

        private string _sNickName = "";
        public string sNickName
        {
            set
            {
                Set(() => sNickName, ref _sNickName, value);
            }
            get
            {
                return _sNickName;
            }
        }


        private Int32 _iNobleLevel;
        public Int32 iNobleLevel
        {
            set
            {
                Set(() => iNobleLevel, ref _iNobleLevel, value);
            }
            get
            {
                return _iNobleLevel;
            }
        }


        private Int32 _iUserLevel;
        public Int32 iUserLevel
        {
            set
            {
                Set(() => iUserLevel, ref _iUserLevel, value);
            }
            get
            {
                return _iUserLevel;
            }
        }


        /// <summary>
        /// The score is 64-bit, so totals above 2,147,483,647 still fit.
        /// </summary>
        private Int64 _lScore;
        public Int64 lScore
        {
            set
            {
                Set(() => lScore, ref _lScore, value);
            }
            get
            {
                return _lScore;
            }
        }

        private Int32 _iHasItem = 0;
        public Int32 iHasItem
        {
            set
            {
                Set(() => iHasItem, ref _iHasItem, value);
            }
            get
            {
                return _iHasItem;
            }
        }
    }
}
