/*
 * Holds a reward description and a jump URL as two string properties that start empty rather than
 * null and are set through the base class Set helper.
 */
using BelvaTra.UILibrary.Helper;

namespace Zenterix.PropertyView.Module.WeekStar.ViewModel
{
    class SpecialReward: ViewModelBase
    {
        private string _sRewardInfo = "";//奖励信息
        private string _sJumpUrl = "";//跳转url地址
        public string sRewardInfo { get => _sRewardInfo; set => Set(ref _sRewardInfo, value); }

        /// <summary>
        /// 跳转url地址
        /// </summary>
        public string sJumpUrl { get => _sJumpUrl; set => Set(ref _sJumpUrl, value); }
    }
}
