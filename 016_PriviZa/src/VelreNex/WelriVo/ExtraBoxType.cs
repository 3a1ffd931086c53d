/*
 * Extra-box kinds coded 0 to 5; KExtraBoxUnknown is 0, the value an unset field holds.
 */
namespace VelreNex.WelriVo {
    /// 道具类型
    public enum ExtraBoxType
    {
        KExtraBoxUnknown = 0,

        ///宝箱
        KExtraBoxTreasureBox = 1,

        ///竞猜
        KExtraBoxGambleView = 2,

        ///电视台
        KExtraBoxTvView = 3,

        ///家悠订单
        KExtraBoxJYOrder = 4,

        ///家悠订单
        KextraBoxJYRecption = 5,
    };
}
