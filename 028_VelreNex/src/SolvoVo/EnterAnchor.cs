/*
 * Pairs an enter flag (tag 0) with an integer code (tag 1). Both methods keep the fields in the
 * same tag order.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterAnchor : JceStruct
    {
        public bool bEnter { get; set; }
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            iCode = _is.Read(iCode, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(iCode, 1);
        }
    }
}
