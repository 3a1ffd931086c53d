using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class ShowFeedBack : JceStruct
    {
        public long lPid { get; set; }
        public int iGameId { get; set; }
        public int iSourceType { get; set; }

           public override void ReadFrom(JceInputStream _is)
           {
               this.lPid = _is.Read(this.lPid, 0, false);
               this.iGameId = _is.Read(this.iGameId, 1, false);
               this.iSourceType = _is.Read(this.iSourceType, 2, false);
           }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.iGameId, 1);
            _os.Write(this.iSourceType, 2);
        }
    }
}
