/*
 * Serializes one integer field with Jce, reading and writing it at tag 0.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class UpdateTopMainWnd : JceStruct
    {
        public int iFrom { set; get; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            // Optional tag 0; the current value is the fallback when absent.
            this.iFrom = _is.Read(this.iFrom, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iFrom, 0);
        }
    }
}
