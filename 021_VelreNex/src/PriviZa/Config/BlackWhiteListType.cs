/*
 * Codes a list mode: 0 None, 1 Direct, 2 Exclude.
 */
namespace PriviZa.Config
{
    public enum BlackWhiteListType
    {
        None    = 0,

        Direct  = 1,

        Exclude = 2,
    }
}
