/*
 * Advert states counted from 0, so AdvertStatus_PrePublish is the default value.
 */
namespace ZENTERIX
{
	public enum AdvertStatus
	{
		AdvertStatus_PrePublish,
		AdvertStatus_OnLine,
		AdvertStatus_OffLine,
		AdvertStatus_OutTime
	}
}
