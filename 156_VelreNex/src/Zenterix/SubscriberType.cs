/*
 * Only user subscribers (1) are defined; default 0 names none.
 */
namespace ZENTERIX
{
    public enum SubscriberType
    {
        ST_USER = 1,
    }
}
