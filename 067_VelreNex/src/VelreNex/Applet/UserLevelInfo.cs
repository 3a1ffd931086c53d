/*
 * Jce struct of four long experience counters at tags 0 to 3; every read is optional, so a missing
 * counter keeps its current value.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class UserLevelInfo : JceStruct
    {
        public long lCurrLevelExp { get; set; }
        public long lNextLevelExp { get; set; }
        public long lDailyIncExp { get; set; }
        public long lNext2LevelExp { get; set; }
        /// <summary>
        /// WriteTo precedes ReadFrom in this file, but both map the fields to tags 0 to 3 in the
        /// same order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lCurrLevelExp, 0);
            _os.Write(lNextLevelExp, 1);
            _os.Write(lDailyIncExp, 2);
            _os.Write(lNext2LevelExp, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lCurrLevelExp = _is.Read(lCurrLevelExp, 0, false);
            lNextLevelExp = _is.Read(lNextLevelExp, 1, false);
            lDailyIncExp = _is.Read(lDailyIncExp, 2, false);
            lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
        }
    }
}
