namespace VelreNex.WelriVo {
    /// 订阅操作类型
    public enum SubscribeType
    {
        /// 增加
        AddSubscribe,

        /// 删除
        DelSubscribe,
    }
}
