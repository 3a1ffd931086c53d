/*
 * Mic actions: 1 to 4 form one block, and 11 to 15 form a second block starting at OPT_TAKE_OFF.
 */
namespace ZENTERIX
{
    public enum MGGUMicroAction
    {
        OPT_UP = 1,
        OPT_DOWN = 2,
        OPT_CLOSE_MICRO = 3,
        OPT_OPEN_MICRO = 4,
        OPT_TAKE_OFF = 11,
        OPT_FORBID = 12,
        OPT_RELIEVE_FORBID = 13,
        OPT_SHUT_UP = 14,
        OPT_STOP_SHUT_UP = 15,
    }
}
