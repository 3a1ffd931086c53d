/*
 * Box kinds numbered explicitly, from KExtraBoxUnknown = 0 through KextraBoxJYRecption = 5.
 */
namespace VelreNex.WelriVo {
    public enum ExtraBoxType {
        KExtraBoxUnknown = 0,
        KExtraBoxTreasureBox = 1,
        KExtraBoxGambleView = 2,
        KExtraBoxTvView = 3,
        KExtraBoxJYOrder = 4,
        KextraBoxJYRecption = 5,
    }
}
