/*
 * JCE request carrying a user id, a mode, a task id, round counters, an ad uuid and a request type
 * under tags 0 to 6. WriteTo and ReadFrom walk the same tags in the same order. Every field is
 * read as optional, so an absent tag leaves the property at its current value, which for strings
 * starts as empty.
 */
namespace VelreNex.Applet
{
    public class GetNextVedioReq : Wup.Jce.JceStruct
    {

        public long lUId { get; set; }

        public int iMode { get; set; }

        public string sTaskId { get; set; } = "";

        public int iRound { get; set; }

        public int iRoundMax { get; set; }

        public string sADuuid { get; set; } = "";

        public string sReqType { get; set; } = "";
        #region 序列化/反序列化
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUId, 0);
            _os.Write(this.iMode, 1);
            _os.Write(this.sTaskId, 2, true);
            _os.Write(this.iRound, 3);
            _os.Write(this.iRoundMax, 4);
            _os.Write(this.sADuuid, 5, true);
            _os.Write(this.sReqType, 6, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUId = _is.Read(lUId, 0, false);
            iMode = _is.Read(iMode, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            iRound = _is.Read(iRound, 3, false);
            iRoundMax = _is.Read(iRoundMax, 4, false);
            sADuuid = _is.Read(sADuuid, 5, false);
            sReqType = _is.Read(sReqType, 6, false);
        }
        #endregion

        public GetNextVedioReq() { }
    }
}
