/*
 * Serialises a flag and a 64-bit user id. bSubscribe goes under tag 0 and lUid under tag 1, and
 * ReadFrom and WriteTo must keep those tags matched.
 */
using Wup.Jce;

namespace VelreNex.IM
{
    public class IMSubscribeReq : JceStruct
    {
        public bool bSubscribe { get; set; }
        public long lUid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bSubscribe = _is.Read(bSubscribe, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bSubscribe, 0);
            _os.Write(lUid, 1);
        }
    }
}
