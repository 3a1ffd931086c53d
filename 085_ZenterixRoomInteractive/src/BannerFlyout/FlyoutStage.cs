namespace Zenterix.RoomInteractive.BannerFlyout
{
    /// <summary>
    /// The stages of a banner's flight by frame index (BannerFlyoutCtrl.GetFrameStage); numbered in
    /// their order, as the code gives no values.
    /// </summary>
    public enum FlyoutStage
    {
        Stage_Enter,
        Stage_Stay,
        Stage_Leave,
        Stage_End
    }
}
