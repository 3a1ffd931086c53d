/*
 * Game PK progress events: the default is 0, then two kill kinds at 1 and 2.
 */
namespace ZENTERIX {
    public enum EGamePKProgressEvent
    {
        E_GAMEPK_PROGRESS_DEFAULT = 0,
        E_GAMEPK_PROGRESS_KILL_NORMAL = 1,
        E_GAMEPK_PROGRESS_KILL_BACKHP = 2
    }
}
