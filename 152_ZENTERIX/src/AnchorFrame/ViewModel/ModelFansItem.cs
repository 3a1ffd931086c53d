/*
 * Row model for one fan entry: index, uid, nickname, noble, badge and user levels, fan score,
 * badge name and an item flag. Most setters go through Set, which raises PropertyChanged only when
 * the value actually changes.
 */
using System;
using GalaSoft.MvvmLight;

namespace Zenterix.AnchorFrame.ViewModel
{
    class ModelFansItem : ViewModelBase
    {
        /// <summary>
        /// iIndex and lUid are plain auto-properties with no change notification, so changing them
        /// after the row is bound does not refresh the view.
        /// </summary>
        public int iIndex
        {
            get; set;
        }
        public Int64 lUid
        {
            get; set;
        }

        /// <summary>
        /// Strings start empty rather than null, so bindings show blank text before data arrives.
        /// </summary>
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



        private Int32 _iBadgeLevel;
        public Int32 iBadgeLevel
        {
            set
            {
                Set(() => iBadgeLevel, ref _iBadgeLevel, value);
            }
            get
            {
                return _iBadgeLevel;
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
        /// The fan score is 64-bit, while the levels are 32-bit.
        /// </summary>
        private Int64 _lFansScore;
        public Int64 lFansScore
        {
            set
            {
                Set(() => lFansScore, ref _lFansScore, value);
            }
            get
            {
                return _lFansScore;
            }
        }

        private string _sBadgeName = "";
        public string sBadgeName
        {
            set
            {
                Set(() => sBadgeName, ref _sBadgeName, value);
            }
            get
            {
                return _sBadgeName;
            }
        }

        /// <summary>
        /// Starts at 0, the same as the type default, so the explicit initializer changes nothing.
        /// </summary>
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
