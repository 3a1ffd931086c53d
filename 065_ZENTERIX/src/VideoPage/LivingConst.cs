using Zenterix.VideoPage.Module.VodPlayer.ViewModel;

namespace Zenterix.VideoPage
{
    /// <summary>
    /// The pay-room limit names PayViewRoomView reads; they stand nowhere else, so they are written
    /// over the view model's own EPayVideoLimitType (the value is a guess: "not charged" is no limit).
    /// </summary>
    public static class LivingConst
    {
        public static class EPayRoomLimitType
        {
            public const VodPlayerVM.EPayVideoLimitType TYPE_NOT_CHARGED = VodPlayerVM.EPayVideoLimitType.kPayVideoNoLimit;
        }
    }
}
