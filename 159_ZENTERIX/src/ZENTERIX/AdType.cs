/*
 * Ad formats numbered 1 to 6, then CUSTOM_IMAGE at 98 and CUSTOM_VIDEO at 99.
 */
namespace ZENTERIX
{
	public enum AdType
	{
		QR = 1,
		LITTLE_IMAGE,
		MIDDLE_IMAGE,
		BIG_IMAGE,
		BANNER_IMAGE,
		VIDEO,
		CUSTOM_IMAGE = 98,
		CUSTOM_VIDEO
	}
}
