/*
 * Normal is 0, so an unset field defaults to Normal.
 */
namespace ShareGameCenterMsg
{
    public enum GBtnTextStyle
    {
        Normal = 0,
        Big = 1,
    }
}
