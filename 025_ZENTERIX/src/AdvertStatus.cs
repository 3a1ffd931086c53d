/*
 * Advert lifecycle states; values run 0 to 3 by implicit increment.
 */
namespace ZENTERIX
{
    public enum AdvertStatus
    {
        AdvertStatus_PrePublish = 0,
        AdvertStatus_OnLine,
        AdvertStatus_OffLine,
        AdvertStatus_OutTime
    }
}
