/*
 * Declares subscriber kinds, with ST_USER = 1 as the only member.
 */
namespace ZENTERIX
{
    public enum SubscriberType
    {
        ST_USER = 1,  //主播
    }
}
