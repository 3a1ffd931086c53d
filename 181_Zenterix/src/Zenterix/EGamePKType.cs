/*
 * Game PK kinds; E_GAME_PK_NORMAL at 0 is the only member.
 */
namespace ZENTERIX
{
    public enum EGamePKType
    {
        E_GAME_PK_NORMAL = 0,
    }
}
