/*
 * Carries a single show flag at JCE tag 0. It is false by default and unchanged by a decode that
 * lacks the tag.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class ShowViewMgr : JceStruct
    {
        public bool bShow { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }
    }
}
