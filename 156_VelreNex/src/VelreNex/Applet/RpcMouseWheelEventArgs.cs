namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Wheel event. The tag order differs from RpcMouseEventArgs: position comes first, then delta
    /// and flags.
    /// </summary>
    public class RpcMouseWheelEventArgs : JceStruct
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int iDelta { get; set; }
        public uint iFlags { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            X = (int)_is.Read(this.X, 0, true);
            Y = (int)_is.Read(this.Y, 1, true);
            // iDelta is signed, so wheel direction survives the round trip.
            iDelta = (int) _is.Read(this.iDelta, 2, true);
            iFlags = (uint)_is.Read(this.iFlags, 3, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.X, 0);
            _os.Write(this.Y, 1);
            _os.Write(this.iDelta, 2);
            _os.Write(this.iFlags, 3);
        }
    }
}
