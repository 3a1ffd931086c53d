/*
 * Carries one int code at tag 0 in both directions; when the tag is absent on read, the current
 * value is kept.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class GoBackInfo : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }

        public int iCode { get; set; }
    }
}
