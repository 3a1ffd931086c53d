/*
 * Four packet type codes, each given an explicit, non-consecutive value.
 */
namespace BRIDAVIA
{
	public enum SecPackType
	{
		kSecPackTypeMessageNotice = 1400,
		kSecPackVipEnterBanner = 6110,
		kSecPackTypeItemConsumSubNotify = 6501,
		kSecPackTypeGameInfoChangeNotice = 7501
	}
}
