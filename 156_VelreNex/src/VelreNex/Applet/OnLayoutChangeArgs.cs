namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Size report sent back after layout. Both dimensions are required on read.
    /// </summary>
    public class OnLayoutChangeArgs : JceStruct
    {
        public int iWidth { get; set; }
        public int iHeight { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iWidth = _is.Read(this.iWidth, 0, true);
            this.iHeight = _is.Read(this.iHeight, 1, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iWidth, 0);
            _os.Write(this.iHeight, 1);
        }
    }
}
