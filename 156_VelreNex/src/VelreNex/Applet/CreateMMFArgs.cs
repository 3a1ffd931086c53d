namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Names the shared-memory mapping both processes open. Both sides must use the same sMmfGuid.
    /// </summary>
    public class CreateMMFArgs : JceStruct
    {
        public string sMmfGuid { get; set; } = "";
        public override void ReadFrom(JceInputStream _is)
        {
            sMmfGuid = _is.Read(this.sMmfGuid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMmfGuid, 0, false);
        }
    }
}
