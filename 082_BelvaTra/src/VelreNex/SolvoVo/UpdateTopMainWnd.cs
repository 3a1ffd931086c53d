/*
 * A Jce message holding one int, iFrom, at tag 0; reading marks it as not required and passes the
 * current value as the default.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class UpdateTopMainWnd
        : JceStruct
    {
        public UpdateTopMainWnd()
        { }

        public int iFrom { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iFrom = _is.Read(iFrom, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iFrom, 0);
        }
    }
}
