/*
 * Encodes lPid at tag 0 and iVideoIndex at tag 1; ReadFrom reads the same tags, so changing a tag
 * on one side alone breaks decoding.
 */
using Wup.Jce;

namespace VelreNex.AudioRoom.TeamPlay
{
    public sealed class PlayVideo : JceStruct
    {
        public long lPid { get; set; }

        public int iVideoIndex { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iVideoIndex, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            iVideoIndex = _is.Read(iVideoIndex, 1, false);
        }
    }
}
