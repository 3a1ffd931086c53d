/*
 * Holds lPid, iVideoIndex and a play flag as a Jce struct that serializes each field under a
 * numeric tag.
 */
namespace VelreNex.MultiViewWatch
{
    public sealed class PlayVideo : Wup.Jce.JceStruct
    {
        public long lPid { get; set; } = default;
        public int iVideoIndex { get; set; } = default;
        public bool bPlay { get; set; } = true;
		
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Tags 0 to 2 here must match the tags used in ReadFrom, since fields are matched by
            // tag.
            _os.Write(this.lPid, 0);
            _os.Write(this.iVideoIndex, 1);
            _os.Write(this.bPlay, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lPid = _is.Read(lPid, 0, false);
            this.iVideoIndex = _is.Read(iVideoIndex, 1, false);
            this.bPlay = _is.Read(bPlay, 2, false);
        }
    }
}
