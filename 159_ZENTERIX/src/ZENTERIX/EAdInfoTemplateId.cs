/*
 * Ad template ids start at 100 and rise by one each, so E_APP_AD_MID_PIC is 109 and 0 names no
 * member.
 */
namespace ZENTERIX
{
	public enum EAdInfoTemplateId
	{
		E_APP_FLASH = 100,
		E_APP_TOP_BANNER,
		E_APP_SUS_BALL,
		E_APP_MIDDLE_BANNER,
		E_APP_AD_MOMENT_IMAGE,
		E_APP_AD_MOMENT_VIDEO,
		E_APP_AD_VIDEO_PAGE,
		E_APP_AD_MID_VID,
		E_APP_AD_BALL,
		E_APP_AD_MID_PIC
	}
}
