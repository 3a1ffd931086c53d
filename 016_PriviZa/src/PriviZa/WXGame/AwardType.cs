/*
 * Award kind codes; none is 0 and the others are explicit, non-contiguous ids.
 */
namespace PriviZa.WXGame {
    public enum AwardType
    {
        none = 0,
        huliang = 4,
        sliver = 8,
        point = 2001001,
        exp = 2001002,
        hycoin = 2001007,
    }
}
