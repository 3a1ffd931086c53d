namespace VelreNex.WelriVo
{
    /// <summary>
    /// 视频窗口附加的容器类型
    /// </summary>
    public enum ExtraBoxType
    {
        KExtraBoxUnknown = 0,      //无附加容器
        KExtraBoxTreasureBox = 1,  //宝箱任务附加容器
        KExtraBoxGambleView = 2,   //猜大小附加容器
        KExtraBoxTvView = 3,       //TV面板
        KExtraBoxJYOrder = 4,      //交友订单
        KextraBoxJYRecption = 5,   //交友订单接待
    }
}
