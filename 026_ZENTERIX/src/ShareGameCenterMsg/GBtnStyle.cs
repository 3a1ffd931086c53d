/*
 * Button styles numbered 1 to 3; the default value 0 matches no member.
 */
namespace ShareGameCenterMsg
{
    public enum GBtnStyle
    {
        GBtnStyle_BorderBg = 1,

        GBtnStyle_BorderTs = 2,

        GBtnStyle_BorderTsBg = 3
    }
}
