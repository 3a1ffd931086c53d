using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class ChatToUserById : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }

        public long lUid { get; set; }
    }
}
