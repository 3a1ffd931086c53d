/*
 * Sends one long, hWnd, as Jce tag 0; WriteTo and ReadFrom must share that tag for round-trips to
 * match.
 */
using Wup.Jce;

namespace VelreNex.AudioRoom.TeamPlay
{
    public sealed class ChangeSize : JceStruct
    {
        public long hWnd { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(hWnd, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            hWnd = _is.Read(hWnd, 0, false);
        }
    }
}
