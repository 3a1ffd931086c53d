/*
 * Enums for black/white-list scope, game 1 or room 2, and the list mode None 0, Direct 1 or
 * Exclude 2.
 */
namespace PriviZa.Config
{
    public enum BlackWhiteListDimension : int
    {
        BlackWhiteListDimension_GAME = 1,
        BlackWhiteListDimension_ROOM
    }
    public enum BlackWhiteListType : int
    {
        None,
        Direct,
        Exclude
    }
}
