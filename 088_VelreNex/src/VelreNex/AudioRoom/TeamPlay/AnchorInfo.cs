/*
 * Serializes one long, lPid, as Jce tag 0; ReadFrom passes the current value with the required
 * flag off.
 */
using Wup.Jce;

namespace VelreNex.AudioRoom.TeamPlay
{
    public sealed class AnchorInfo : JceStruct
    {
        public long lPid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
        }
    }
}
