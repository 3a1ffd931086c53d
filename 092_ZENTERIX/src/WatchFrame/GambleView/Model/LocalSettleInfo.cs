namespace Zenterix.WatchFrame.GambleView.Model
{
    /// <summary>
    /// 赌局结算数据
    /// </summary>
    internal class LocalSettleInfo
    {
        //排名
        public int Index { get; set; } = 1;
        //昵称
        public string WinnerNick { get; set; } = "";
        //唯一id
        public int GambleId { get; set; }
        //下注类型
        public int BetType { get; set; }
        //游戏时间
        public long GambleTime { get; set; }
        //下注收入金额
        public int BetIncome { get; set; }
        //购买收入金额
        public int BuyIncome { get; set; }
        //合并收入（bet+buy）
        public long MergeIncome { get; set; }
    }
}
