/*
 * Award kinds. Each item has an explicit code, and none is the implicit 0.
 */
namespace PriviZa.WXGame
{
    public enum AwardType : int
    {
        none,
        huliang = 4,
        sliver = 8,
        point = 2001001,
        exp = 2001002,
        hycoin = 2001007
    }
}
