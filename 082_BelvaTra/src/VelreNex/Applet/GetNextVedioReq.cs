/*
 * Request body of seven fields (user id, mode, task id, round, round maximum, an id string and a
 * request type) encoded as JCE tags 0 to 6.
 */
using Wup.Jce;
#nullable disable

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
        /// The tag numbers here must match those in ReadFrom and those the peer expects. Reordering
        /// or renumbering them breaks decoding on either side.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUId, 0);
            _os.Write(this.iMode, 1);
            _os.Write(this.sTaskId, 2, true);
            _os.Write(this.iRound, 3);
            _os.Write(this.iRoundMax, 4);
            _os.Write(this.sADuuid, 5, true);
            _os.Write(this.sReqType, 6, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every field is read as not required, with its current value passed in. Strings start
            // as "" and numbers as 0.
            this.lUId = _is.Read(this.lUId, 0, false);
            this.iMode = _is.Read(this.iMode, 1, false);
            this.sTaskId = _is.Read(this.sTaskId, 2, false);
            this.iRound = _is.Read(this.iRound, 3, false);
            this.iRoundMax = _is.Read(this.iRoundMax, 4, false);
            this.sADuuid = _is.Read(this.sADuuid, 5, false);
            this.sReqType = _is.Read(this.sReqType, 6, false);
        }
    }
}
