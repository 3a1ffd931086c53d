namespace PriviZa.WXGame
{
    /// <summary>
    /// 奖励类型
    /// </summary>
    public enum AwardType
    {
        /// <summary>
        /// Award codes are not contiguous. The point, exp and hycoin codes are in the 2001xxx
        /// range.
        /// </summary>
        none = 0,           //无

        huliang = 4,        //虎粮

        sliver = 8,         //银票

        point = 2001001,          //积分

        exp = 2001002,            //经验

        hycoin = 2001007,           //平台币
    }
}
