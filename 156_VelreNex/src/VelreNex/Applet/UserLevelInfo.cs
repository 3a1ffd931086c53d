namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Experience thresholds for the user's level. Every tag is optional and defaults to 0.
    /// </summary>
    public class UserLevelInfo : JceStruct
    {
        /// <summary>
        /// The peer's values are stored as sent. Nothing here checks that lNextLevelExp lies
        /// between lCurrLevelExp and lNext2LevelExp.
        /// </summary>
        public long lCurrLevelExp { get; set; } = 0;
        public long lNextLevelExp { get; set; } = 0;
        public long lDailyIncExp { get; set; } = 0;
        public long lNext2LevelExp { get; set; } = 0;


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lCurrLevelExp, 0);
            _os.Write(this.lNextLevelExp, 1);
            _os.Write(this.lDailyIncExp, 2);
            _os.Write(this.lNext2LevelExp, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lCurrLevelExp = _is.Read(this.lCurrLevelExp, 0, false);
            this.lNextLevelExp = _is.Read(this.lNextLevelExp, 1, false);
            this.lDailyIncExp = _is.Read(this.lDailyIncExp, 2, false);
            this.lNext2LevelExp = _is.Read(this.lNext2LevelExp, 3, false);
        }
    }
}
