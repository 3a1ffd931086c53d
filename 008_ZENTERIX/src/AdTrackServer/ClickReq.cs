using Wup.Jce;

namespace AdTrackServer
{
    /// <summary>
    /// A click report: the report and the landing page the click opened.
    /// </summary>
    public sealed class ClickReq : JceStruct
    {
        public TrackReq track { get; set; } = new TrackReq();
        public string landingUrl { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(track, 0);
            _os.Write(landingUrl, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            track = (TrackReq)_is.Read(track, 0, false);
            landingUrl = _is.Read(landingUrl, 1, false);
        }
    }
}
