/*
 * Button text sizes; Normal is 0 and so the default value.
 */
namespace ShareGameCenterMsg
{
    public enum GBtnTextStyle
    {
        Normal = 0,
        Big = 1
    }
}
