/*
 * Carries one integer code at JCE tag 0. Read and write use that single tag.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class ExitAngle : JceStruct
    {
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }
    }
}
