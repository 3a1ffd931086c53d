/*
 * Video play scenes; None is 0, the rest explicit codes 1002 to 1007, skipping 1006.
 */
namespace VelreNex.SolvoVo {
    public enum VideoPlaySceneEnum
    {
        None = 0,
        VideoList = 1002,
        VideoHomePage = 1003,
        VideoSearch = 1004,
        VideoHistory = 1005,
        TelmeToDefault = 1007,
    }
}
