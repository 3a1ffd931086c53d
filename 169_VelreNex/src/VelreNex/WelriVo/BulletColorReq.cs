/*
 * An empty Jce struct: both methods do nothing, so it encodes to no fields at all.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class BulletColorReq : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }
}
