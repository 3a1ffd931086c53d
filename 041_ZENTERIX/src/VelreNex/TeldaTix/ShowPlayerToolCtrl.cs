/*
 * Sends one flag, bShow, as Jce tag 0; it stays false when the tag is absent.
 */
namespace VelreNex.TeldaTix
{
    public class ShowPlayerToolCtrl : Wup.Jce.JceStruct
    {
        public bool bShow { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.bShow = _is.Read(this.bShow, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.bShow, 0);
        }
    }
}
