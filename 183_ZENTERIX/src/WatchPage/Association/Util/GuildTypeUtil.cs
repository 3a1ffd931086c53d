/*
 * Treats a guild type int as a set of bit flags, wrapped in GuildType for testing and naming.
 */
using Zenterix.WatchPage.ViewModel;

namespace Zenterix.WatchPage.Association.Util
{
    class GuildTypeUtil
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

            public bool IsTargetType(EGuildType eGuildType)
            {
                var targetType = (int)eGuildType;
                // True only when every bit of the target is set, so extra bits do not matter, and
                // a target of 0 always matches. Example: target 0b100 against value 0b110 gives
                // true.
                return (targetType & _guildType) == targetType;
            }

            /// <summary>
            /// Jewel is tested first, so a value carrying both the jewel and Pt bits gets the
            /// diamond name; a value with neither bit gets the ordinary name.
            /// </summary>
            public override string ToString()
            {
                if (this.IsTargetType(EGuildType.EGuildType_Jewel))
                {
                    return "钻石公会";
                }
                if (this.IsTargetType(EGuildType.EGuildType_Pt))
                {
                    return "白金公会";
                }
                return "普通公会";
            }
        }
    }
}
