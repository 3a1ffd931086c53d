/*
 * Holds four experience counters as long values and serializes them as a Jce struct under tags 0
 * to 3, lCurrLevelExp through lNext2LevelExp in declaration order.
 */
namespace VelreNex.Applet
{
    public class UserLevelInfo : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// 当前等级累积经验
        /// </summary>
        public long lCurrLevelExp { get; set; }
        /// <summary>
/// 下一等级所需经验
        /// </summary>
        public long lNextLevelExp { get; set; }
        /// <summary>
        /// 今日已增加经验
        /// </summary>
        public long lDailyIncExp { get; set; }
        /// <summary>
        /// 下下一个等级的经验
        /// </summary>
        public long lNext2LevelExp { get; set; }
        
        
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lCurrLevelExp, 0);
            _os.Write(lNextLevelExp, 1);
            _os.Write(lDailyIncExp, 2);
            _os.Write(lNext2LevelExp, 3);
        }
        
        /// <summary>
        /// Every tag is read as optional, so a stream that omits a counter still decodes, each Read
        /// taking the counter's current value as its starting value.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            lCurrLevelExp = _is.Read(lCurrLevelExp, 0, false);
            lNextLevelExp = _is.Read(lNextLevelExp, 1, false);
            lDailyIncExp = _is.Read(lDailyIncExp, 2, false);
            lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
        }
    }
}
