/*
 * Describes one ranked entry: rank, id, gift count, score mode, nickname, avatar, buff text, and
 * live and buff flags, all set through the base class Set helper.
 */
using BelvaTra.UILibrary.Helper;

namespace Zenterix.PropertyView.Module.WeekStar.ViewModel
{
    class StarPresentInfo : ViewModelBase
    {
        /// <summary>
        /// -1 lies outside the 1-based range, so it can mark an entry that has no rank assigned.
        /// </summary>
        private int _iRank = -1;//名次 从1开始
        private long _lPid;
        private long _lNumber;//礼物数量
        /// <summary>
        /// Only 0 and 1 have a stated meaning, and the setter accepts any other int without
        /// checking.
        /// </summary>
        private int _iRankScoreMode = 0;//排名积分模式，0为实时积分，1为最终积分
        private string _sNick = "";//昵称
        private string _sLogo = "";//头像
        private string _sBuffInfo = "";//用户buff信息
        private bool _bLiving = false;//是否正在直播

        /// <summary>
        /// 名次 从1开始
        /// </summary>
        public int iRank { get => _iRank; set => Set(ref _iRank, value); }

        public long lPid { get => _lPid; set => Set(ref _lPid, value); }

        public long lNumber { get => _lNumber; set => Set(ref _lNumber, value); }

        /// <summary>
        /// 排名积分模式，0为实时积分，1为最终积分
        /// </summary>
        public int iRankScoreMode { get => _iRankScoreMode; set => Set(ref _iRankScoreMode, value); }

        public string sNick { get => _sNick; set => Set(ref _sNick, value); }

        public string sLogo { get => _sLogo; set => Set(ref _sLogo, value); }

        /// <summary>
        /// 用户buff信息
        /// </summary>
        public string sBuffInfo { get => _sBuffInfo; set => Set(ref _sBuffInfo, value); }

        public bool bLiving { get => _bLiving; set => Set(ref _bLiving, value); }

        /// <summary>
        /// Backed by _bBuff, which is declared below and defaults to false; this flag is separate
        /// from the sBuffInfo text.
        /// </summary>
        public bool bBuff { get => _bBuff; set => Set(ref _bBuff, value); }

        private bool _bBuff;
    }
}
