namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Mouse event forwarded across the pipe. All four tags are required, and decoding throws if
    /// any is missing.
    /// </summary>
    public class RpcMouseEventArgs : JceStruct
    {
        public uint iMessage { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public uint iFlags { get; set; }
        public override void ReadFrom(JceInputStream _is) {
            // iMessage and iFlags are uint locally. The casts turn the read result back into uint.
            iMessage = (uint)_is.Read(this.iMessage, 0, true);
            X = _is.Read(this.X, 1, true);
            Y  = _is.Read(this.Y, 2, true);
            iFlags = (uint) _is.Read(this.iFlags, 3, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iMessage, 0);
            _os.Write(this.X, 1);
            _os.Write(this.Y, 2);
            _os.Write(this.iFlags, 3);
        }
    }
}
