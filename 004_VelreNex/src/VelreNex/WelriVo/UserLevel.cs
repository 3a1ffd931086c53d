/*
 * Carries a level integer as JCE tag 0. It starts at 1, so a missing tag on a new instance reads
 * as level 1.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class UserLevel : JceStruct
    {
        public int iLevel { get; set; } = 1;

        public override void ReadFrom(JceInputStream _is)
        {
            iLevel = _is.Read(iLevel, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLevel, 0);
        }
    }
}
