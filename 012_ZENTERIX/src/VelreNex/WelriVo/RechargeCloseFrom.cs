namespace VelreNex.WelriVo {
    /// <summary>
    /// 关闭充值页面的来源
    /// </summary>
    public enum RechargeCloseFrom {
        None = 0,
        LivingRoom = 1, // 从直播间关闭
    }
}
