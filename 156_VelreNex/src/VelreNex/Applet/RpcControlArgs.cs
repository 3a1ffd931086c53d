namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Arguments for creating a hosted control. iType defaults to 1, so a sender that omits tag 0
    /// gets type 1, not 0.
    /// </summary>
    public class CreateControlArgs : JceStruct
    {
        public int iType { get; set; } = 1;
        public int iLayer { get; set; } = 0;
        public int iLevel { get; set; } = 0;
        public string innerGuid { get; set; } = "";
        public bool isCefSharp { get; set; } = false;
        /// <summary>
        /// Tags 0 to 4 are optional. Fields keep their initializer defaults when a tag is missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(this.iType, 0, false);
            iLayer = _is.Read(this.iLayer, 1, false);
            iLevel = _is.Read(this.iLevel, 2, false);
            innerGuid = _is.Read(this.innerGuid, 3, false);
            isCefSharp = _is.Read(this.isCefSharp, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(iLayer, 1);
            _os.Write(iLevel, 2);
            _os.Write(innerGuid, 3, false);
            _os.Write(isCefSharp, 4);
        }
    }

    /// <summary>
    /// Teardown notice for a control. Only the code travels, and it reads as 0 when the tag is
    /// absent on a new instance.
    /// </summary>
    public class DestoryControlArgs : JceStruct
    {
        public int iDestoryCode { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            iDestoryCode = _is.Read(this.iDestoryCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iDestoryCode, 0);
        }
    }
}
