/*
 * Empty JCE struct. Neither method touches the stream, so no fields are encoded.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class RelogAccount : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }
}
