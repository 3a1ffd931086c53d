/*
 * Wraps one long, hwndBarrage, as Jce tag 0. Reading passes the current value as the default and
 * marks the tag not required.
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
