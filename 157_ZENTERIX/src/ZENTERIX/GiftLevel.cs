/*
 * Junior is 1, Advanced 2 and BigGift 3; no member has value 0.
 */
namespace ZENTERIX {
    public enum GiftLevel {
        StreamerLevel_Junior = 1,
        StreamerLevel_Advanced = 2,
        StreamerLevel_BigGift = 3
    }
}
