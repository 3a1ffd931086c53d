/*
 * Gift levels numbered 1 to 3; the members reuse the StreamerLevel_ prefix.
 */
namespace ZENTERIX
{
    public enum GiftLevel
    {
        StreamerLevel_Junior =1,
        StreamerLevel_Advanced =2,
        StreamerLevel_BigGift=3
    }
}
