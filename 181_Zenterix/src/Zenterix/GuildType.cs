/*
 * Guild kinds numbered 0 to 2; GT_QITA is 0 and therefore the default.
 */
namespace ZENTERIX
{
    public enum GuildType
    {
        GT_QITA = 0,
        GT_PUTONG = 1,
        GT_BAIJIN = 2,
    }
}
