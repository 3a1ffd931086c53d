namespace PriviZa.WXGame
{

    /// <summary>
    /// The values are sparse item codes rather than a sequence; do not infer new ones from
    /// neighbours.
    /// </summary>
    public enum AwardType
    {
        none = 0,		 //非法值
        huliang = 4,	 //花朵
        sliver = 8,		 //银币
        point = 2001001, //普通积分
        exp = 2001002,	 //经验
        hycoin = 2001007 //虎牙币
    }

}
