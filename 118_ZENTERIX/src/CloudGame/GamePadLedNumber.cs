/*
 * Carries one integer, lednumber, under Jce tag 0; WriteTo writes it, ReadFrom reads it back and
 * Display prints it by name. It has the same field and tag as the first field of
 * GamePadLedNumberRes, but no id.
 */
namespace CloudGame
{
    public sealed class GamePadLedNumber : Wup.Jce.JceStruct
    {
        private int _lednumber = default(int);
        public int lednumber
        {
            get
            {
                return this._lednumber;
            }
            set
            {
                this._lednumber = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lednumber, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lednumber = _is.Read<int>(this.lednumber, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.lednumber, "lednumber");
        }
    }
}
