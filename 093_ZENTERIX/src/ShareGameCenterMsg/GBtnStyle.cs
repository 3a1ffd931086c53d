/*
 * Numbering starts at 1, so a default zero value names no style.
 */
namespace ShareGameCenterMsg
{
    public enum GBtnStyle
    {
        GBtnStyle_BorderBg = 1,
        GBtnStyle_BorderTs = 2,
        GBtnStyle_BorderTsBg = 3,
    }
}
