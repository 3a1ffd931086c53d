/*
 * Banner kinds 0 and 1, and config sync actions add 0, modify 1, delete 2.
 */
namespace ZENTERIX 
{
	public enum EBannerType
	{
		ECommonBanner = 0,
		EActivityBanner = 1,
	}
	public enum SyncCacheType
	{
		EAddBannerConfig = 0,
		EModBannerConfig = 1,
		EDelBannerConfig = 2,
	}
}
