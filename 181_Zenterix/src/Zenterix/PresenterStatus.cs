/*
 * Presenter states numbered 0 to 4; E_XKSHOW_OK is 0, and the others are connecting or invalid
 * states.
 */
namespace ZENTERIX
{
    public enum PresenterStatus
    {
        E_XKSHOW_OK = 0,
        E_CONNECTING = 1,
        E_NOT_ONLINE = 2,
        E_INVALID_PRESENTER = 3,
        E_INVALID_STATUS = 4
    }
}
