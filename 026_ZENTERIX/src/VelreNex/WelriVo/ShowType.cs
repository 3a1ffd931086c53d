namespace VelreNex.WelriVo
{
    //XFQ类型
    public enum ShowType
    {
        /// <summary>
        /// 0 is the unknown type.
        /// </summary>
        Unknow = 0, //未知类型
        TreasuerBox= 1, //宝箱
        Offline = 2, //下播广告位
        /// <summary>
        /// 3 is the gift-reward slot.
        /// </summary>
        Reward = 3 //WT送金送礼物
    }
}
