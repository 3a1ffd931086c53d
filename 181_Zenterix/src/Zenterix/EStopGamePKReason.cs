/*
 * Reasons a game PK stops, numbered 0 to 3; a normal stop is 0.
 */
namespace ZENTERIX
{
    public enum EStopGamePKReason
    {
        E_STOP_GAMEPK_NORMAL = 0,
        E_STOP_GAMEPK_FORCE = 1,
        E_STOP_GAMEPK_LINK_MIC_FAILED = 2,
        E_STOP_GAMEPK_OTHER = 3,
    }
}
