/*
 * Lists four advert states, numbered 0 to 3 in declaration order.
 */
namespace ZENTERIX
{
    public enum AdvertStatus{
        AdvertStatus_PrePublish =0 ,
        AdvertStatus_OnLine = 1,
        AdvertStatus_OffLine =2 ,
        AdvertStatus_OutTime =3 ,
    };
}
