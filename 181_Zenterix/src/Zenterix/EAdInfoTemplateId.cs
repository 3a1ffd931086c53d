/*
 * Ad template ids: only E_APP_FLASH is given a value (100), so each later member counts up by one,
 * ending with E_APP_AD_MID_PIC at 109.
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
        E_APP_AD_MID_PIC,
    }
}
