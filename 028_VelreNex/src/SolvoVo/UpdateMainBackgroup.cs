/*
 * Carries a single integer code at JCE tag 0, mirrored in ReadFrom and WriteTo.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class UpdateMainBackgroup : JceStruct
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
