/*
 * Holds one integer, iFrom, which both directions serialize under Jce tag 0.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo {
    public class UpdateTopMainWnd : JceStruct {
        public int iFrom { get; set; }

        public override void ReadFrom(JceInputStream _is) {
            // Passes the current value as the default; false marks tag 0 optional.
            this.iFrom = _is.Read(this.iFrom, 0, false);
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.iFrom, 0);
        }
    }
}
