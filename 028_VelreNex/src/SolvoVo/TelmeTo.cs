/*
 * Carries a URL string at tag 0 and a source string at tag 1. Both are empty by default, so an
 * absent tag leaves the empty string in place.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class TelmeTo : JceStruct
    {
        public string sUrl { get; set; } = "";
        public string sSource { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sUrl = _is.Read(sUrl, 0, false);
            sSource = _is.Read(sSource, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0);
            _os.Write(sSource, 1);
        }
    }
}
