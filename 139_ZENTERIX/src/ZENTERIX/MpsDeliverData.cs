using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The AI caption push that the live room page (128's WatchVM.DoOnAICaptionNotice) decodes:
    /// a caption payload for a stream, timed by its PTS (eTsType 0) or SEI DTS (eTsType 1)
    /// interval. Written from its reader; no file names its tags, so they are guessed in field order.
    /// </summary>
    public sealed class MpsDeliverData : JceStruct
    {
        public long lId { get; set; }

        public string sStreamName { get; set; } = "";

        public int eTsType { get; set; }

        public MpsTsInterval tPtsInterval { get; set; } = new MpsTsInterval();

        public MpsTsInterval tSeiDtsInterval { get; set; } = new MpsTsInterval();

        public List<byte> vPayload { get; set; } = new List<byte>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lId, 0);
            _os.Write(sStreamName, 1);
            _os.Write(eTsType, 2);
            _os.Write(tPtsInterval, 3);
            _os.Write(tSeiDtsInterval, 4);
            _os.Write(vPayload, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lId = _is.Read(lId, 0, false);
            sStreamName = _is.Read(sStreamName, 1, false);
            eTsType = _is.Read(eTsType, 2, false);
            tPtsInterval = (MpsTsInterval)_is.Read(tPtsInterval, 3, false);
            tSeiDtsInterval = (MpsTsInterval)_is.Read(tSeiDtsInterval, 4, false);
            vPayload = (List<byte>)_is.Read(vPayload, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lId, "lId");
            _ds.Display(sStreamName, "sStreamName");
            _ds.Display(eTsType, "eTsType");
            _ds.Display(tPtsInterval, "tPtsInterval");
            _ds.Display(tSeiDtsInterval, "tSeiDtsInterval");
            _ds.Display(vPayload, "vPayload");
        }
    }

    /// <summary>
    /// A caption's time span (start and end timestamps) in MpsDeliverData; tags guessed in field order.
    /// </summary>
    public sealed class MpsTsInterval : JceStruct
    {
        public long lStartTs { get; set; }

        public long lEndTs { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lStartTs, 0);
            _os.Write(lEndTs, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lStartTs = _is.Read(lStartTs, 0, false);
            lEndTs = _is.Read(lEndTs, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lStartTs, "lStartTs");
            _ds.Display(lEndTs, "lEndTs");
        }
    }
}
