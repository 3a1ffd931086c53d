/*
 * Carries one long player window handle through JCE serialization under tag 0.
 */
namespace VelreNex.WelriVo
{
    public class PlayerWndNotice : Wup.Jce.JceStruct
    {
        public long hwndPlayer { get; set; }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            hwndPlayer = _is.Read(hwndPlayer, 0, false);
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Must use the same tag 0 that ReadFrom expects.
            _os.Write(hwndPlayer, 0);
        }
    }
}
