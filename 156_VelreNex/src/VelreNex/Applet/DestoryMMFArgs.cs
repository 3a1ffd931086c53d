namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Teardown notice for the shared-memory mapping. The code defaults to 0 if the tag is missing.
    /// </summary>
    public class DestoryMMFArgs : JceStruct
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
