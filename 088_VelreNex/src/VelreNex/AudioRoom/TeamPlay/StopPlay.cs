/*
 * Carries a single long, hWnd, under Jce tag 0, written and read with that same tag.
 */
using Wup.Jce;

namespace VelreNex.AudioRoom.TeamPlay
{
    public sealed class StopPlay : JceStruct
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
