/*
 * A message holding one integer code that is written and read as an optional Jce field with tag 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class ExitMiniWnd : global::Wup.Jce.JceStruct
    {
        public int iCode
        {
            get;
            set;
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            // Optional read: if tag 0 is absent, the current iCode value is returned and kept.
            this.iCode = _is.Read(this.iCode, 0, false);
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            // Must use the same tag as ReadFrom.
            _os.Write(this.iCode, 0);
        }
    }
}
