/*
 * View model item for one more-on-TV entry. lPid and iRoomId are plain auto-properties, while the
 * expiry ticks, visibility, participation, nickname, avatar and prize text are written through
 * ViewModelBase.Set with their property names.
 */
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.TVView.Model {
    public class MoreOnTVItem : ViewModelBase {

        public long lPid { get; set; }

        public int iRoomId { get; set; }
        public long _lExpireTicksTime = 0;
        private bool _bShow;
        private bool _bParticipated;


        public long lExpireTicksTime {
            set { Set("lExpireTicksTime", ref _lExpireTicksTime, value); }
            get { return _lExpireTicksTime; }
        }
        public bool bShow {
            get { return _bShow; }
            set { Set("bShow", ref _bShow, value); }
        }


        /// <summary>
        /// 昵称
        /// </summary>
        public string sNick { get => _sNick; set => Set("sNick", ref _sNick, value); }

        /// <summary>
        /// 头像
        /// </summary>
        public string sAvatarUrl { get => _sAvatarUrl; set => Set("sAvatarUrl", ref _sAvatarUrl, value); }

        /// <summary>
        /// 奖品
        /// </summary>
        public string sPrizeDesc { get => _sPrizeDesc; set => Set("sPrizeDesc", ref _sPrizeDesc, value); }

        /// <summary>
        /// 是否参与
        /// </summary>
        public bool bParticipated { get => _bParticipated; set => Set("bParticipated", ref _bParticipated, value); }
        /// <summary>
        /// The text fields start empty rather than null, so bindings that read them before any data
        /// arrives get an empty string.
        /// </summary>
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private string _sPrizeDesc = "";
    }
}
