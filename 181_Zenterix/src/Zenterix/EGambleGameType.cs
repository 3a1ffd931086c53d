/*
 * Gamble game kinds: player is 0 and therefore the default, and admin is 1.
 */
namespace ZENTERIX
{
    public enum EGambleGameType
    {
        EGambleGameType_Player = 0,
        EGambleGameType_Admin = 1,
    }
}
