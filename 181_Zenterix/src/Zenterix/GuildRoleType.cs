/*
 * Guild role values are 200, 230 and 255, with GRT_OW the largest.
 */
namespace ZENTERIX
{
    public enum GuildRoleType
    {
        GRT_MA = 200,
        GRT_VP = 230,
        GRT_OW = 255,
    }
}
