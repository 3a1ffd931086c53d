using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// bLiving, iStartModel and lPid go under tags 0 to 2 in the same order on both sides.
    /// </summary>
    public class AnchorLivingState : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            bLiving = _is.Read(bLiving, 0, false);
            iStartModel = _is.Read(iStartModel, 1, false);
            lPid = _is.Read(lPid, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bLiving, 0);
            _os.Write(iStartModel, 1);
            _os.Write(lPid, 2);
        }

        public bool bLiving { get; set; }

        public int iStartModel { get; set; }

        public long lPid { get; set; }
    }
}
