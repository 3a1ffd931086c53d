/*
 * PK kinds: common is 0 and therefore the default, and face is 1.
 */
namespace ZENTERIX
{
    public enum EPKType
    {
        E_PK_COMMON = 0,
        E_PK_FACE = 1,
    }
}
