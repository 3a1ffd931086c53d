namespace VelreNex.Applet
{
    using Wup.Jce;
    /// <summary>
    /// Membership record. Tags 0 to 8 are optional. A missing sNobleName stays "", and missing
    /// numbers stay 0.
    /// </summary>
    public class UserNobleInfo : JceStruct
    {
        public long lUid { get; set; } = 0;
        public long lPid { get; set; } = 0;
        public long lValidDate { get; set; } = 0;
        public string sNobleName { get; set; } = "";
        public int iNobleLevel { get; set; } = 0;
        public int iNoblePet { get; set; } = 0;
        public int iNobleStatus { get; set; } = 0;
        public int iNobleType { get; set; } = 0;
        public int iRemainDays { get; set; } = 0;


        /// <summary>
        /// The tag order must match ReadFrom and the peer. Reordering the writes without changing
        /// tags is harmless, but changing a tag is not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lValidDate, 2);
            _os.Write(this.sNobleName, 3, false);
            _os.Write(this.iNobleLevel, 4);
            _os.Write(this.iNoblePet, 5);
            _os.Write(this.iNobleStatus, 6);
            _os.Write(this.iNobleType, 7);
            _os.Write(this.iRemainDays, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lValidDate = _is.Read(this.lValidDate, 2, false);
            this.sNobleName = _is.Read(this.sNobleName, 3, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 4, false);
            this.iNoblePet = _is.Read(this.iNoblePet, 5, false);
            this.iNobleStatus = _is.Read(this.iNobleStatus, 6, false);
            this.iNobleType = _is.Read(this.iNobleType, 7, false);
            this.iRemainDays = _is.Read(this.iRemainDays, 8, false);
        }
    }
}
