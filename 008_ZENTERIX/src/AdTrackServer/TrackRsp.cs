using Wup.Jce;

namespace AdTrackServer
{
    /// <summary>
    /// The report server's answer: 200 when the report was taken.
    /// </summary>
    public sealed class TrackRsp : JceStruct
    {
        public int code { get; set; }
        public string message { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(code, 0);
            _os.Write(message, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            code = _is.Read(code, 0, false);
            message = _is.Read(message, 1, false);
        }
    }
}
