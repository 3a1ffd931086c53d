/*
 * Treats an integer guild type as a bit mask of EGuildType flags. It wraps the mask in GuildType
 * to test flags or to choose a display name, and the static helpers create a fresh wrapper on
 * every call.
 */
namespace Zenterix.WatchPageEx.Association.Util
{ 
    internal class GuildTypeUtil
    {
        internal class GuildType
        {
            private readonly int _guildType;
            public GuildType(int guildType)
            {
                _guildType = guildType;
            }

            public bool IsTargetType(EGuildType eGuildType)
            {
                var iGuildType = (int)eGuildType;
                // True only when every bit of the flag is set in the mask. For a flag of 4, mask 6
                // gives 6 & 4 = 4, which is true; mask 3 gives 0, which is false. A flag of 0
                // always matches.
                return (iGuildType & _guildType)==iGuildType;
            }
            public override string ToString()
            {
                // Jewel is checked before Pt, so a mask holding both flags gets the first name.
                if (IsTargetType(EGuildType.EGuildType_Jewel))
                {
                    return "钻石公会";
                }
                else if (IsTargetType(EGuildType.EGuildType_Pt))
                {
                    return "白金公会";
                }
                else
                {
                    return "普通公会";
                }
            }
        }
        public static GuildType FromType(int guildType)
        {
            return new GuildType(guildType);
        }

        public static bool IsTargetType(int guildType,EGuildType eGuildType)
        {
             return FromType(guildType).IsTargetType(eGuildType);
        }
        public static string GetGuildTypeName(int guildType)
        {
            return FromType(guildType).ToString();
        }
    }
}
