/*
 * Three role codes, 200, 230 and 255, ascending in declaration order; 0 is unnamed.
 */
namespace ZENTERIX {
    public enum GuildRoleType {
        GRT_MA = 200,
        GRT_VP = 230,
        GRT_OW = 255
    }
}
