namespace ZENTERIX
{
    /// <summary>
    /// Reward modes for a banner; the numeric values are fixed.
    /// </summary>
    public enum EOnTVAwardMode
    {
        ETV_AWARD_MODE_MANUAL = 0,
        ETV_AWARD_MODE_AUTO = 1,
        ETV_AWARD_MODE_SENTITEM = 2,
        ETV_AWARD_MODE_ACCOMPANY = 3,
        // The barrage lottery the pane handles beside the other modes; no value in the code, the next.
        ETV_AWARD_MODE_BARRAGE = 4,
    };

    /// <summary>
    /// Text colours; each name gives its RGB hex value, and the numbers 0 to 8 run alongside the
    /// banner types.
    /// </summary>
    public enum ETVColor
    {
        ETV_RGB_FFFFFF = 0,
        ETV_RGB_9FDE33 = 1,
        ETV_RGB_33DE65 = 2,
        ETV_RGB_50DBDB = 3,
        ETV_RGB_1ABBFF = 4,
        ETV_RGB_FF76B6 = 5,
        ETV_RGB_FF5151 = 6,
        ETV_RGB_FF8300 = 7,
        ETV_RGB_FFDE00 = 8
    };
}
