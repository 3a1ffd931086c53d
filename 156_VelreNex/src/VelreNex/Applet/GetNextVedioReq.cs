namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Request for the next video. iRound and iRoundMax travel as given. Nothing here limits iRound
    /// to iRoundMax.
    /// </summary>
    public class GetNextVedioReq : JceStruct
    {
        public long lUId { get; set; } = 0;
        public int iMode { get; set; } = 0;
        public string sTaskId { get; set; } = "";
        public int iRound { get; set; } = 0;

        public int iRoundMax { get; set; } = 0;

        public string sADuuid { get; set; } = "";


        /// <summary>
        /// sTaskId and sADuuid default to "" because a null string cannot be written with the flag
        /// false.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUId, 0);
            _os.Write(this.iMode, 1);
            _os.Write(this.sTaskId, 2, false);
            _os.Write(this.iRound, 3);
            _os.Write(this.iRoundMax, 4);
            _os.Write(this.sADuuid, 5, false);
        }

        /// <summary>
        /// Every tag is optional, so a sparse request decodes with zeros and empty strings.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUId = _is.Read(this.lUId, 0, false);
            this.iMode = _is.Read(this.iMode, 1, false);
            this.sTaskId = _is.Read(this.sTaskId, 2, false);
            this.iRound = _is.Read(this.iRound, 3, false);
            this.iRoundMax = _is.Read(this.iRoundMax, 4, false);
            this.sADuuid = _is.Read(this.sADuuid, 5, false);
        }
    }
}
