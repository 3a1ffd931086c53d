namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Key event by virtual-key code. All tags are required. bSystemKey separates system-key
    /// messages from ordinary ones.
    /// </summary>
    public class RpcKeyEventArgs : JceStruct
    {
        public int iVirtualKey { get; set; }
        public uint iFlags { get; set; }
        public bool bSystemKey { get; set; }
        public override void ReadFrom(JceInputStream _is) {

            this.iVirtualKey = (int) _is.Read(this.iVirtualKey, 0, true);
            this.iFlags = (uint)_is.Read(this.iFlags, 1, true);
            this.bSystemKey = _is.Read(this.bSystemKey, 2, true);
        }

        public override void WriteTo(JceOutputStream _os) {
            
            _os.Write(this.iVirtualKey, 0);
            _os.Write(this.iFlags, 1);
            _os.Write(this.bSystemKey, 2);
        }
    }
}
