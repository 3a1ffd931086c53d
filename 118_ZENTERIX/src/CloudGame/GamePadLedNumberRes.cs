/*
 * Pairs an LED number with an id, storing lednumber under Jce tag 0 and id under tag 1. WriteTo,
 * ReadFrom and Display all handle them in that order.
 */
namespace CloudGame
{
    public sealed class GamePadLedNumberRes : Wup.Jce.JceStruct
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
        /// <summary>
        /// Defaults to 0. GamePadLedNumberReq, GamePadUnPlugInReq and GamePadVibrationReq also hold
        /// an int id, but each at tag 0 rather than 1.
        /// </summary>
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
            _os.Write(this.lednumber, 0);
            _os.Write(this.id, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Reads tag 0 first, then tag 1.
            this.lednumber = _is.Read<int>(this.lednumber, 0, false);
            this.id = _is.Read<int>(this.id, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display(this.lednumber, "lednumber");
            _dis.Display(this.id, "id");
        }
    }
}
