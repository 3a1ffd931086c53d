/*
 * Game PK ready actions: cancel is 1 and ready is 2; 0 has no name.
 */
namespace ZENTERIX
{
    public enum EReadyGamePKType
    {
        E_CANCEL_READY_GAME_PK = 1,
        E_READY_GAME_PK = 2,
    }
}
