using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for the replay points of a room's live record (mobileui.getMatchPlaybackPointPos, 119).
    /// No file holds its tags: they follow the fields in the order ReplayVM sets them.
    /// </summary>
    public sealed class GetMatchPlaybackPointPosReq : JceStruct
    {
        public UserId tId { get; set; }

        public long lPid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }

    /// <summary>
    /// The live record's window and its points; tags in the order ReplayVM reads the fields.
    /// </summary>
    public sealed class GetMatchPlaybackPointPosRsp : JceStruct
    {
        public int iHasLiveRecord { get; set; }

        public long lStartTime { get; set; }

        public long lEndTime { get; set; }

        public int iRecordTime { get; set; }

        public List<MatchPlaybackPoint> vPoint { get; set; } = new List<MatchPlaybackPoint>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iHasLiveRecord, 0);
            _os.Write(lStartTime, 1);
            _os.Write(lEndTime, 2);
            _os.Write(iRecordTime, 3);
            _os.Write(vPoint, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iHasLiveRecord = _is.Read(iHasLiveRecord, 0, false);
            lStartTime = _is.Read(lStartTime, 1, false);
            lEndTime = _is.Read(lEndTime, 2, false);
            iRecordTime = _is.Read(iRecordTime, 3, false);
            vPoint = (List<MatchPlaybackPoint>)_is.Read(vPoint, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iHasLiveRecord, "iHasLiveRecord");
            _ds.Display(lStartTime, "lStartTime");
            _ds.Display(lEndTime, "lEndTime");
            _ds.Display(iRecordTime, "iRecordTime");
            _ds.Display(vPoint, "vPoint");
        }
    }
}
