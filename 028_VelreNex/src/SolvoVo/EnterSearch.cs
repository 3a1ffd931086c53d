/*
 * Carries a search key and a source string under tags 0 and 1. Both are empty by default, so an
 * absent tag leaves an empty string.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterSearch : JceStruct
    {
        public string sSearchKey { get; set; } = "";
        public string sFromSource { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sSearchKey = _is.Read(sSearchKey, 0, false);
            sFromSource = _is.Read(sFromSource, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sSearchKey, 0);
            _os.Write(sFromSource, 1);
        }
    }
}
