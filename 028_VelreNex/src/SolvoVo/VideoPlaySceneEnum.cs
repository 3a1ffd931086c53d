/*
 * Video play scene codes; None is 0, and 1006 is unassigned.
 */
namespace VelreNex.SolvoVo
{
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
