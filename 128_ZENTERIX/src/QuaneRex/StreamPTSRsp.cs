using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    /// <summary>
    /// The player's answer to a stream time request: the presentation time of the stream it plays
    /// (sStreamName, empty for the main stream) and its SEI time, both in milliseconds.
    /// </summary>
    public sealed class StreamPTSRsp : JceStruct
    {
        public long lPid { get; set; }
        public string sStreamName { get; set; } = "";
        public long lPTS { get; set; }
        public long lSeiPTS { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sStreamName, 1, false);
            _os.Write(lPTS, 2);
            _os.Write(lSeiPTS, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sStreamName = _is.Read(sStreamName, 1, false);
            lPTS = _is.Read(lPTS, 2, false);
            lSeiPTS = _is.Read(lSeiPTS, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(sStreamName, "sStreamName");
            _ds.Display(lPTS, "lPTS");
            _ds.Display(lSeiPTS, "lSeiPTS");
        }
    }
}
