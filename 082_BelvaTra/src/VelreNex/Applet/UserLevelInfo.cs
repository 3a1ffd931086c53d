/*
 * Carries a user's experience figures, current level, next level, daily increase and the level
 * after next, as four long JCE tags 0 to 3.
 */
using Wup.Jce;
#nullable disable

namespace VelreNex.Applet
{
    public class UserLevelInfo : JceStruct
    {
        public long lCurrLevelExp { get; set; }
        public long lNextLevelExp { get; set; }
        public long lDailyIncExp { get; set; }
        public long lNext2LevelExp { get; set; }

        /// <summary>
        /// WriteTo lists the tags before ReadFrom does, but the tag numbers, not the method order,
        /// decide how the fields are matched.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lCurrLevelExp, 0);
            _os.Write(this.lNextLevelExp, 1);
            _os.Write(this.lDailyIncExp, 2);
            _os.Write(this.lNext2LevelExp, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each tag is optional on read, so an absent one keeps the property's current value,
            // which is 0 for a new instance.
            this.lCurrLevelExp = _is.Read(this.lCurrLevelExp, 0, false);
            this.lNextLevelExp = _is.Read(this.lNextLevelExp, 1, false);
            this.lDailyIncExp = _is.Read(this.lDailyIncExp, 2, false);
            this.lNext2LevelExp = _is.Read(this.lNext2LevelExp, 3, false);
        }
    }
}
