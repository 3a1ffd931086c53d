/*
 * Pairs the long hWnd at tag 0 with the int volume at tag 1; ReadFrom reads the same tags back, so
 * both methods must change together.
 */
using Wup.Jce;

namespace VelreNex.AudioRoom.TeamPlay
{
    public sealed class SetVolume : JceStruct
    {
        public long hWnd { get; set; }

        public int volume { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(hWnd, 0);
            _os.Write(volume, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            hWnd = _is.Read(hWnd, 0, false);
            volume = _is.Read(volume, 1, false);
        }
    }
}
