using Wup.Jce;

namespace AdTrackServer
{
    /// <summary>
    /// A video play report: total progress, muted or not, play progress and stalls.
    /// </summary>
    public sealed class PlayReq : JceStruct
    {
        public TrackReq track { get; set; } = new TrackReq();
        public int p { get; set; }
        public int a { get; set; }
        public int d { get; set; }
        public int bf { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(track, 0);
            _os.Write(p, 1);
            _os.Write(a, 2);
            _os.Write(d, 3);
            _os.Write(bf, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            track = (TrackReq)_is.Read(track, 0, false);
            p = _is.Read(p, 1, false);
            a = _is.Read(a, 2, false);
            d = _is.Read(d, 3, false);
            bf = _is.Read(bf, 4, false);
        }
    }
}
