/*
 * Carries a single integer sn under Jce tag 0, starting at 0. WriteTo writes it, ReadFrom reads it
 * from the same tag and Display prints it as "sn".
 */
namespace CloudGame
{
    public sealed class GamePadPlugInReq : Wup.Jce.JceStruct
    {
        private int _sn = default(int);
        public int sn
        {
            get
            {
                return this._sn;
            }
            set
            {
                this._sn = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sn, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // GamePadRes also carries sn, but at tag 1.
            this.sn = _is.Read<int>(this.sn, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.sn, "sn");
        }
    }
}
