/*
 * Treats an integer guild type as a bit set, tests it against EGuildType flags and returns a
 * display label for the highest matching tier.
 */
using ZENTERIX;

namespace Zenterix.LiveInfoContainer.Util
{
    internal class GuildTypeUtil
    {


        public static GuildType FromType(int guildType)
        {
            return new GuildType(guildType);
        }

        public static bool IsTargetType(int guildType, EGuildType eGuildType)
        {
            return FromType(guildType).IsTargetType(eGuildType);
        }

        public static string GetGuildTypeName(int guildType)
        {
            return FromType(guildType).ToString();
        }

        internal class GuildType
        {
            private readonly int _guildType;

            public GuildType(int guildType)
            {
                _guildType = guildType;
            }

            /// <summary>
            /// A flag matches only when all of its bits are set: a flag of 4 against type 6 gives 4
            /// &amp; 6 = 4, so true; against type 2 it gives 0, so false. A flag of value 0 always
            /// matches.
            /// </summary>
            public bool IsTargetType(EGuildType eGuildType)
            {
                int eGuildTypeInt = (int) eGuildType;
                return (eGuildTypeInt & _guildType) == (eGuildTypeInt);
            }

            public override string ToString()
            {
                // Diamond is tested first, so a type carrying both diamond and platinum bits gets
                // the diamond label; any other type gets the default label.
                if (IsTargetType(EGuildType.GT_Diamond))
                    return "钻石公会";
                if (IsTargetType(EGuildType.GT_Platinum))
                    return "白金公会";
                return "普通公会";
            }
        }
    }
}
