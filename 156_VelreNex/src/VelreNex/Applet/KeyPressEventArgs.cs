namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Character input carried as a string, not a key code. All three tags are required on read.
    /// </summary>
    public class KeyPressEventArgs : JceStruct
    {
        public string sCode { get; set; }
        public uint iFlags { get; set; }
        public bool bSystemKey { get; set; }
        public override void ReadFrom(JceInputStream _is) {
            // sCode has no fallback. A message without tag 0 throws instead of yielding null.
            this.sCode = _is.Read(this.sCode, 0, true);
            this.iFlags = (uint)_is.Read(this.iFlags, 1, true);
            this.bSystemKey = _is.Read(this.bSystemKey, 2, true);
        }

        public override void WriteTo(JceOutputStream _os) {

            _os.Write(this.sCode, 0, false);
            _os.Write(this.iFlags, 1);
            _os.Write(this.bSystemKey, 2);
        }
    }
}
