/*
 * Holds one row of the VIP ranking list with the user's nickname, noble, guild, guard, badge,
 * level and flag values. Every property except lUid and sLogo raises PropertyChanged under its own
 * name on each assignment, so a bound row updates when its fields are reassigned. Both sNickName
 * and the numeric fields start at empty or zero. sGuildUrl and tNobleInfo start as null, so
 * bindings must allow null there.
 */
using ZENTERIX;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using Wup;
using BelvaTra.Net;
using Zenterix.RoomInteractive.Model;

namespace Zenterix.RoomInteractive.Rank.Child
{
    public class ModelVipItem : RankListItemBase
    {
        /// <summary>
        /// Zero marks an empty row; VipView's click handler then shows nothing. No change
        /// notification is raised.
        /// </summary>
        public long lUid { get; set; } = 0;

        private string _sNickName = "";
        public string sNickName
        {
            get => _sNickName;
            set
            {
                _sNickName = value;
                RaisePropertyChanged("sNickName");
            }
        }

        private int _iNobleLevel = 0;
        public int iNobleLevel
        {
            get => _iNobleLevel;
            set
            {
                _iNobleLevel = value;
                RaisePropertyChanged("iNobleLevel");
            }
        }

        private int _iGuildVip = 0;
        public int iGuildVip
        {
            get => _iGuildVip;
            set
            {
                _iGuildVip = value;
                RaisePropertyChanged("iGuildVip");
            }
        }

        /// <summary>
        /// No initializer, so this is null until assigned, unlike sNickName.
        /// </summary>
        private string _sGuildUrl;
        public string sGuildUrl
        {
            get => _sGuildUrl;
            set
            {
                _sGuildUrl = value;
                RaisePropertyChanged("sGuildUrl");
            }
        }

        private int _iGuardLevel = 0;
        public int iGuardLevel
        {
            get => _iGuardLevel;
            set
            {
                _iGuardLevel = value;
                RaisePropertyChanged("iGuardLevel");
            }
        }

        private int _iBadgeLevel = 0;
        public int iBadgeLevel
        {
            get => _iBadgeLevel;
            set
            {
                _iBadgeLevel = value;
                RaisePropertyChanged("iBadgeLevel");
            }
        }

        private long _lBadgeId;
        public long lBadgeId
        {
            get => _lBadgeId;
            set
            {
                _lBadgeId = value;
                RaisePropertyChanged("lBadgeId");
            }
        }

        private int _iUserLevel = 0;
        public int iUserLevel
        {
            get => _iUserLevel;
            set
            {
                _iUserLevel = value;
                RaisePropertyChanged("iUserLevel");
            }
        }

        private int _iVFlag = 0;
        public int iVFlag
        {
            get => _iVFlag;
            set
            {
                _iVFlag = value;
                RaisePropertyChanged("iVFlag");
            }
        }


        private int _iSFFlag = 0;
        public int iSFFlag
        {
            get => _iSFFlag;
            set
            {
                _iSFFlag = value;
                RaisePropertyChanged("iSFFlag");
            }
        }

        /// <summary>
        /// Stays null until set; consumers must check for null before reading its fields.
        /// </summary>
        private NobleInfo _tNobleInfo = null;
        public NobleInfo tNobleInfo
        {
            get => _tNobleInfo;
            set
            {
                _tNobleInfo = value;
                RaisePropertyChanged("tNobleInfo");
            }
        }

        /// <summary>
        /// A plain auto-property, so changing it after binding does not update the view.
        /// </summary>
        public string sLogo { get; set; }
    }
}
