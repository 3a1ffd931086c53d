/*
 * Carries one long barrage window handle through JCE serialization under tag 0.
 */
namespace VelreNex.WelriVo
{
    public class ClientBarrageWndNotice : Wup.Jce.JceStruct
    {
        public long hwndBarrage { get; set; }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Optional read: when tag 0 is absent, the current value is kept.
            hwndBarrage = _is.Read(hwndBarrage, 0, false);
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(hwndBarrage, 0);
        }
    }
}
