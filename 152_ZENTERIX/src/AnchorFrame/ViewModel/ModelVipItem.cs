/*
 * Row model for one VIP entry: uid, nickname, noble, guild vip, guard, badge and user levels,
 * badge id, a guild url, a flag and an item flag. Each property except lUid raises PropertyChanged
 * through Set when its value changes, so the view refreshes per field.
 */
using System;
using GalaSoft.MvvmLight;

namespace Zenterix.AnchorFrame.ViewModel
{
    class ModelVipItem: ViewModelBase
    {
        /// <summary>
        /// lUid has no change notification, so a new uid on an already bound row is not pushed to
        /// the view.
        /// </summary>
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



        private Int32 _iGuildVip;
        public Int32 iGuildVip
        {
            set
            {
                Set(() => iGuildVip, ref _iGuildVip, value);
            }
            get
            {
                return _iGuildVip;
            }
        }

        /// <summary>
        /// Unlike the nickname, this string has no initializer and stays null until set, so
        /// bindings see null rather than empty text.
        /// </summary>
        private string _sGuildUrl;
        public string sGuildUrl
        {
            set
            {
                Set(() => sGuildUrl, ref _sGuildUrl, value);
            }
            get
            {
                return _sGuildUrl;
            }
        }


        private int _iGuardLevel;
        public int iGuardLevel
        {
            set
            {
                Set(() => iGuardLevel, ref _iGuardLevel, value);
            }
            get
            {
                return _iGuardLevel;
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


        /// <summary>
        /// The badge id is a long, while the badge level beside it is a 32-bit int.
        /// </summary>
        private long _lBadgeId;
        public long lBadgeId
        {
            set
            {
                Set(() => lBadgeId, ref _lBadgeId, value);
            }
            get
            {
                return _lBadgeId;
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
        /// Holds the raw integer as given; this class assigns no meaning to its values.
        /// </summary>
        private Int32 _iVFlag;
        public Int32 iVFlag
        {
            set
            {
                Set(() => iVFlag, ref _iVFlag, value);
            }
            get
            {
                return _iVFlag;
            }
        }

        /// <summary>
        /// Starts at 0. Set compares with the stored value, so assigning 0 first raises no change
        /// notice.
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
