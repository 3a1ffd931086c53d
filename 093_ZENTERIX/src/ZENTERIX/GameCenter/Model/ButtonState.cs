namespace Zenterix.GameCenter.Model
{
    // Keys of GameButtonInfo.BtnTextInfo, the captions a caller may set per state: the same numbers
    // as ShareGameCenterMsg.BtnTextState, which 002's button reads for the same states.
    public enum ButtonState
    {
        DefaultBtnText = 0,
        DownloadingBtnText = 1,
        DownloadedBtnText = 2,
        PausedBtnText = 3,
        InstallingBtnText = 4,
        RunningBtnText = 5,
        LaunchingBtnText = 6,
        UninstallingBtnText = 7,
        NeedUpdateBtnText = 8,
        ReserveBtnText = 9,
        ReservedBtnText = 10,
        OfficialBtnText = 11
    }
}
