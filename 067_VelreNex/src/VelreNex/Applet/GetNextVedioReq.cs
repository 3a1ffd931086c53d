/*
 * Jce request with a long user id, a mode, a task id, a round and round maximum, and two more
 * strings, at tags 0 to 6 in declaration order.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class GetNextVedioReq : JceStruct
    {
        public long lUId { get; set; }
        public int iMode { get; set; }
        public string sTaskId { get; set; } = "";
        public int iRound { get; set; }
        public int iRoundMax { get; set; }
        public string sADuuid { get; set; } = "";
        public string sReqType { get; set; } = "";

        /// <summary>
        /// WriteTo comes before ReadFrom here, but both methods give each field the same tag. Every
        /// read is optional, so the string fields stay empty rather than null when missing.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUId, 0);
            _os.Write(iMode, 1);
            _os.Write(sTaskId, 2, true);
            _os.Write(iRound, 3);
            _os.Write(iRoundMax, 4);
            _os.Write(sADuuid, 5, true);
            _os.Write(sReqType, 6, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUId = _is.Read(lUId, 0, false);
            iMode = _is.Read(iMode, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            iRound = _is.Read(iRound, 3, false);
            iRoundMax = _is.Read(iRoundMax, 4, false);
            sADuuid = _is.Read(sADuuid, 5, false);
            sReqType = _is.Read(sReqType, 6, false);
        }
    }
}
