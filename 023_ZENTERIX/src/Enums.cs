/*
 * Enumerations for gender, guild result codes, guild positions, guild types and guild VIP status.
 * Members without an explicit value count up from 0. EGuildCode sets each value explicitly,
 * starting at -1. GuildType gives two extra names as aliases of existing members.
 */
namespace ZENTERIX
{
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;

    /// <summary>
    /// MALE is 0 and FEMALE is 1, whereas IntToGenderImage maps 1 to the male image and 0 to the
    /// female image.
    /// </summary>
    public enum EGender
    {
        MALE,
        FEMALE
    }

    public enum EGuildCode
    {
        EGuildCode_Err = -1,
        EGuildCode_Succ = 0,
        EGuildCode_Permission = 1,
        EGuildCode_UnknowUsr = 2,
        EGuildCode_VipLv = 3,
        EGuildCode_EToken = 4,
        EGuildCode_Args = 5,
        EGuildCode_ECookie = 6
    }

    public enum EGuildPos
    {
        EGuildPos_NONE,
        EGuildPos_CDR,
        EGuildPos_VC,
        EGuildPos_Admin
    }

    public enum EGuildType
    {
        EGuildType_UnKnow,
        EGuildType_Normal,
        EGuildType_Pt
    }

    public enum EGuildVip
    {
        EGuildVip_None,
        EGuildVip_Normal
    }

    public enum GuildType
    {
        GT_QITA,
        GT_PUTONG,
        GT_BAIJIN,
        /// <summary>
        /// GUILD_TYPE_NEW equals GT_PUTONG (1) and GUILD_TYPE_PLATINUM equals GT_BAIJIN (2), so
        /// each pair compares equal, and ToString on such a value returns only one of the two
        /// names.
        /// </summary>
        GUILD_TYPE_NEW = GT_PUTONG,
        GUILD_TYPE_PLATINUM = GT_BAIJIN
    }
}
