/*
 * Carries a single integer id under Jce tag 0, starting at 0. WriteTo writes it, ReadFrom reads it
 * back from the same tag and Display prints it as "id".
 */
namespace CloudGame
{
    public sealed class GamePadLedNumberReq : Wup.Jce.JceStruct
    {
        private int _id = default(int);
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.id, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Passes the current id along with tag 0.
            this.id = _is.Read<int>(this.id, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.id, "id");
        }
    }
}
