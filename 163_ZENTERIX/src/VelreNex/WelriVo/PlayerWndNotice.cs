/*
 * Wraps one long, hwndPlayer, as Jce tag 0. Reading passes the current value as the default and
 * marks the tag not required.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class PlayerWndNotice : JceStruct
    {
        public long hwndPlayer { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            hwndPlayer = _is.Read(hwndPlayer, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(hwndPlayer, 0);
        }
    }
}
