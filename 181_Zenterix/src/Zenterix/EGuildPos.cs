/*
 * Guild positions: EGuildPos_NONE is 0, then CDR, VC and Admin at 1 to 3.
 */
namespace ZENTERIX
{
    public enum EGuildPos
    {
        EGuildPos_NONE = 0,
        EGuildPos_CDR = 1,
        EGuildPos_VC = 2,
        EGuildPos_Admin = 3,
    }
}
