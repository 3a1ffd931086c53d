/*
 * Pairs a champion's gift details with a StarPresentInfo ranking entry; both are created at
 * construction, so readers get non-null objects before any assignment.
 */
using BelvaTra.UILibrary.Helper;

namespace Zenterix.PropertyView.Module.WeekStar.ViewModel
{
    class ChampionInfo : ViewModelBase
    {
        private GiftInfo _giftInfo = new GiftInfo();//冠军道具礼物信息
        private StarPresentInfo _presentInfo = new StarPresentInfo();//人数信息

        public GiftInfo giftInfo { get => _giftInfo; set => Set(ref _giftInfo, value); }
        public StarPresentInfo presentInfo { get => _presentInfo; set => Set(ref _presentInfo, value); }
    }
}
