/*
 * Passes one window handle at Jce tag 0, held in a 64-bit long so that a pointer-sized value fits.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class ClientBarrageWndNotice : JceStruct
    {
        public long hwndBarrage { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            hwndBarrage = _is.Read(hwndBarrage, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(hwndBarrage, 0);
        }
    }
}
