namespace Zenterix.PlayerModel
{
    /// <summary>
    /// VideoVM.iVideoDecoderMode: 0 the local play VideoControl falls back to, 1 soft decoding, 2 the standard (P2P) player.
    /// </summary>
    public enum VideoDecMode
    {
        ModeNative = 0
    }
}
