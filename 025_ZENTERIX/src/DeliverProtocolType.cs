/*
 * Protocol choices for a delivery, numbered 0 to 2 without gaps.
 */
namespace ZENTERIX
{
    public enum DeliverProtocolType
    {
        YY_PROTOCOL = 0,
        TAF_PROTOCOL = 1,
        JSON_PROTOCOL = 2,
    }
}
